/*
 * Admin page that lists, adds, edits and deletes friend links of cType 0. With query "ac=Add" it
 * opens an empty edit form; any other request binds the list grid. A grid row edit loads that
 * record into the form through editBox, which stores the id in a hidden field. btnEditSave_Click
 * reads that field back and updates when the id is above 0 and inserts when it is not. The save
 * and delete handlers each clear the friend-link cache. The upload handlers swap between the
 * file-upload panel and the panel that shows the image path.
 */
using System;
using Stat.BLL;
using Stat.Model;
using Stat.Cache;
using Stat.Plugin;
using System.Collections.Generic;

namespace Stat.web.Manerger
{
    public partial class MFrendLick : System.Web.UI.Page
    {
        /// <summary>
        /// Used by the save and delete handlers to drop the cached friend-link data before they
        /// write.
        /// </summary>
        private IRemoveCache removeCache = CacheFatory.CreateRemoveCache();
        protected System.Web.UI.WebControls.Panel pnWebList;
        protected System.Web.UI.WebControls.GridView gvWebList;
        protected System.Web.UI.WebControls.Panel pnEditWeb;
        protected System.Web.UI.WebControls.TextBox txtWebName;
        protected System.Web.UI.WebControls.TextBox txtWebUrl;
        protected System.Web.UI.WebControls.Panel pnBtnUpLoad;
        protected System.Web.UI.WebControls.FileUpload fupd;
        protected System.Web.UI.WebControls.Button btnUpFileImg;
        protected System.Web.UI.WebControls.Panel pnSignImg;
        protected System.Web.UI.WebControls.TextBox txtImgPath;
        protected System.Web.UI.WebControls.Button rebtn;
        protected System.Web.UI.WebControls.TextBox txtInfo;
        protected System.Web.UI.WebControls.TextBox txtSort;
        protected System.Web.UI.WebControls.RadioButtonList rBtnShowStype;
        protected System.Web.UI.WebControls.RadioButtonList rBtnState;
        protected System.Web.UI.WebControls.Button btnEditSave;
        protected System.Web.UI.WebControls.HiddenField hdfFrLinkId;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the exact value "Add" opens the blank form; a missing or different value binds
            // the list, on postbacks too.
            string str_ac = Common.Rq("ac");
            if (str_ac == "Add")
            {
                editBox(0);
            }
            else
            {
                GetFrLinckList();
            }
        }

