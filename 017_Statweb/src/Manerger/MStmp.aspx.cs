/*
 * Admin page that lists mail SMTP account records in a grid and edits them in a second panel on
 * the same page. A query value ac of Add opens an empty editor. Otherwise the grid is bound from
 * Stat.BLL.Stmp on every request, postbacks included. Editing a row hides the list and fills the
 * editor, and on save the editor's hidden id field decides whether Stmp.Update or Stmp.Insert
 * runs. Deleting calls Stmp.Delete directly with the row's data key.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Stat.web.Manerger
{
    public class MStmp : System.Web.UI.Page
    {
        protected Panel pnWebList;
        protected GridView gvWebList;
        protected Panel pnEditWeb;
        protected TextBox txtStmp;
        protected TextBox txtEName;
        protected TextBox txtEPass;
        protected TextBox txtInfo;
        protected RadioButtonList rBtnState;
        protected Button btnEditSave;
        protected HiddenField hdfStmpId;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Stat.Plugin.Common.Rq("ac") == "Add")
            {
                editBox(0);
            }
            else
            {
                GetList();
            }
        }
        /// <summary>
        /// Shows the editor panel and records id in the hidden field. An id of 0 leaves the fields
        /// blank, so a later save inserts. For an id above 0 only the first returned record is
        /// used. Its State must match a radio item value, because FindByValue returns null
        /// otherwise and setting Selected on null throws.
        /// </summary>
        private void editBox(int id)
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            hdfStmpId.Value = id.ToString();
            if (id > 0)
            {
                var list = Stat.BLL.Stmp.Get(id);
                if (list.Count > 0)
                {
                    txtStmp.Text = list[0].MailSmtp;
                    txtEName.Text = list[0].MailName;
                    txtEPass.Text = list[0].MailPass;
                    txtInfo.Text = list[0].MailContent;
                    rBtnState.Items.FindByValue(list[0].State.ToString()).Selected = true;
                }
            }
        }
        private void GetList()
        {
            gvWebList.DataSource = Stat.BLL.Stmp.Get();
            // Key names must be set before DataBind so that DataKeys holds each row's id for the
            // delete and edit handlers.
            gvWebList.DataKeyNames = new string[] { "id" };
            gvWebList.DataBind();
        }

        protected void btnEditSave_Click(object sender, EventArgs e)
        {
            Stat.Model.Stmp model = new Stat.Model.Stmp();
            // Prefixing "0" turns an empty hidden field into 0, which means insert, and leaves a
            // stored id intact: "7" becomes "07", which parses to 7, which means update.
            model.ID = Convert.ToInt32("0" + hdfStmpId.Value);
            model.MailSmtp = Stat.Plugin.Common.SafeRequest(txtStmp.Text);
            model.MailName = Stat.Plugin.Common.SafeRequest(txtEName.Text);
            model.MailPass = Stat.Plugin.Common.SafeRequest(txtEPass.Text);
            model.MailContent = Stat.Plugin.Common.SafeRequest(txtInfo.Text);
            model.State = Convert.ToInt32( rBtnState.SelectedValue);
            if (model.ID > 0)
            {
                if (Stat.BLL.Stmp.Update(model))
                {
                    Stat.Plugin.Common.Alert("修改成功！","?");
                }
                else
                {
                    Stat.Plugin.Common.Alert("修改失败！");
                }
            }
            else
            {
                if (Stat.BLL.Stmp.Insert(model))
                {
                    Stat.Plugin.Common.Alert("添加成功！", "?");
                }
                else
                {
                    Stat.Plugin.Common.Alert("添加失败！");
                }
            }
        }
        protected void gvWebList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1, so only data rows get the hover colors.
            if (e.Row.RowIndex >= 0)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
            }
        }
        protected void gvWebList_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            int id = int.Parse(gvWebList.DataKeys[e.RowIndex][0].ToString());
            if (Stat.BLL.Stmp.Delete(id))
            {
                Stat.Plugin.Common.Alert("删除成功！", "?");
            }
            else
            {
                Stat.Plugin.Common.Alert("操作失败！");
            }
        }

        protected void gvWebList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            int id = int.Parse(gvWebList.DataKeys[e.NewEditIndex][0].ToString());
            editBox(id);
        }
        /// <summary>
        /// Called from the grid markup. A status of "0" renders as red stop text, and any other
        /// value renders as plain normal text.
        /// </summary>
        protected string IsState(object o)
        {
            return o.ToString() == "0" ? "<span style=\"color:#FF0000\">停止</span>" : "正常";
        }
    }    
}
