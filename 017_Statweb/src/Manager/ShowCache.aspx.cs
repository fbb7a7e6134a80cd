/*
 * Dumps cache contents into one literal as HTML on the first request, filtered by the lower-cased
 * query value "k". When that value is exactly "app", every application-state entry is listed
 * first. Then every data-cache entry whose key contains the value, ignoring case, is appended,
 * except the key "strConnecion". Both lists share one running number.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Cache;
using Stat.Items;
using Stat.Security;

namespace Stat.web.Manager {
    public class ShowCache : System.Web.UI.Page {
        protected Literal ltrMsg;

        private IRemoveCache myCache = CacheFatory.CreateRemoveCache();
        private static ISecurity security = DataFatory.CreateSecurity();
        private string keyword = "";

        protected void Page_Load(object sender, EventArgs e) {
            keyword = Stat.Plugin.Common.Rq("k").ToLower();
            if (!IsPostBack) {
                this.GetCache(keyword);
            }
        }

        private void GetCache(string keyword) {
            // 应用程序缓存
            string[] aryAppKey = Application.AllKeys;
            // 数据缓存
            System.Collections.IDictionaryEnumerator dicEnum = myCache.GetAllCache();

            // One counter numbers both lists, so with three application entries the first cache
            // entry shown is numbered 3.
            int dcCount = 0;
            if (keyword.ToLower() == "app") {
                // 输出
                foreach (string strKey in aryAppKey) {
                    // 输出数据存储
                    ltrMsg.Text += "<hr style=\" width:98%; text-align:center;\" /><br>";
                    ltrMsg.Text += "Application编号：" + dcCount++ + "<br>";
                    ltrMsg.Text += "Application键名：" + strKey + "<br>";
                    ltrMsg.Text += "Application键值：" + Application[strKey] + "<br>";

                }
            }

            // An empty keyword matches every key, because IndexOf("") returns 0; "app" also keeps
            // only cache keys that contain "app".
            while (dicEnum.MoveNext()) {
                // 不允许输出MyWeb连接数据
                if (dicEnum.Key.ToString() != "strConnecion" &&
                    dicEnum.Key.ToString().ToLower().IndexOf(keyword) >= 0) {
                    // 输出数据存储
                    ltrMsg.Text += "<hr style=\" width:98%; text-align:center;\" /><br>";
                    ltrMsg.Text += "Cache编号：" + dcCount++ + "<br>";
                    ltrMsg.Text += "Cache键名：" + dicEnum.Key.ToString() + "<br>";
                    ltrMsg.Text += "Cache键值：" + dicEnum.Value.ToString() + "<br>";
                }
            }
        }
    }
}
