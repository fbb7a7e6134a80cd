/*
 * Admin page for notices, with the same list and form pattern as the friend-link page plus paging
 * and a rich-text body. "ac=Add" opens a blank form on the first request only; any other request
 * binds one page of notices, 15 per page. The grid edit handler fills the form through editBox,
 * which also sets js_Ke to the editor script tag. The save handler inserts or updates depending on
 * the id kept in hdfId and clears the notice cache before writing. The delete handler clears the
 * cache after deleting.
 */
using System;
using Stat.BLL;
using Stat.Model;
using Stat.Cache;
using System.Collections.Generic;
using Stat.Plugin;

namespace Stat.web.Manerger
{
    public partial class MNotify : System.Web.UI.Page
    {
        private IRemoveCache removeCache = CacheFatory.CreateRemoveCache();
        /// <summary>
        /// Left empty and used as the filter for the list query.
        /// </summary>
        private Stat.Model.Notify noticeModel = new Stat.Model.Notify();
        private PageInfo pageModel = new PageInfo(15);
        /// <summary>
        /// Stays empty unless editBox runs, so the editor script is present only while the form is
        /// shown.
        /// </summary>
        public string js_Ke = "";
        protected System.Web.UI.WebControls.Panel pnWebList;
        protected System.Web.UI.WebControls.GridView gvWebList;
        protected System.Web.UI.WebControls.Literal ltrPageIndex;
        protected System.Web.UI.WebControls.Panel pnEditWeb;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.TextBox txtSource;
        protected System.Web.UI.WebControls.TextBox txtAutro;
        protected System.Web.UI.HtmlControls.HtmlTextArea content1;
        protected System.Web.UI.WebControls.RadioButtonList rBtnIsTop;
        protected System.Web.UI.WebControls.RadioButtonList rBtnIsPass;
        protected System.Web.UI.WebControls.Button btnEditSave;
        protected System.Web.UI.WebControls.HiddenField hdfId;
        protected void Page_Load(object sender, EventArgs e)
        {
            string str_ac = Common.Rq("ac");
            if (str_ac == "Add")
            {
                // On a postback, such as the save click, the form is not prepared again and the
                // posted field values are left as they are.
                if (!IsPostBack)
                {
                    editBox(0);
                }
            }
            else
            {
                GetList();
            }
        }

        /// <summary>
        /// Same flow as the friend-link form: id 0 only switches panels and stores 0. A positive id
        /// fills the fields from the first record found, and if none is found the fields stay blank
        /// while the id is kept.
        /// </summary>
        private void editBox(int id)
        {
            js_Ke = "<script src=\"JS/Ke_Editor.js\" type=\"text/javascript\"></script>";
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            this.hdfId.Value = id.ToString();
            if (id > 0)
            {
                
                IList<Stat.Model.Notify> list = Stat.BLL.Notify.Get(id);
                if (list.Count > 0)
                {
                    this.txtTitle.Text = list[0].title;
                    this.txtSource.Text = list[0].Source;
                    this.txtAutro.Text = list[0].Author;
                    this.content1.Value = list[0].content;
                    // IsPass and IsTop must each match a value in their radio list, because
                    // FindByValue gives null when nothing matches.
                    this.rBtnIsPass.Items.FindByValue(list[0].IsPass.ToString()).Selected = true;
                    this.rBtnIsTop.Items.FindByValue(list[0].IsTop.ToString()).Selected = true;
                }
            }

        }

        private void GetList()
        {
            pageModel.PageIndex = Common.Rq_Int("page");
            // A missing or non-positive page value becomes page 1.
            pageModel.PageIndex = pageModel.PageIndex < 1 ? 1 : pageModel.PageIndex;
            // PageInfo goes by ref so the query can set RecordCount, which the pager needs.
            this.gvWebList.DataSource = Stat.BLL.Notify.Get(noticeModel, ref pageModel);
            this.gvWebList.DataKeyNames = new string[] { "id" };
            this.gvWebList.DataBind();
            // Assigned with =, so each bind replaces the pager markup.
            this.ltrPageIndex.Text = JPageIndex.GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize, "", 1, 0, 1, 8);
        }
        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnEditSave_Click(object sender, EventArgs e)
        {
            Stat.Model.Notify notifyModel = new Stat.Model.Notify();
            // The "0" prefix maps an empty hidden value to 0, which means insert.
            notifyModel.ID = System.Convert.ToInt32("0"+this.hdfId.Value);
            notifyModel.title=Common.SafeRequest(this.txtTitle.Text);
            notifyModel.Source=Common.SafeRequest(this.txtSource.Text);
            notifyModel.Author=Common.SafeRequest( this.txtAutro.Text);
            // The body comes straight from the editor's textarea, so unlike the other fields it is
            // not passed through SafeRequest and its HTML is stored as posted.
            notifyModel.content = this.content1.Value;
            notifyModel.IsPass =System.Convert.ToInt32(this.rBtnIsPass.SelectedValue);
            notifyModel.IsTop = System.Convert.ToInt32(this.rBtnIsTop.SelectedValue);
            // Cleared before the write, whatever its result.
            removeCache.RemoveNotifyCache();
            if (notifyModel.ID > 0)
            {
                if (Stat.BLL.Notify.Update(notifyModel))
                {
                    Common.Alert("修改成功！","?");
                }
                else
                {
                    Common.Alert("修改失败！");
                }
            }
            else
            {
                if (Stat.BLL.Notify.Insert(notifyModel))
                {
                    Common.Alert("添加成功！","?");
                }
                else
                {
                    Common.Alert("添加失败！");
                }
            }


        }

        protected void gvWebList_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowIndex >= 0)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
            }
        }

        protected void gvWebList_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e)
        {
            int id = int.Parse(this.gvWebList.DataKeys[e.RowIndex][0].ToString());
            if (Stat.BLL.Notify.Delete(id))
            {
                Common.Alert("删除成功！", "?");
            }
            else
            {
                Common.Alert("操作失败！");
            }
            // The cache is cleared after the delete, whether it succeeded or not.
            removeCache.RemoveNotifyCache();
        }
        protected void gvWebList_RowEditing(object sender, System.Web.UI.WebControls.GridViewEditEventArgs e)
        {
            this.pnWebList.Visible = false;
            this.pnEditWeb.Visible = true;
            int id = int.Parse(this.gvWebList.DataKeys[e.NewEditIndex][0].ToString());
            editBox(id);
        }
        /// <summary>
        /// 状态判断
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        protected string IsPass(object o)
        {
            string ss ;
            // "0" means draft and shows a red label; any other value shows as published.
            if (o.ToString() == "0")
            {
                ss ="<span style=\"color:#FF0000\">草稿中</span>";
            }
            else
            {
                ss="已发布";
            }
            return ss;
        }
        /// <summary>
        /// 重要消息判断
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        protected string IsTop(object o)
        {
            // "0" shows a dash; any other value shows the recommended label.
            if (o.ToString() == "0")
            {
                return "-";

            }
            else
            {
                return "推荐";
            }

        }   }
}
