/*
 * Adds or edits one URL rule in a site's structure. A ruleid in the query string loads that rule
 * into the form on first display; otherwise the wid value becomes the site id in a hidden field.
 * On save, both hidden ids are checked again against the stored rule and the current user's
 * rights. The record is then inserted or updated, the site cache is cleared locally and on the
 * site's gather server, and the browser is sent to the structure list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Plugin;
using Stat.BLL;
using Stat.Model;
using Stat.Security;
using Stat.Cache;

namespace Stat.web.v
{
    public partial class WebsiteRole : System.Web.UI.Page
    {
        ISecurity security = DataFatory.CreateSecurity();
        IRemoveCache removeCache = CacheFatory.CreateRemoveCache();
        protected void Page_Load(object sender, EventArgs e)
        {
            //编辑
            int ruleid = Common.Rq_Int("ruleid");
            if (ruleid > 0)
            {
                // Only the first request loads the rule, so on postback the form keeps the values
                // the user typed.
                if (!IsPostBack) EditBox(ruleid);
            }
            else
            {
                hdfWebid.Value = Common.Rq_Int("wid").ToString();
            }

        }

        #region //编辑
        private void EditBox(int id)
        {
            IList<Stat.Model.WebsiteStructure> _wbs = Stat.BLL.WebsiteStructure.GetList(id);
            if (_wbs.Count > 0)
            {
                // A rule belonging to a site the current user may not operate is refused;
                // Response.End ends the request, so the fields below are not filled.
                if (!security.IsOperateWebSite(_wbs[0].Webid))
                {
                    Response.Write("请不要手动修改URL参数！");
                    Response.End();
                }
                txtRuleName.Text = _wbs[0].Name;
                txtRuleContent.Text = _wbs[0].Rule;
                txtSort.Text = _wbs[0].Sort.ToString();
                hdfRuleId.Value = _wbs[0].id.ToString();
                hdfWebid.Value = _wbs[0].Webid.ToString();
                // Setting SelectedIndex to -1 clears the current selection before the stored value
                // is selected. FindByValue returns null if the stored IsUse or Type is not one of
                // the list's values, and the assignment then throws.
                rBtnIsUse.SelectedIndex = -1;
                rBtnIsUse.Items.FindByValue(_wbs[0].IsUse.ToString()).Selected = true;
                rBtnType.SelectedIndex = -1;
                rBtnType.Items.FindByValue(_wbs[0].Type.ToString()).Selected = true;
            }
            else
            {
                Response.Write("请不要手动修改URL参数！");
                Response.End();
            }
        }
        #endregion

        #region
        protected void btnSaveRule_Click(object sender, EventArgs e)
        {
            Stat.Model.WebsiteStructure info = new Stat.Model.WebsiteStructure();
            // Hidden fields are posted back by the browser, and the "0" prefix turns an empty
            // value into 0, so a blank rule id means a new rule.
            info.id = int.Parse("0" + hdfRuleId.Value);
            info.Webid = int.Parse("0" + hdfWebid.Value);
            if (info.id > 0)
            {
                IList<Stat.Model.WebsiteStructure> _wbs = Stat.BLL.WebsiteStructure.GetList(info.id);
                // For an existing rule, the posted site id must equal the stored one, so changing
                // the hidden field cannot attach the rule to another site.
                if (_wbs.Count == 0 || _wbs[0].Webid != info.Webid)
                {
                    Response.Write("请不要手动修改URL参数！");
                    Response.End();
                    return;
                }
            }
            // The rights check also covers new rules, where only the posted site id is known.
            if (!security.IsOperateWebSite(info.Webid))
            {
                Response.Write("请不要手动修改URL参数！");
                Response.End();
                return;
            }
            info.Name = txtRuleName.Text.Trim();
            info.Rule = txtRuleContent.Text.Trim();
            // An empty sort box becomes 0; any other non-numeric text makes Convert.ToInt32 throw
            // FormatException.
            info.Sort = Convert.ToInt32(txtSort.Text.Trim() == "" ? "0" : txtSort.Text.Trim());
            info.AddUserId = security.GetCurrentUserID();
            // Only the value "1" maps to 1 for Type and IsUse; anything else, including no
            // selection, stores 0.
            info.Type = rBtnType.SelectedValue == "1" ? 1 : 0;
            info.IsUse = rBtnIsUse.SelectedValue == "1" ? 1 : 0;
            if (info.id > 0)
            {
                info.Data_Action = "Update";
            }
            else
            {
                info.Data_Action = "Insert";
            }
            // A positive result from the combined insert/update call counts as success.
            if (Stat.BLL.WebsiteStructure.WebsiteStructureInsertUpdateDelete(info) > 0)
            {

                removeCache.RemoveWebsiteCache(info.Webid);
                string url_Clear;
                url_Clear = "http://" + Stat.BLL.WebSites.GetGatherServerUrl(info.Webid) + "/API/Clearsitecache.ashx?webid=" + info.Webid;
                //清除服务器数据
                new System.Net.WebClient().DownloadString(url_Clear);
                Common.Alert("操作成功！", "WebsiteStructure.aspx?wid=" + info.Webid);
            }
            else
            {
                Common.Alert("操作失败！");
            }
        }
        #endregion
    }
}
