/*
 * Manages ad code entries with a list panel (the grid) and an edit panel (title, code, position
 * and state inputs). A query of ac=Add opens an empty editor; otherwise the grid is bound. Editing
 * a row swaps the panels and fills the editor through editBox. Saving inserts or updates depending
 * on the id held in the hidden field. Saving and deleting both clear the ad cache before touching
 * the data. IsState and IsPosit turn stored numbers into grid display text.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Stat.BLL;
using Stat.Cache;
using Stat.Model;
using Stat.Security;
using Stat.Plugin;

namespace Stat.web.Manerger
{
    public partial class MAdCode : System.Web.UI.Page
    {
        /// <summary>
        /// One cache remover is shared by the save and delete handlers, and each calls it before
        /// its database call.
        /// </summary>
        IRemoveCache removeCache = CacheFatory.CreateRemoveCache();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Common.Rq("ac") == "Add")
                {
                    editBox(0);
                }
                else
                {
                    this.GetList();
                }
            }
        }

        /// <summary>
        /// Shows the edit panel and stores id in the hidden field, so btnEditSave_Click can choose
        /// between insert (0) and update (above 0). Only a positive id loads a record into the
        /// inputs. Zero leaves them as they are for a new entry.
        /// </summary>
        private void editBox(int id)
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            hdfAdId.Value = id.ToString();
            if (id > 0)
            {
                IList<Stat.Model.AD> list = Stat.BLL.AD.Get(id);
                if (list.Count > 0)
                {
                    txtName.Text = list[0].Title;
                    txtCode.Text = list[0].Code;
                    // The current selection is cleared first. A DropDownList with two selected
                    // items throws when rendered, which would happen once another item is set as
                    // selected.
                    dpdPosition.SelectedIndex = -1;
                    // The stored position must equal one of the list item values. FindByValue
                    // returns null when none matches.
                    dpdPosition.Items.FindByValue(list[0].Posit.ToString()).Selected = true;
                    rBtnState.Items.FindByValue(list[0].State.ToString()).Selected = true;
                }
            }
        }

        private void GetList()
        {
            this.gvWebList.DataSource = Stat.BLL.AD.Get();
            // Keying rows on "id" lets RowDeleting and RowEditing read the record id by row index
            // on postback.
            this.gvWebList.DataKeyNames = new string[] { "id" };
            this.gvWebList.DataBind();
        }

        protected void btnEditSave_Click(object sender, EventArgs e)
        {
            Stat.Model.AD model = new Stat.Model.AD();
            // Prefixing "0" makes an empty hidden value parse as 0, which means insert. A value of
            // "15" becomes "015", which is 15 and means update.
            model.ID = Convert.ToInt32("0" + hdfAdId.Value);
            model.Title = Common.SafeRequest(txtName.Text);
            // The title goes through SafeRequest, but the ad code is stored exactly as typed.
            model.Code = txtCode.Text;
            model.Posit = Convert.ToInt32(dpdPosition.SelectedValue);
            model.State = Convert.ToInt32(rBtnState.SelectedValue);
            // The cache is cleared before the write, whether or not the write then succeeds.
            removeCache.RemoveAdCache();
            if (model.ID > 0)
            {
                if (Stat.BLL.AD.Update(model))
                {
                    Common.Alert("修改成功！", "?");
                }
                else
                {
                    Common.Alert("修改失败！");
                }
            }
            else
            {
                if (Stat.BLL.AD.Insert(model))
                {
                    Common.Alert("添加成功！", "?");
                }
                else
                {
                    Common.Alert("添加失败！");
                }
            }
        }

        protected void gvWebList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1, so only data rows get the hover colours.
            // The same rows also get a delete confirmation on cell 5, whose first control must be
            // a LinkButton.
            if (e.Row.RowIndex >= 0)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
                ((LinkButton)e.Row.Cells[5].Controls[0]).Attributes.Add("onclick", "return confirm('确认要删除吗？');");
            }
        }

        protected void gvWebList_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            removeCache.RemoveAdCache();
            // The id comes from DataKeys at the deleted row's index. This relies on the
            // DataKeyNames set in GetList surviving the postback.
            int id = int.Parse(gvWebList.DataKeys[e.RowIndex][0].ToString());
            if (Stat.BLL.AD.Delete(id))
            {
                Common.Alert("删除成功！", "?");
            }
            else
            {
                Common.Alert("操作失败！");
            }
        }

        protected void gvWebList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            // The id is read from the row at NewEditIndex. editBox then switches the panels again
            // and loads that record.
            int id = int.Parse(gvWebList.DataKeys[e.NewEditIndex][0].ToString());
            editBox(id);
        }

        protected string IsState(object o)
        {
            // Only the text "0" shows as disabled in red. Every other value shows as normal.
            string s = "";
            if (o.ToString() == "0")
            {
                s = "<span style=\"color:#FF0000\">禁用</span>";
            }
            else
            {
                s = "正常";
            }
            return s;
        }

        protected string IsPosit(object o)
        {
            // Position codes 0 to 4 map to placement labels. Any other value, such as 7, gets the
            // "other" label.
            string s = "";
            if (o.ToString() == "0")
            {
                s = "统计底部";
            }
            else if (o.ToString() == "1")
            {
                s = "“当前位置”右侧";
            }
            else if (o.ToString() == "2")
            {
                s = "站点列表 中间";
            }
            else if (o.ToString() == "3")
            {
                s = "统计顶部";
            }
            else if (o.ToString() == "4")
            {
                s = "站点列表 (通栏)";
            }
            else
            {
                s = "其他";
            }
            return s;
        }
    }
}
