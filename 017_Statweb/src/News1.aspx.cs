/*
 * Public article page that reads id from the query, loads the matching news record through the
 * cache layer and writes its fields into literals. A record is shown only when its IsPass equals
 * 1, and an id of 0 or less loads nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.Cache;

namespace Stat.web
{
    public class News1 : System.Web.UI.Page
    {
        protected Literal ltrTitle;
        protected Literal ltrSource;
        protected Literal ltrAdmin;
        protected Literal ltrDateTime;
        protected Literal ltrContent;
        INews news = CacheFatory.CreateNews();
        protected void Page_Load(object sender, EventArgs e)
        {
            int id =Plugin.Common.Rq_Int("id");
            if (id > 0)
            {
                GetInfo(id);
            }
        }
        /// <summary>
        /// A record that exists but is not approved leaves the literals empty with a normal
        /// response. A null or empty result writes a not-found message and ends the response. The
        /// chained assignment sets the browser title and the heading together.
        /// </summary>
        protected void GetInfo(int id)
        {
            IList<Stat.Model.News> list = news.Get(id);
            if (list != null && list.Count > 0)
            {
                if (list[0].IsPass == 1)
                {
                    this.Page.Title = ltrTitle.Text = list[0].title;
                    ltrSource.Text = list[0].Source;
                    ltrAdmin.Text = list[0].Author;
                    ltrDateTime.Text = list[0].AddTime.ToShortDateString();
                    ltrContent.Text = list[0].content;
                }
            }
            else {
                Response.Write("您访问的页面不存在！");
                Response.End();
            }
        }
    }
}
