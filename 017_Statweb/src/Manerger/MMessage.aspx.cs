/*
 * Lets an administrator review and edit messages. A normal request binds a paged grid of messages.
 * A request with query ac=Add shows only an empty edit form. The grid's edit row action loads one
 * message into that same form, and its delete row action removes a message. Saving inserts or
 * updates depending on the id kept in the hidden field. Every save or delete ends by clearing the
 * message cache, whether or not the write succeeded.
 */
using System;
using System.Collections.Generic;

using Stat.web.Control;

namespace Stat.web.Manerger
{
    /// <summary>
    /// 留言审核
    /// </summary>
    public class MMessage : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Panel pnWebList;
        protected System.Web.UI.WebControls.GridView gvWebList;
        protected System.Web.UI.WebControls.Literal ltrPageIndex;
        protected System.Web.UI.WebControls.Panel pnEditWeb;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.TextBox txtAuthor;
        protected System.Web.UI.WebControls.TextBox contentMsg;
        protected System.Web.UI.WebControls.TextBox txtSource;
        protected System.Web.UI.WebControls.RadioButtonList rBtnIsPass;
        protected System.Web.UI.WebControls.Button btnEditSave;
        protected System.Web.UI.WebControls.HiddenField hdfId;

        /// <summary>
        /// An empty model passed to the list query as its filter; nothing on this page sets its
        /// fields.
        /// </summary>
        Stat.Model.Message messageModel = new Stat.Model.Message();

        /// <summary>
        /// Passed by ref to the list query. GetList then reads RecordCount back from it to build
        /// the pager.
        /// </summary>
        Stat.Model.PageInfo pageModel = new Stat.Model.PageInfo();
        Stat.Cache.IRemoveCache removeCache = Stat.Cache.CacheFatory.CreateRemoveCache();

        protected void Page_Load(object sender, EventArgs e)
        {
            // In add mode the form is reset only on the first request. On the save postback the
            // typed values survive and btnEditSave_Click runs. The early return keeps the grid
            // from being bound in add mode.
            if (Stat.Plugin.Common.Rq("ac")== "Add" )
            {
                if(!IsPostBack)
                {
                    editBox(0);
                }
                return;
            }
            // The grid is rebound on every other load, postbacks included, so the row handlers
            // read DataKeys from freshly bound data.
            GetList();

        }

        /// <summary>
        /// Shows the form instead of the list. An id of 0 leaves the fields blank and stores 0 in
        /// hdfId, which later makes the save insert a new record.
        /// </summary>
        private void editBox(int id)
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;

            hdfId.Value = id.ToString();

            if (id > 0)
            {
                System.Collections.Generic.IList<Stat.Model.Message> msgList = Stat.BLL.Message.Get(id);
                // If no message has the id, the fields are left as they were while hdfId still
                // holds the id.
                if (msgList.Count > 0)
                {
                    txtTitle.Text = msgList[0].title;
                    txtAuthor.Text = msgList[0].Author;
                    txtSource.Text = msgList[0].Source;
                    contentMsg.Text = msgList[0].content;
                    rBtnIsPass.Items.FindByValue(msgList[0].IsPass.ToString()).Selected = true;
                }

            }
        }

        private void GetList()
        {
            pageModel.PageIndex = Stat.Plugin.Common.Rq_Int("page");
            // Any index below 1 becomes 1; for example 0 or -3 both give page 1.
            pageModel.PageIndex = pageModel.PageIndex < 1 ? 1 : pageModel.PageIndex;
                        
            gvWebList.DataSource = Stat.BLL.Message.Get(messageModel, ref pageModel);
            // The grid's id key is what RowDeleting and RowEditing read back to find the message.
            gvWebList.DataKeyNames = new string[] { "id" };
            gvWebList.DataBind();

            ltrPageIndex.Text = JPageIndex.GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize, "", 1, 0, 1, 8);
        }

        protected void btnEditSave_Click(object sender, EventArgs e)
        {
            Stat.Model.Message msgModel = new Stat.Model.Message();
            // The "0" prefix turns an empty hidden value into 0 instead of a conversion failure:
            // "" becomes "0", which is 0, and "12" becomes "012", which is 12.
            msgModel.ID = Convert.ToInt32("0" + hdfId.Value);
            msgModel.title = Stat.Plugin.Common.SafeRequest(txtTitle.Text);
            msgModel.Source = Stat.Plugin.Common.SafeRequest(txtSource.Text);
            // Author is only trimmed, and content is stored as typed, unlike title and source,
            // which go through SafeRequest.
            msgModel.Author = txtAuthor.Text.Trim();
            msgModel.content = contentMsg.Text;
            msgModel.IsPass =Convert.ToInt32(rBtnIsPass.SelectedValue);
            // Every save through this form sets the recommend flag back to 0.
            msgModel.IsTop = 0;

            // A positive id means an existing record, so it is updated; 0 means the form was
            // opened for adding.
            if (msgModel.ID> 0)
            {
                if (Stat.BLL.Message.Update(msgModel))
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
                if (Stat.BLL.Message.Insert(msgModel))
                {
                    Stat.Plugin.Common.Alert("添加成功！","?");
                }
                else
                {
                    Stat.Plugin.Common.Alert("添加失败！");
                }
            }

            // Runs after both branches, success or failure.
            removeCache.RemoveMessageCache();
        }

        protected void gvWebList_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            //添加动态效果
            if (e.Row.RowIndex >= 0)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
            }
        }

        protected void gvWebList_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e)
        {
            //删除一行
            int keyID = int.Parse(gvWebList.DataKeys[e.RowIndex][0].ToString());
            if (Stat.BLL.Message.Delete(keyID))
            {
                Stat.Plugin.Common.Alert("删除成功！", "?");
            }
            else
            {
                Stat.Plugin.Common.Alert("操作失败！");
            }
            removeCache.RemoveMessageCache();
        }

        protected void gvWebList_RowEditing(object sender, System.Web.UI.WebControls.GridViewEditEventArgs e)
        {
            pnWebList.Visible = false;
            pnEditWeb.Visible = true;
            //编辑
           int keyID = int.Parse(gvWebList.DataKeys[e.NewEditIndex][0].ToString());
           editBox(keyID);

        }

        /// <summary>
        /// Turns the pass flag into display text: "0" becomes red unreviewed text, and any other
        /// value reads as reviewed.
        /// </summary>
        protected string IsPass(object o)
        {
            if (o.ToString() == "0")
            {
                return "<span style=\"color:#FF0000\">未审核</span>";
            }
            return "已审核";
        }

        /// <summary>
        /// Turns the top flag into display text: "0" shows "-", and any other value shows the
        /// recommended label.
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
