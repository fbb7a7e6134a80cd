/*
 * Shows how many websites, IPs or keywords were active on one day. The type comes from
 * Common.Rq("k") in lower case and the day from Common.Rq_DateTime("t"). On a first request
 * GetAtive appends an HTML block to ltrMsg holding the date and the count from the matching
 * Systems.Totali_Active_* call, and the dropdown is set to the same type. The search button
 * redirects to ShowActive.aspx with the chosen type and typed date.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Stat.Plugin;
using Stat.BLL;
using Stat.Model;
namespace Stat.web.Manager
{
    public partial class ShowActive2 : System.Web.UI.Page
    {
        /// <summary>
        /// Both fields are set in Page_Load on every request before GetAtive reads them.
        /// </summary>
        string keyword = "";
        DateTime dt = new DateTime();
        protected void Page_Load(object sender, EventArgs e)
        {
            keyword = Common.Rq("k").ToLower();
            dt = Common.Rq_DateTime("t");
            if (!IsPostBack)
            {
                txtDateTime.Text = dt.ToShortDateString();
                GetAtive(keyword);
                // Clears the default selection first, so the matching item is the only one
                // selected. If the keyword matches no item, this code selects nothing.
                dpdType.SelectedIndex = -1;
                if (dpdType.Items.FindByValue(keyword) != null)
                {
                    dpdType.Items.FindByValue(keyword).Selected = true;
                }
            }
        }

        /// <summary>
        /// Compares against exactly "website", "ip" and "keyword". Any other value, an empty one
        /// included, appends nothing to ltrMsg.
        /// </summary>
        private void GetAtive(string keyword)
        {
            if (keyword == "website")
            {
                ltrMsg.Text += "<hr style=\" width:98%; text-align:center;\" /><br>";
                ltrMsg.Text += "【时间】：";
                ltrMsg.Text += dt.ToShortDateString() + "<br><br>";
                ltrMsg.Text += "【站点】 活跃总数：";
                ltrMsg.Text += Systems.Totali_Active_Website(dt) + "<br><br>";
                ltrMsg.Text += "【日作业】，【小时作业】，【Alexa 作业】，【JavaApplets 作业】，【.Net Framework 】参考此项<br>";
            }
            else if (keyword == "ip")
            {
                ltrMsg.Text += "<hr style=\" width:98%; text-align:center;\" /><br>";
                ltrMsg.Text += "【时间】：";
                ltrMsg.Text += dt.ToShortDateString() + "<br><br>";
                ltrMsg.Text += "【I P】 活跃总数：";
                ltrMsg.Text += Systems.Totali_Active_IP(dt) + "<br><br>";
                ltrMsg.Text += "【IP作业】参考此项<br>";
            }
            else if (keyword == "keyword")
            {
                ltrMsg.Text += "<hr style=\" width:98%; text-align:center;\" /><br>";
                ltrMsg.Text += "【时间】：";
                ltrMsg.Text += dt.ToShortDateString() + "<br><br>";
                ltrMsg.Text += "【关键字】 活跃总数：";
                ltrMsg.Text += Systems.Totali_Active_Keyword(dt) + "<br><br>";
                ltrMsg.Text += "【搜索引擎作业】参考此项<br>";
            }

        }

        protected void btnSearce_Click(object sender, EventArgs e)
        {
            // The query is built from the dropdown value and the trimmed date text, giving the
            // form k=ip&t=<date text>.
            string url = "ShowActive.aspx?k=" + dpdType.SelectedValue + "&t=" + txtDateTime.Text.Trim();
            Response.Redirect(url);
        }
    }
}
