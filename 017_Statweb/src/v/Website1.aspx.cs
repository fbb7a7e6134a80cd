/*
 * Page for adding or editing a tracked website owned by the current user. A positive wid query
 * value loads that site into the form once. Otherwise the power checkbox list is generated with
 * nothing selected on every request. On save, a hidden id of 0 means add, which needs an open
 * gather server and reloads the current user afterwards. Any other id means edit, which needs
 * IsOperateWebSite and clears that site's cache on success.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.Cache;
using Stat.Security;
namespace Stat.web.v
{
    public class Website1 : System.Web.UI.Page
    {
        protected TextBox txtWebname;
        protected TextBox txtWebUrl;
        protected Literal ltrPowerList;
        protected HiddenField hdfWebid;
        ISecurity security = DataFatory.CreateSecurity();
        IRemoveCache removeCache = CacheFatory.CreateRemoveCache();
        protected void Page_Load(object sender, EventArgs e)
        {
            int wid = Stat.Plugin.Common.Rq_Int("wid");
            if (wid > 0)
            {
                if (!IsPostBack)
                {
                    EditBox(wid);
                }
            }
            else
            {
                ltrPowerList.Text = security.GetWebsitePowerList("");
            }
        }
        void EditBox(int id)
        {
            Stat.Model.WebSites model = Stat.BLL.WebSites.GetWebSiteInfo(id);
            if (model != null)
            {
                txtWebname.Text = model.WebName;
                txtWebUrl.Text = model.WebUrl;
                hdfWebid.Value = model.WebId.ToString();
                ltrPowerList.Text = security.GetWebsitePowerList(model.OpenItem);
            }
        }
        protected void btnSaveWebsite2_Click(object sender, EventArgs e)
        {
            Stat.Model.WebSites model = new Stat.Model.WebSites();
            // An empty hidden field gives "0", which is 0 and takes the add branch. A loaded
            // site's id "15" becomes "015", which is 15.
            model.WebId = int.Parse("0" + hdfWebid.Value);
            model.WebName = Stat.Plugin.Common.SafeRequest(txtWebname.Text.ToString());
            model.WebUrl = txtWebUrl.Text.ToString();
            model.UserId = Convert.ToInt32(security.GetCurrentUserID());
            // The power items and display style come straight from posted form fields, not from
            // server controls.
            model.OpenItem = Stat.Plugin.Common.Rq("website_power");
            model.ShowStype = Stat.Plugin.Common.Rq("ShowStype");
            if (model.WebId > 0)
            {
                if (!security.IsOperateWebSite(model.WebId))
                {
                    Stat.Plugin.Common.Alert("您的操作权限不足！");
                    return;
                }
                if (Stat.BLL.WebSites.Edit(model))
                {
                    removeCache.RemoveWebsiteCache(model.WebId);
                    Stat.Plugin.Common.Alert("修改成功！", "WebsiteList.aspx");
                }
                else
                {
                    Stat.Plugin.Common.Alert("操作失败！");
                }
            }
            else
            {
                // An id of 0 or less from Get_IsOpen_GathServerID means no server is open, and the
                // site is not added.
                model.GatherServerID = Stat.BLL.GatherServer.Get_IsOpen_GathServerID();
                if (model.GatherServerID > 0)
                {
                    if (Stat.BLL.WebSites.Add(model))
                    {
                        Stat.Plugin.Common.Alert("添加成功！");
                        // The user is reloaded before redirecting. Redirect with true ends the
                        // response, so nothing after it runs.
                        security.ReloadCurrentUser();
                        Response.Redirect("WebsiteList.aspx", true);
                    }
                    else
                    {
                        Stat.Plugin.Common.Alert("操作失败！");
                    }
                }
                else
                {
                    Stat.Plugin.Common.Alert("因为没有可开放的统计服务器，无法添加站点！");                
                }
            }
        }
    }
}