        /// <summary>
        /// Hides the list, shows the form and keeps the id in hdfFrLinkId for the save handler. Id
        /// 0 marks a new link and leaves the fields untouched. For a positive id the fields are
        /// filled from the first record returned; if none comes back the form stays as it is, but
        /// the hidden id still holds the positive value, so a save takes the update path.
        /// </summary>
        private void editBox(int id)
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            this.hdfFrLinkId.Value = id.ToString();
            if (id > 0)
            {
                IList<Stat.Model.FriendLink> list = Stat.BLL.FriendLink.Get(id);
                if (list.Count > 0)
                {
                    this.pnBtnUpLoad.Visible = false;
                    this.pnSignImg.Visible = true;

                    this.txtWebName.Text = list[0].LinkName;
                    this.txtWebUrl.Text = list[0].LinkURL;
                    this.txtImgPath.Text = list[0].LinkImgPath;
                    this.txtInfo.Text = list[0].LinkInfo;
                    this.txtSort.Text = list[0].OrderNum.ToString();
                    // The stored Style and State must each equal a value in their radio list,
                    // because FindByValue gives null when no item matches.
                    this.rBtnShowStype.Items.FindByValue(list[0].Style.ToString()).Selected = true;
                    this.rBtnState.Items.FindByValue(list[0].State.ToString()).Selected = true;
                }
            }
        }

        /// <summary>
        /// 取得友情链接列表
        /// </summary>
        private void GetFrLinckList()
        {
            // Lists cType 0, the same type the save handler writes. DataKeyNames "id" lets the
            // edit and delete handlers read a record's id by row index.
            this.gvWebList.DataSource = Stat.BLL.FriendLink.GetcType(0);
            this.gvWebList.DataKeyNames = new string[] { "id" };
            this.gvWebList.DataBind();
        }

        /// <summary>
        ///保存修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnEditSave_Click(object sender, EventArgs e)
        {
            Stat.Model.FriendLink frLink = new Stat.Model.FriendLink();
            // Prefixing "0" turns an empty hidden value into 0, which means insert, while "12"
            // becomes "012", which parses as 12.
            frLink.id = System.Convert.ToInt32("0" + this.hdfFrLinkId.Value);
            frLink.LinkName = Common.SafeRequest(this.txtWebName.Text);
            frLink.LinkURL = Common.SafeRequest(this.txtWebUrl.Text);
            frLink.LinkImgPath = Common.SafeRequest(this.txtImgPath.Text);
            frLink.LinkInfo = Common.SafeRequest(this.txtInfo.Text);
            frLink.State = System.Convert.ToInt32(this.rBtnState.SelectedValue);
            frLink.Style = System.Convert.ToInt32(this.rBtnShowStype.SelectedValue);
            frLink.cType = 0;
            frLink.Position = 0;
            // Sort text that is not numeric is stored as 0.
            frLink.OrderNum = Common.IsNumeric(this.txtSort.Text) ? System.Convert.ToInt32(this.txtSort.Text) : 0;
            // The cache is cleared before the write, so it is dropped whether or not the write
            // succeeds.
            removeCache.RemoveFrendLinkCache();
            if (frLink.id > 0)
            {
                if (Stat.BLL.FriendLink.Update(frLink))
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
                if (Stat.BLL.FriendLink.Insert(frLink))
                {
                    Common.Alert("添加成功！", "?");
                }
                else
                {
                    Common.Alert("添加失败！");
                }
            }


        }
        protected void gvWebList_RowEditing(object sender, System.Web.UI.WebControls.GridViewEditEventArgs e)
        {
            this.pnWebList.Visible = false;
            this.pnEditWeb.Visible = true;
            // NewEditIndex picks the clicked row's DataKeys entry, which holds its "id" value
            // because the list was bound with that key name.
            int id = int.Parse(this.gvWebList.DataKeys[e.NewEditIndex][0].ToString());
            editBox(id);
        }

        protected void gvWebList_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e)
        {
            removeCache.RemoveFrendLinkCache();
            // The row's id is read the same way as in editing; the cache has already been cleared
            // before the delete runs.
            int id = int.Parse(this.gvWebList.DataKeys[e.RowIndex][0].ToString());
            if (Stat.BLL.FriendLink.Delete(id))
            {
                Common.Alert("删除成功！", "?");
            }
            else
            {
                Common.Alert("操作失败！");
            }
        }
        protected void gvWebList_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            // Header and footer rows have a negative RowIndex, so only data rows get the hover
            // colour.
            if (e.Row.RowIndex >= 0)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
            }
        }

        /// <summary>
        /// Grid display helper: a value whose text is "0" gives the red unreviewed label, and any
        /// other value gives the normal label.
        /// </summary>
        protected string IsState(object o)
        {
            if (o.ToString() == "0")
            {
                //未审
                return "<font color=#FF0000>未审</font>";
            }
            else
            {
                return "正常";
            }
        }

        /// <summary>
        /// Grid display helper: a null or "0" style gives the text-link label. Any other style
        /// gives an 88×31 img tag whose src is p; for example s = 1 and p = "/Upfile/a.gif" give an
        /// image of that file.
        /// </summary>
        protected string ForStyle(object p, object s)
        {
            if (s == null || s.ToString() == "0")
            {
                //文字连接
                return "文字连接";
            }
            else
            {
                return "<img name=\"\" src=\"" + p + "\" width=\"88\" height=\"31\" alt=\"\" />";
            }

        }

        protected void btnUpFile1_Click(object sender, EventArgs e)
        {
            btnUpFileImg.Enabled = false;
            // A non-null name counts as success and is shown under the "/Upfile/" prefix; null
            // sends the form back to the upload panel.
            string str_ImgPath = Stat.Plugin.UpFile.FileUpAndReturnGetNewFileName(this.Page, fupd, "ver");
            pnBtnUpLoad.Visible = false;
            if (str_ImgPath != null)
            {
                pnSignImg.Visible = true;
                this.txtImgPath.Text = "/Upfile/" + str_ImgPath;
            }
            else
            {
                pnSignImg.Visible = false;
                pnBtnUpLoad.Visible = true;
            }
            btnUpFileImg.Enabled = true;
        }

        protected void rebtn1_Click(object sender, EventArgs e)
        {
            // Shows the upload control again so another image can be chosen; txtImgPath keeps its
            // old text until a new upload replaces it.
            pnSignImg.Visible = false;
            pnBtnUpLoad.Visible = true;
        }
    }
}
