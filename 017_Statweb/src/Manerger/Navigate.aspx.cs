/*
 * Admin page for navigation entries that works as a list-or-form editor. Page_Load shows an empty
 * form when "ac" is "Add" and otherwise binds all entries to the grid. Grid edit events call
 * editBox to load one entry into the form. The save handler uses the hidden id to choose update
 * over insert. The navigation cache is cleared on each save and delete through the shared
 * removeCache field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Stat.Model;
using Stat.BLL;
using Stat.Cache;
using Stat.Plugin;

namespace Stat.web.Manerger
{
    public partial class Navigate : System.Web.UI.Page
    {
        IRemoveCache removeCache = CacheFatory.CreateRemoveCache();

        protected void Page_Load(object sender, EventArgs e)
        {

            if (Common.Rq("ac") == "Add")
            {
                // Runs only on first load, so a postback in add mode does not repeat the panel
                // switch and the reset of hdfId.
                if (!IsPostBack)
                {
                    editBox(0);
                }
            }
            else {
                GetList();
            }
        }

        private void editBox(int id)
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            // hdfId carries the id across the postback to btnEditSave_Click, where 0 means a new
            // entry.
            this.hdfId.Value = id.ToString();
            if (id > 0)
            {
                IList<Stat.Model.Navigate> l = Stat.BLL.Navigate.Get(id);

                if (l.Count > 0)
                {
                    this.txtTitle.Text = l[0].title;
                    this.txtSource.Text = l[0].Source;
                    this.content1.Text = l[0].content;
                    // The stored IsPass and IsTop values must match an item value in their radio
                    // lists, because FindByValue returns null otherwise.
                    this.rBtnIsPass.Items.FindByValue(l[0].IsPass.ToString()).Selected = true;
                    this.rBtnIsTop.Items.FindByValue(l[0].IsTop.ToString()).Selected = true;
                }
            }
        }

        void GetList()
        {
            gvWebList.DataSource = Stat.BLL.Navigate.Get();
            // Declaring "id" as the data key lets the row handlers look up each row's id by index.
            gvWebList.DataKeyNames = new string[] { "id" };
            gvWebList.DataBind();
        }

        protected void btnEditSave_Click(object sender, EventArgs e)
        {
            Stat.Model.Navigate cg = new Stat.Model.Navigate();
            // The "0" prefix turns an empty hidden value into 0, which goes to Insert. A value of
            // "7" becomes "07", which goes to Update.
            cg.ID = Convert.ToInt32("0" + this.hdfId.Value);
            cg.title = Common.SafeRequest(this.txtTitle.Text);
            cg.Source = Common.SafeRequest(this.txtSource.Text);
            cg.Author = "";
            cg.content = this.content1.Text;
            cg.IsPass = Convert.ToInt32(rBtnIsPass.SelectedValue);
            cg.IsTop = Convert.ToInt32(rBtnIsTop.SelectedValue);

            // The cache is cleared before the update or insert, regardless of its result.
            removeCache.RemoveNavigateCache();

            if (cg.ID > 0)
            {
                if (Stat.BLL.Navigate.Update(cg))
                {
                    Common.Alert("操作成功！", "?");
                }
                else {
                    Common.Alert("操作失败！");
                }
            }
            else {
                if (Stat.BLL.Navigate.Insert(cg))
                {
                    Common.Alert("操作成功！", "?");
                }
                else {
                    Common.Alert("操作失败！");
                }
            }
        }

        protected void gvWebList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Skips header and footer rows, whose RowIndex is -1.
            if (e.Row.RowIndex >= 0)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
            }

        }

        protected void gvWebList_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

            int id = int.Parse(gvWebList.DataKeys[e.RowIndex][0].ToString());
            if (Stat.BLL.Navigate.Delete(id))
            {
                Common.Alert("操作成功！", "?");
            }
            else {
                Common.Alert("操作失败！");
            }

            // Unlike in the save handler, the cache is cleared after the delete call and its
            // alert.
            removeCache.RemoveNavigateCache();
        }

        protected void gvWebList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            int id = int.Parse(gvWebList.DataKeys[e.NewEditIndex][0].ToString());
            editBox(id);
        }

        /// <summary>
        /// A value of "0" maps to a red blocked label, and any other value maps to normal.
        /// </summary>
        protected string IsPass(object o)
        {
            if (o.ToString() == "0")
            {
                return "<span style=\"color:#FF0000\">禁止</span>";
            }
            return "正常";
        }
        /// <summary>
        /// A value of "0" shows a dash, and any other value shows the recommended label.
        /// </summary>
        protected string IsTop(object o)
        {
            if (o.ToString() == "0")
            {
                return "-";
            }
            return "推荐";
        }

    }
}
