/*
 * Shows one notice chosen by the "id" query value, looked up through the notify cache. Only the
 * first returned record is used. Its title, source, author, date and content fill the literals
 * only when the record is marked as passed. An empty or null result writes a not-found message and
 * ends the response, while a record that is not passed leaves the literals blank.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Web.Management;


namespace Stat.web
{
    /// <summary>
    /// 公告显示
    /// </summary>
    public class Notice : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Literal ltrTitle;
        protected System.Web.UI.WebControls.Literal ltrSource;
        protected System.Web.UI.WebControls.Literal ltrAdmin;
        protected System.Web.UI.WebControls.Literal ltrDateTime;
        protected System.Web.UI.WebControls.Literal ltrContent;

        Stat.Cache.INotify notify = Stat.Cache.CacheFatory.CreateNotify();

        protected void Page_Load(object sender, EventArgs e)
        {
            int id = Stat.Plugin.Common.Rq_Int("id");
            // An id of zero or less skips the lookup entirely, so the page renders with empty
            // fields rather than the not-found message.
            if (id >0)
            {
                GetInfo(id);
            }
        }

        protected void GetInfo(int id)
        {
            System.Collections.Generic.IList<Stat.Model.Notify> notifyList = notify.Get(id);
            if (notifyList != null && notifyList.Count > 0)
            {
                if (notifyList[0].IsPass == (int)check.Pass)
                {
                    // The notice title is also used as the browser page title.
                    this.Page.Title = ltrTitle.Text = notifyList[0].title;
                    ltrSource.Text = notifyList[0].Source;
                    ltrAdmin.Text = notifyList[0].Author;
                    ltrDateTime.Text = notifyList[0].AddTime.ToShortDateString();
                    ltrContent.Text = notifyList[0].content;
                }
            }else
            {
                Response.Write("您访问的页面不存在！");
                Response.End();
            }
        }
    }
}
