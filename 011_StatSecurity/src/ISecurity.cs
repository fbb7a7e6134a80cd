/*
 * Contract for login, session-based identity queries and page-level permission checks, implemented
 * by Security; the power-list methods return HTML checkbox markup, while the Check methods decide
 * access for a page name or site id.
 */
using Stat.Model;

namespace Stat.Security
{
    public interface ISecurity
    {
        bool Login(Users model);
        bool CheckCode(string name, string value);

        string GetUserWebsiteList();
        bool IsOperateWebSite(int webID);

        bool IsUserLogin();
        bool IsMasterLogin();
        bool IsUser();
        bool IsMaster();
        void ReloadCurrentUser();
        int GetCurrentUserID();
        string GetCurrentUserName();
        void LogOut();

        string GetMasterPowerList(string admin_power);
        string GetWebsitePowerList(string website_power);
        bool CheckMasterPower(string pageName);
        bool CheckReportPower(int webid, string pageName);
        void CheckReportPower(int webid);
    }
}
