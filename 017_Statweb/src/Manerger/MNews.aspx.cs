/*
 * Manages news items with one list panel and one edit panel. With query "ac=Add" the first load
 * opens an empty editor. Any other request binds one page of news to the grid. The grid's edit and
 * delete events read the "id" data key, and edit reuses editBox to fill the form. Saving inserts
 * or updates depending on the hidden id. Saving and deleting both clear the news cache through the
 * cache layer.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Security;
using Stat.Cache;
using Stat.Html;
using Stat.BLL;
using Stat.Model;
using System.Collections.Generic;

namespace Stat.web.Manerger {
    public class MNews : System.Web.UI.Page {
        protected System.Web.UI.WebControls.Panel pnWebList;
        protected GridView gvWebList;
        protected Literal ltrPageIndex;
        protected System.Web.UI.WebControls.Panel pnEditWeb;
        protected TextBox txtTitle;
        protected TextBox txtSource;
        protected TextBox txtAutro;
        protected HtmlTextArea content1;
        protected RadioButtonList rBtnIsTop;
        protected RadioButtonList rBtnIsPass;
        protected Button btnEditSave;
        protected HiddenField hdfId;

        /// <summary>
        /// Holds an editor script tag that is set only when the edit form is shown, presumably
        /// emitted by the markup.
        /// </summary>
        public string js_Ke = "";

        private IRemoveCache removeCache = CacheFatory.CreateRemoveCache();
        private PageInfo pageModel = new PageInfo(15);
        private Stat.Model.News newsModel = new Stat.Model.News();

        protected void Page_Load(object sender, EventArgs e) {
            // In add mode the list is not bound, so only the editor panel is filled.
            if (Stat.Plugin.Common.Rq("ac") == "Add") {
                if (!IsPostBack) {
                    editBox(0);
                }
            } else {
                // The list rebinds on every request, postbacks included, so DataKeys exist when
                // delete or edit events run.
                this.GetList();
            }
        }

        /// <summary>
        /// An id of 0 opens a blank form for a new item. A positive id loads the item and copies
        /// its fields, including the radio selections, into the form. The id is kept in hdfId for
        /// the save handler.
        /// </summary>
        private void editBox(int id) {
            js_Ke = "<script src=\"JS/Ke_Editor.js\" type=\"text/javascript\"></script>";
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            hdfId.Value = id.ToString();
            if (id > 0) {
                IList<Stat.Model.News> li = Stat.BLL.News.Get(id);
                if (li.Count > 0) {
                    txtTitle.Text = li[0].title;
                    txtSource.Text = li[0].Source;
                    txtAutro.Text = li[0].Author;
                    content1.Value = li[0].content;
                    rBtnIsPass.Items.FindByValue(li[0].IsPass.ToString()).Selected = true;
                    rBtnIsTop.Items.FindByValue(li[0].IsTop.ToString()).Selected = true;
                }
            }
        }
        private void GetList() {
            pageModel.PageIndex = Stat.Plugin.Common.Rq_Int("page");
            // A missing or zero page number becomes page 1.
            pageModel.PageIndex = pageModel.PageIndex < 1 ? 1 : pageModel.PageIndex;

            gvWebList.DataSource = Stat.BLL.News.Get(newsModel, ref pageModel);
            // This names the key that RowDeleting and RowEditing read through DataKeys.
            gvWebList.DataKeyNames = new string[] { "id" };
            gvWebList.DataBind();

            ltrPageIndex.Text = JPageIndex.GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize
                    , "", 1, 0, 1, 6);
        }

        protected void btnEditSave_Click(object sender, EventArgs e) {
            Stat.Model.News m = new Stat.Model.News();
            // The "0" prefix turns an empty hidden value into 0, meaning insert; "12" becomes
            // "012", which parses to 12.
            m.ID = Convert.ToInt32("0" + hdfId.Value);
            m.title = Stat.Plugin.Common.SafeRequest(txtTitle.Text);
            m.Source = Stat.Plugin.Common.SafeRequest(txtSource.Text);
            m.Author = Stat.Plugin.Common.SafeRequest(txtAutro.Text);
            m.content = content1.Value;
            m.IsPass = Convert.ToInt32(rBtnIsPass.SelectedValue);
            m.IsTop = Convert.ToInt32(rBtnIsTop.SelectedValue);
            // The news cache is cleared before the write, whether or not the write succeeds.
            removeCache.RemoveNewsCache();
            if (m.ID > 0) {
                if (Stat.BLL.News.Update(m))
                    Stat.Plugin.Common.Alert("修改成功！", "?");
                else
                    Stat.Plugin.Common.Alert("修改失败！");
            } else {
                if (Stat.BLL.News.Insert(m))
                    Stat.Plugin.Common.Alert("添加成功！", "?");
                else
                    Stat.Plugin.Common.Alert("添加失败！");
            }
        }

        protected void gvWebList_RowDataBound(object sender, GridViewRowEventArgs e) {
            if (e.Row.RowIndex >= 0) {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
            }
        }

        protected void gvWebList_RowDeleting(object sender, GridViewDeleteEventArgs e) {
            Int32 pkid = Int32.Parse(gvWebList.DataKeys[e.RowIndex][0].ToString());
            if (Stat.BLL.News.Delete(pkid))
                Stat.Plugin.Common.Alert("删除成功！", "?");
            else
                Stat.Plugin.Common.Alert("操作失败！");
            // Here the cache is cleared after the delete and its alert.
            removeCache.RemoveNewsCache();
        }

        protected void gvWebList_RowEditing(object sender, GridViewEditEventArgs e) {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            Int32 id = Int32.Parse(gvWebList.DataKeys[e.NewEditIndex][0].ToString());
            editBox(id);
        }
        /// <summary>
        /// A stored 0 renders as a red draft label; any other value renders as published.
        /// </summary>
        protected string IsPass(object o) {
            if (o.ToString() == "0")
                return "<span style=\"color:#FF0000\">草稿中</span>";
            else
                return "已发布";
        }
        /// <summary>
        /// A stored 0 renders "-"; any other value renders as recommended.
        /// </summary>
        protected string IsTop(object o) {
            if (o.ToString() == "0")
                return "-";
            else
                return "推荐";
        }
    }
}
