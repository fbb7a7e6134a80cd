/*
 * Public message board. With "ac=add", in any case, it inserts a message built from the title,
 * uName and Content request values read through Common.Rq, then alerts the result. Otherwise it
 * lists messages with IsPass set to 1, five per page, with a pager.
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
using Stat.Html;
using Stat.Model;
using Stat.Plugin;

namespace Stat.web {
    public class Message1 : System.Web.UI.Page {
        protected Literal ltrList;
        protected Literal LtrIndex;

        private Stat.Model.Message messageModel = new Stat.Model.Message();
        private PageInfo pageModel = new PageInfo(5);
        protected void Page_Load(object sender, EventArgs e) {

            if (Common.Rq("ac").ToLower() == "add") {
                this.AddMsg();
            } else {
                pageModel.PageIndex = Common.Rq_Int("page");
                // A missing or zero page number becomes page 1.
                pageModel.PageIndex = pageModel.PageIndex < 1 ? 1 : pageModel.PageIndex;
                messageModel.IsPass = 1;
                GetList();
            }
        }

        private void AddMsg() {
            Stat.Model.Message m = new Stat.Model.Message();
            m.title = Common.Rq("title");
            m.Author = Common.Rq("uName");
            m.content = Common.Rq("Content");
            if (Stat.BLL.Message.Insert(m))
                Common.Alert("提交成功！等待管理员处理。", "?");
            else
                Common.Alert("提交失败！");
        }
        private void GetList() {
            IList<Stat.Model.Message> li = Stat.BLL.Message.Get(messageModel, ref pageModel);
            // Rendering the list is handed to the HTML layer together with the filled page info.
            ltrList.Text = Stat.Html.Message.Get(li, pageModel);

            LtrIndex.Text = JPageIndex.GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize
                    , "", 1, 0, 1, 7);
        }
    }
}
