/*
 * Admin page for link entries of type 2 that shows either a grid of entries or an edit form for
 * one entry. Page_Load picks the mode from the "ac" query value: "Add" opens an empty form, and
 * any other value binds the list. Grid edit events reuse editBox to fill the form. The save
 * handler then reads the hidden id to choose between update and insert. Each save or delete clears
 * the link cache through the shared removeCache field. The two image panels are toggled so that
 * either the upload button or the image path is visible.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.Model;
using Stat.BLL;
using Stat.Cache;
using Stat.Plugin;

namespace Stat.web.Manerger
{
    public partial class MAdImg : System.Web.UI.Page
    {
        /// <summary>
        /// Created once per page instance and used by the save and delete handlers to drop cached
        /// link data.
        /// </summary>
        IRemoveCache removeCache = CacheFatory.CreateRemoveCache();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without "ac=Add" the grid is rebound on every request, including postbacks raised
            // from the grid and the form.
            if (Common.Rq("ac") == "Add")
            {
                editBox(0);
            }
            else {
                GetFrLinckList();
            }
        }

        /// <summary>
        /// Switches from the list to the form and stores id in the hidden field, which
        /// btnEditSave_Click reads later. An id of 0 leaves the form blank for a new entry.
        /// </summary>
        void editBox(int id) { 
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            this.hdfFrLinkId.Value = id.ToString();
            if (id > 0)
            {
                IList<Stat.Model.FriendLink> l = Stat.BLL.FriendLink.Get(id);
                
                // An id with no match returns an empty list, so the form stays blank while the
                // hidden field still holds that id.
                if(l.Count>0){
                    pnBtnUpLoad.Visible = false;
                    pnSignImg.Visible = true;
                   this.txtWebName.Text=l[0].LinkName;
                   this.txtWebUrl.Text=l[0].LinkURL;
                   this.txtImgPath.Text=l[0].LinkImgPath;
                   this.txtInfo.Text=l[0].LinkInfo;
                   this.txtSort.Text=l[0].OrderNum.ToString();
                   // The stored Position, Style and State values must each equal an item value in
                   // their radio lists, because FindByValue returns null when no item matches.
                   this.rBtnPasion.Items.FindByValue(l[0].Position.ToString()).Selected = true;
                   this.rBtnShowStype.Items.FindByValue(l[0].Style.ToString()).Selected = true;
                   this.rBtnState.Items.FindByValue(l[0].State.ToString()).Selected = true;
               }
           }
        }

        void GetFrLinckList()
        {
            // Only entries of type 2 are listed, the same cType the save handler assigns.
            gvWebList.DataSource = Stat.BLL.FriendLink.GetcType(2);
            // Declaring "id" as the data key lets the row editing and deleting handlers read each
            // row's id by index.
            gvWebList.DataKeyNames = new string[] { "id" };
            gvWebList.DataBind();
        }



        protected void btnEditSave_Click(object sender, EventArgs e)
        {
            Stat.Model.FriendLink fk = new Stat.Model.FriendLink();
            // Prefixing "0" makes an empty hidden field parse as 0, which leads to an insert. A
            // value of "12" becomes "012" and still parses as 12, which leads to an update.
            fk.id = Convert.ToInt32("0" + this.hdfFrLinkId.Value);
            fk.LinkName = Common.SafeRequest(this.txtWebName.Text);
            fk.LinkURL = Common.SafeRequest(this.txtWebUrl.Text);
            fk.LinkImgPath = Common.SafeRequest(this.txtImgPath.Text);
            fk.LinkInfo = Common.SafeRequest(this.txtInfo.Text);
            fk.State = Convert.ToInt32(rBtnState.SelectedValue);
            fk.Style = Convert.ToInt32(rBtnShowStype.SelectedValue);
            fk.cType = 2;
            fk.Position = Convert.ToInt32(rBtnPasion.SelectedValue);
            // Sort text that is not numeric, such as "abc", falls back to an order number of 0.
            fk.OrderNum = Common.IsNumeric(txtSort.Text) ? Convert.ToInt32(txtSort.Text) : 0;
            // The cache is cleared before the write, whether or not the write then succeeds.
            removeCache.RemoveFrendLinkCache();
            if (fk.id > 0)
            {
                if (Stat.BLL.FriendLink.Update(fk))
                {
                    Common.Alert("修改成功！", "?");
                }
                else {
                    Common.Alert("修改失败！");
                }
            }
            else {
                if (Stat.BLL.FriendLink.Insert(fk))
                {
                    Common.Alert("添加成功！", "?");
                }
                else {
                    Common.Alert("添加失败！");
                }
            }
        }

        protected void gvWebList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            // The id comes from the row's data key, not from the cell text.
            int id = int.Parse(gvWebList.DataKeys[e.NewEditIndex][0].ToString());
            editBox(id);
        }

        protected void gvWebList_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            removeCache.RemoveFrendLinkCache();
            int id = int.Parse(gvWebList.DataKeys[e.RowIndex][0].ToString());
            if (Stat.BLL.FriendLink.Delete(id))
            {
                Common.Alert("删除成功！", "?");
            }
            else {
                Common.Alert("操作失败！");
            }
        }

        protected void gvWebList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have a RowIndex of -1, so only data rows get the hover
            // highlight.
            if (e.Row.RowIndex >= 0)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
            }

        }
        /// <summary>
        /// A style of "0" maps to the text label, and any other value maps to the image label.
        /// </summary>
        protected string IsStyle(object o)
        {
            if (o.ToString() == "0")
            {
                return "文本";
            }
            return "图片";
        }
        /// <summary>
        /// A state of "0" gives a red pending label, and any other value reads as normal.
        /// </summary>
        protected string IsState(object o)
        {
            if (o.ToString() == "0")
            {
                return "<font color=#FF0000>未审</font>";
            }
            return "正常";
        }

        /// <summary>
        /// Positions 0, 1 and 2 each have their own label. Any other value, such as 5, falls to the
        /// catch-all label.
        /// </summary>
        protected string IsPosition(object o)
        {
            if (o.ToString() == "0")
            {
                return "首页推荐";
            }
            if (o.ToString() == "1")
            {
                return "首页切换";
            }
            if (o.ToString() == "2")
            {
                return "统计菜单";
            }
            return "其他";
        }

        /// <summary>
        /// A null or "0" style yields the text-link label. Otherwise p is placed as the src of an
        /// 88 by 31 image tag.
        /// </summary>
        protected string ForStyle(object p, object s)
        {
            if (s == null || s.ToString() == "0")
            {
                return "文字连接";
            }
            return "<img name=\"\" src=\"" + p + "\" width=\"88\" height=\"31\" alt=\"\" />";

        }

        /// <summary>
        /// A null file name from the upload call brings the upload button back. Otherwise the image
        /// panel shows the stored path under /Upfile/.
        /// </summary>
        protected void btnUpFile1_Click(object sender, EventArgs e)
        {
            this.btnUpFileImg.Enabled = false;
            string fileName = UpFile.FileUpAndReturnGetNewFileName(this.Page, fupd, "ver");
            pnBtnUpLoad.Visible = false;
            if (fileName == null)
            {
                pnSignImg.Visible = false;
                pnBtnUpLoad.Visible = true;
            }
            else {
                pnSignImg.Visible = true;
                this.txtImgPath.Text = "/Upfile/" + fileName;
            }
            this.btnUpFileImg.Enabled = true;
        }

        /// <summary>
        /// Returns from the image path view to the upload button, while txtImgPath keeps its text.
        /// </summary>
        protected void rebtn1_Click(object sender, EventArgs e)
        {
            pnSignImg.Visible = false;
            pnBtnUpLoad.Visible = true;
        }
    }
}
