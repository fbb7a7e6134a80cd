/*
 * Manages the type-1 friend links on one page with two panels: a grid that lists the links and a
 * form for adding or editing one. The hidden field hdfFrLinkId carries the record id from showing
 * the form to saving it, with 0 meaning a new record. Every save or delete clears the friend-link
 * cache first. Image links can take their picture from an upload, which fills the image-path box.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.BLL;
using Stat.Model;
using Stat.Cache;
using Stat.Plugin;

namespace Stat.web.Manerger
{
    public partial class MSponsorLink : System.Web.UI.Page
    {
        IRemoveCache removeCache = CacheFatory.CreateRemoveCache();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Page_Load runs on every request, postbacks included, so outside ac=Add the grid is
            // rebound before any button or grid event handler runs.
            if (Common.Rq("ac") == "Add")
            {
                editBox(0);
            }
            else
            {
                GetFrLinckList();
            }
        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="id"></param>
        private void editBox(int id)
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            // The id is stored in the hidden field before any lookup, so a record that is not
            // found still leaves the form holding that id.
            hdfFrLinkId.Value = id.ToString();
            if (id > 0)
            {
                IList<Stat.Model.FriendLink> info = Stat.BLL.FriendLink.Get(id);
                // Only the first returned record is used; an empty result leaves the form fields
                // as they are.
                if (info.Count > 0)
                {
                    // An existing record shows the image-path panel instead of the upload button.
                    pnBtnUpLoad.Visible = false;
                    pnSignImg.Visible = true;
                    txtWebName.Text = info[0].LinkName;
                    txtWebUrl.Text = info[0].LinkURL;
                    txtImgPath.Text = info[0].LinkImgPath;
                    txtInfo.Text = info[0].LinkInfo;
                    txtSort.Text = info[0].OrderNum.ToString();
                    // FindByValue returns null when no radio item has the stored value, so Style
                    // and State must match one of the list's values or this line throws.
                    rBtnShowStype.Items.FindByValue(info[0].Style.ToString()).Selected = true;
                    rBtnState.Items.FindByValue(info[0].State.ToString()).Selected = true;
                }
            }
        }
        /// <summary>
        /// 列表
        /// </summary>
        private void GetFrLinckList()
        {
            // Only links with cType 1 are listed, which matches the cType that saves assign.
            gvWebList.DataSource = Stat.BLL.FriendLink.GetcType(1); ;
            // DataKeyNames makes each row's id available through DataKeys for the edit and delete
            // handlers.
            gvWebList.DataKeyNames = new string[] { "id" };
            gvWebList.DataBind();
        }
        /// <summary>
        /// 编辑保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnEditSave_Click(object sender, EventArgs e)
        {
            Stat.Model.FriendLink info = new Stat.Model.FriendLink();
            // Prefixing "0" turns an empty hidden value into 0 and leaves a number's value
            // unchanged: for example, "12" becomes "012", which parses as 12.
            info.id = Convert.ToInt32("0" + hdfFrLinkId.Value);
            info.LinkName = Common.SafeRequest(txtWebName.Text);
            info.LinkURL = Common.SafeRequest(txtWebUrl.Text);
            info.LinkImgPath = Common.SafeRequest(txtImgPath.Text);
            info.LinkInfo = Common.SafeRequest(txtInfo.Text);
            // SelectedValue is empty when no option is chosen, and Convert.ToInt32 then throws
            // FormatException.
            info.State = Convert.ToInt32(rBtnState.SelectedValue);
            info.Style = Convert.ToInt32(rBtnShowStype.SelectedValue);
            info.cType = 1;
            info.Position = 0;
            // A non-numeric sort value falls back to 0.
            info.OrderNum = Common.IsNumeric(txtSort.Text) ? Convert.ToInt32(txtSort.Text) : 0;
            // The cache is cleared before the write, so it is emptied even when the update or
            // insert fails.
            removeCache.RemoveFrendLinkCache();
            // A positive id updates the existing link, and 0 inserts a new one.
            if (info.id > 0)
            {
                if (Stat.BLL.FriendLink.Update(info))
                    Common.Alert("修改成功！", "?");
                else
                    Common.Alert("修改失败！");
            }
            else
            {
                if (Stat.BLL.FriendLink.Insert(info))
                    Common.Alert("添加成功！", "?");
                else
                    Common.Alert("添加失败！");
            };
        }
        /// <summary>
        /// 设置GridView编辑模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvWebList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            // The grid was already rebound in Page_Load, and the id is read from DataKeys at the
            // row being edited.
            int id = int.Parse(gvWebList.DataKeys[e.NewEditIndex][0].ToString());
            editBox(id);
        }
        /// <summary>
        /// 删除链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvWebList_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // As with saving, the cache is cleared before the result of the delete is known.
            removeCache.RemoveFrendLinkCache();
            int id = int.Parse(gvWebList.DataKeys[e.RowIndex][0].ToString());
            if (Stat.BLL.FriendLink.Delete(id))
                Common.Alert("删除成功！", "?");
            else
                Common.Alert("操作失败！");
        }
        /// <summary>
        /// 添加鼠标经过控件 背景颜色变成绿色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvWebList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1, so only data rows get the hover colour
            // handlers.
            if (e.Row.RowIndex >= 0)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
            }
        }
        /// <summary>
        /// Maps a State value for display: "0" gives a red pending marker and any other value gives
        /// the normal label; o must not be null.
        /// </summary>
        protected string IsState(object o)
        {
            if (o.ToString() == "0")
            {
                return "<font color=#FF0000>未审</font>";
            }
            else
            {
                return "正常";
            }
        }
        /// <summary>
        /// Renders the Style column: a null or "0" style shows the text-link label, and anything
        /// else shows an 88 by 31 image tag whose src is p.
        /// </summary>
        protected string ForStyle(object p, object s)
        {
            if (s == null || s.ToString() == "0")
            {
                return "文字连接";
            }
            else
            {
                return "<img name=\"\" src=\"" + p + "\" width=\"88\" height=\"31\" alt=\"\" />";
            }
        }
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUpFile1_Click(object sender, EventArgs e)
        {
            // The upload button is disabled while the file is saved and re-enabled at the end of
            // the same request.
            btnUpFileImg.Enabled = false;
            string filename = Stat.Plugin.UpFile.FileUpAndReturnGetNewFileName(this.Page, fupd, "ver");
            pnBtnUpLoad.Visible = false;
            // A null file name counts as a failed upload and brings the upload panel back;
            // otherwise the path under /Upfile/ is placed in the image-path box.
            if (filename != null)
            {
                pnSignImg.Visible = true;
                txtImgPath.Text = "/Upfile/" + filename;
            }
            else
            {
                pnSignImg.Visible = false;
                pnBtnUpLoad.Visible = true;
            }
            btnUpFileImg.Enabled = true;
        }

        /// <summary>
        /// Switches from the uploaded-image view back to the upload controls so another file can be
        /// chosen.
        /// </summary>
        protected void rebtn1_Click(object sender, EventArgs e)
        {
            pnSignImg.Visible = false;
            pnBtnUpLoad.Visible = true;
        }
    }
}
