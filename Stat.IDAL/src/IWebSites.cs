using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 网站管理接口
    /// </summary>
    public interface IWebSites
    {
        /// <summary>
        /// 按采集服务器获取网站
        /// </summary>
        IList<Stat.Model.WebSites> GetListByGatherId(string gatherId);
        /// <summary>
        /// 获取网站
        /// </summary>
        Stat.Model.WebSites Get(int webid);
        /// <summary>
        /// 清空网站统计数据
        /// </summary>
        bool ClearAll(int webid);
        /// <summary>
        /// 按权限获取网站
        /// </summary>
        IList<Stat.Model.WebSites> GetWebsitesInPower(string nPower);
        /// <summary>
        /// 添加网站
        /// </summary>
        bool Add(Stat.Model.WebSites model);
        /// <summary>
        /// 修改网站
        /// </summary>
        bool Edit(Stat.Model.WebSites model);
        /// <summary>
        /// 删除网站
        /// </summary>
        bool Delete(int webid);
        /// <summary>
        /// 按关键字获取网站
        /// </summary>
        IList<Stat.Model.WebSites> GetList(string key);
        /// <summary>
        /// 获取全部网站
        /// </summary>
        IList<Stat.Model.WebSites> GetWebSitesList();
        /// <summary>
        /// 修改显示样式
        /// </summary>
        bool UpdateShowStype(Stat.Model.WebSites model);
        /// <summary>
        /// 网站总数
        /// </summary>
        int GetWebSum();
        /// <summary>
        /// 网站日排名
        /// </summary>
        int GetDayRank(int webid);
        /// <summary>
        /// 网站访问总数
        /// </summary>
        int GetViewSum(string webid);
    }
}
