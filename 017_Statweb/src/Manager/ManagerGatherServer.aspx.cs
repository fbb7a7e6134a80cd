/*
 * Admin page that lists gather server records in a grid and adds or edits one through a form
 * panel. Page_Load either opens an empty form, when Common.Rq("ac") is "Add" on a first request,
 * or binds the grid through GetList using the shared gatherModel filter and pageModel. Editing a
 * row loads that record into the form through editBox. The save button sends an Insert or Update
 * to Stat.BLL.GatherServer.InsertUpdateDelete depending on the hidden id, and deleting a row sends
 * a Delete. Each outcome is reported through Common.Alert.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Stat.Plugin;
using Stat.BLL;
using Stat.Model;

namespace Stat.web.Manager
{
    public partial class GatherServer : System.Web.UI.Page
    {
        /// <summary>
        /// Filter passed to Stat.BLL.GatherServer.Get. GetList uses it with no ID set; editBox sets
        /// its ID to fetch a single record.
        /// </summary>
        private Stat.Model.GatherServer gatherModel = new Stat.Model.GatherServer();
        /// <summary>
        /// Page size 100. Page_Load sets PageIndex to 1 on every request, so the list asks Get only
        /// for the first page.
        /// </summary>
        private Stat.Model.PageInfo pageModel = new Stat.Model.PageInfo(100);

        protected void Page_Load(object sender, EventArgs e)
        {
            pageModel.PageIndex = 1;//采集节点显示一页。
            // While ac is "Add", GetList is skipped on every request, postbacks included, so the
            // grid is not bound while the add form is shown.
            if (Common.Rq("ac") == "Add")
            {
                if (!IsPostBack)
                {
                    // An id of 0 is written to hdfId, and btnEditSave_Click reads that as an
                    // insert.
                    editBox(0);//添加
                }
            }
            else
            {
                // The grid is rebound on every other request, postbacks included. Page_Load runs
                // before control event handlers, so RowDeleting and RowEditing read the DataKeys
                // of this fresh binding.
                GetList();
            }
        }

        /// <summary>
        /// Hides the list panel, shows the form and stores id in hdfId. Only a positive id loads a
        /// record, and only the first result of Get is copied into the fields.
        /// </summary>
        private void editBox(int id)
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            hdfId.Value = id.ToString();
            if (id > 0)
            {
                gatherModel.ID = id;
                IList<Stat.Model.GatherServer> list = Stat.BLL.GatherServer.Get(gatherModel, ref pageModel);
                if (list.Count > 0)
                {
                    txtName.Text = list[0].ServerName;
                    txtUrl.Text = list[0].ServerDomain;
                    // TextExp is cleared whenever a record is loaded, since no model field is
                    // copied into it.
                    TextExp.Text = "";
                    txtSpeed.Text = list[0].Speed.ToString();
                    // Selects the radio item whose value equals the stored integer as text. For
                    // example, IsUse 1 selects the item with value "1"; the same applies to IsOpen
                    // below.
                    rBtnIsUse.Items.FindByValue(list[0].IsUse.ToString()).Selected = true;
                    rBtnIsOpen.Items.FindByValue(list[0].IsOpen.ToString()).Selected = true;
                }
            }
        }

        private void GetList()
        {
            gvWebList.DataSource = Stat.BLL.GatherServer.Get(gatherModel, ref pageModel);
            gvWebList.DataKeyNames = new string[] { "id" };
            gvWebList.DataBind();
        }


        protected void btnEditSave_Click(object sender, EventArgs e)
        {
            Stat.Model.GatherServer model = new Stat.Model.GatherServer();
            // The "0" prefix makes an empty hidden field parse as 0, which means insert. A stored
            // "12" becomes "012", which parses as 12.
            model.ID = Convert.ToInt32("0" + hdfId.Value);
            model.ServerName = Common.SafeRequest(txtName.Text);
            model.ServerDomain = Common.SafeRequest(txtUrl.Text);
            model.Speed = Common.ConvertToInt(txtSpeed.Text);
            model.IsUse = Convert.ToInt32(rBtnIsUse.SelectedValue);
            model.IsOpen = Convert.ToInt32(rBtnIsOpen.SelectedValue);
            // A positive ID takes the Update path and anything else takes Insert. Success means
            // InsertUpdateDelete returned a value greater than 0.
            if (model.ID > 0)
            {
                model.DbAction = "Update";
                // On success Common.Alert also receives "?"; on failure it gets only the message.
                if (Stat.BLL.GatherServer.InsertUpdateDelete(model) > 0)
                    Common.Alert("修改成功！", "?");
                else
                    Common.Alert("操作失败！");
            }
            else
            {
                model.DbAction = "Insert";
                if (Stat.BLL.GatherServer.InsertUpdateDelete(model) > 0)
                    Common.Alert("添加成功！", "?");
                else
                    Common.Alert("操作失败！");
            }

        }

        protected void gvWebList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // RowIndex is -1 for header and footer rows, so only data rows get the hover highlight
            // script.
            if (e.Row.RowIndex > -1)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
            }

        }

        protected void gvWebList_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Reads the "id" data key that GetList registers for the row and parses it as the
            // record id for the Delete action.
            int id = int.Parse(gvWebList.DataKeys[e.RowIndex][0].ToString());
            Stat.Model.GatherServer model = new Stat.Model.GatherServer();
            model.ID = id;
            model.DbAction = "Delete";
            if (Stat.BLL.GatherServer.InsertUpdateDelete(model) > 0)
                Common.Alert("操作成功！", "?");
            else
                Common.Alert("操作失败！");
        }

        /// <summary>
        /// Opens the form for the clicked row's id. EditIndex is never assigned, so the grid row
        /// itself stays in display mode.
        /// </summary>
        protected void gvWebList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            int id = int.Parse(gvWebList.DataKeys[e.NewEditIndex][0].ToString());
            editBox(id);
        }


        /// <summary>
        /// Builds a link that opens in a new window. The bound value is HTML-attribute encoded and
        /// placed as the host of an http address ending in /Status.ashx.
        /// </summary>
        protected string IsUse(object o)
        {
            return "<a href=\"http://" + HttpUtility.HtmlAttributeEncode(Convert.ToString(o)) + "/Status.ashx\" target=\"_blank\">查看</a>";
        }
        protected string IsOpen(object o)
        {
            // Only the text "0" renders as "-". Any other value, an empty one included, renders
            // the red 开放 label.
            if (o.ToString() == "0")
            {
                return "-";
            }
            return "<span style=\"color:#FF0000\">开放</span>";
        }
    }
}
