/*
 * Business rules for the tracked websites. Most members pass straight to one shared data-access
 * object. Four do more: GetGatherServerUrl chains the site record to its gather server, GetViewSum
 * keeps a per-site running count in the ASP.NET cache, Edit hashes the view password before
 * saving, and Delete refuses site id 1.
 */
using System;
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.Plugin;

namespace Stat.BLL
{
	/// <summary>
	/// 网站管理
	/// </summary>
	public class WebSites
	{
        private static readonly IWebSites dal = AbstractFactory.GetInstance().CreateWebSites();

        /// <summary>
        /// 获取当前webid 的采集服务器代码
        /// </summary>
        /// <param name="webid"></param>
        /// <returns></returns>
        public static string GetGatherServerUrl(int webid)
        {
            // Returns null both when the site is not found and when its GatherServerID matches no
            // gather server, so callers cannot tell the two cases apart.
            Stat.Model.WebSites model=dal.Get(webid);
            if (model != null)
            {
                Stat.Model.GatherServer gather = GatherServer.Get(model.GatherServerID);
                if (gather != null)
                {
                    return gather.ServerDomain;
                }
                return null;
            }
            return null;
        }
        /// <summary>
        /// 获取站点
        /// </summary>
        /// <param name="webid">站点ID</param>
        /// <returns>Stat.Model.WebSites</returns>
        public static Stat.Model.WebSites GetWebSiteInfo(int webid)
        {
            return dal.Get(webid);
        }
        /// <summary>
        /// 根据网站查询网站列表
        /// </summary>
        /// <param name="key">关键字</param>
        /// <returns></returns>
        public static IList<Stat.Model.WebSites> GetList(string key)
        {
            return dal.GetList(key);
        }
        /// <summary>
        /// 获取网站访问总数
        /// </summary>
        /// <param name="webid"></param>
        /// <returns></returns>
        public static int GetViewSum(int webid)
        {
            string key = "CacheViewSum_" + webid;
            int ViewSum = 0;
            // On a hit, the cached total is raised by one and stored again, so each call counts
            // one more view without a database read. For example, a stored sum of 500 returns 500
            // on the first call, then 501, 502 and so on.
            if (System.Web.HttpContext.Current.Cache.Get(key) != null)
            {
                ViewSum = Convert.ToInt32(System.Web.HttpContext.Current.Cache.Get(key)) + 1;
                //Add the cache
                System.Web.HttpContext.Current.Cache.Insert(key, ViewSum, null, System.DateTime.Now.AddHours(1), TimeSpan.Zero);
            }
            else
            {
                ViewSum = dal.GetViewSum(webid.ToString());
                // Each Insert sets the absolute expiry to one hour from now. The total is
                // therefore reloaded from the database only after an hour with no calls.
                System.Web.HttpContext.Current.Cache.Insert(key, ViewSum, null, System.DateTime.Now.AddHours(1), TimeSpan.Zero);
            }
            return ViewSum;
        }
        /// <summary>
        /// 日访问量排行,采用PV总数计算
        /// </summary>
        /// <returns>int</returns>
        public static int GetDayRank(int webid)
        {
            return dal.GetDayRank(webid);
        }

        /// <summary>
        /// 获取当前管理员权限的网站列表
        /// </summary>
        /// <returns>IList<Stat.Model.WebSites></returns>
        public static IList<Stat.Model.WebSites> GetWebSitesList()
        {
            return dal.GetWebSitesList();
        }

        /// <summary>
        /// 根据当前登陆者查询权限站点
        /// </summary>
        /// <param name="nPower"></param>
        /// <returns></returns>
        public static IList<Stat.Model.WebSites> GetWebsitesInPower(string nPower)
        {
            return dal.GetWebsitesInPower(nPower);
        }

        /// <summary>
        /// 添加站点
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool Add(Stat.Model.WebSites model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 编辑站点
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool Edit(Stat.Model.WebSites model)
        {
            // A null view password is treated as empty, and an empty one is saved as it is. Any
            // other value is hashed with Common.MD5, so callers must pass plain text; an already
            // hashed value would be hashed again.
            model.ViewPwd = model.ViewPwd == null ? "" : model.ViewPwd;
            if (model.ViewPwd != "")
            {
                model.ViewPwd = Common.MD5(model.ViewPwd);
            }
            return dal.Edit(model);
        }
        /// <summary>
        /// 删除站点
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool Delete(int id)
        {
            // Site id 1 can never be deleted here: the call returns false without reaching the
            // data layer.
            if (id == 1)
            {
                return false;
            }
            else
            {
                return dal.Delete(id);
            }
        }

        public static bool ClearAll(int webid)
        {
            return dal.ClearAll(webid);
        }

        /// <summary>
        /// 网站数量
        /// </summary>
        /// <returns></returns>
        public static int GetWebSum()
        {
            return dal.GetWebSum();
        }

        public static bool UpdateShowStype(Stat.Model.WebSites model)
        {
            return dal.UpdateShowStype(model);
        }
    }
}
