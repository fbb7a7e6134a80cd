/*
 * Business-layer entry point for search-engine statistics. It forwards queries to one data-access
 * object from a factory and caches report lists in the ASP.NET cache under keys built from the
 * query fields. When the summarized source returns no rows, the report is rebuilt from raw engine
 * items. The detail lookup falls back to a second source when the first yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Stat.DALFactory;
using Stat.IDAL;
using Model = Stat.Model;
using Stat.Model;

namespace Stat.BLL
{
    /// <summary>
    /// 搜索引擎分析
    /// </summary>
    public class ViewEngine
    {
        /// <summary>
        /// The static initializer runs once per app domain, so every call shares this data-access
        /// instance.
        /// </summary>
        private static IViewEngine dal = AbstractFactory.GetInstance().CreateViewEngine();


        #region 新方法
        /// <summary>
        /// 获取搜索引擎数据
        /// </summary>
        public static List<ViewItem_Engine> GetItem(StatInfo model)
        {
            return dal.GetItem(model);
        }

        /// <summary>
        /// 报表列表
        /// </summary>
        public static IList<StatItem> GetList(StatInfo model)
        {
            // Queries that differ in site, time range, engine id or keyword get separate cache
            // entries.
            string item = "V_Engine_" + model.WebID + "_" + model.StartTime + "_" + model.EndTime + "_" +model.EngineId+"_"+model.EngineKeyWord;

            // HttpContext.Current is null outside a request, so this method needs a live HTTP
            // context.
            object cached = System.Web.HttpContext.Current.Cache.Get(item);
            if (cached == null)
            {
                List<StatItem>  statItem = dal.GetList(model);
                // A null or empty summary means no multi-day rows exist, so the report is shaped
                // from the raw engine items returned by GetItem.
                if (statItem == null ||statItem.Count < 1)
                {
                    statItem = Stat.BLL.Report.Rp_Engine.SingleDay(GetItem(model));
                }
                else
                {
                    statItem = Stat.BLL.Report.Rp_Engine.MultiDay(statItem);
                }
                // The entry expires 3 seconds after its last read, and its low priority makes it
                // an early pick for eviction under memory pressure.
                System.Web.HttpContext.Current.Cache.Insert(item, statItem, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromSeconds(3), System.Web.Caching.CacheItemPriority.Low, null);
                return statItem;
            }

            // Unboxes the cached value read once above, so a later eviction cannot affect it.
            return (List<StatItem>)cached;
        }

        /// <summary>
        /// 获取入站页
        /// </summary>
        public static List<Model.ViewClick> GetDetail(ref PageInfo pageInfo, SearchInfo searchInfo)
        {
            // The master result is returned if it has at least one row; otherwise the second
            // source gets the same pageInfo, which either call may change through ref.
            List<Model.ViewClick> list = GetDetailFromMaster(ref pageInfo, searchInfo);
            if (list == null || list.Count == 0)
                return GetDetailFromGether(ref pageInfo, searchInfo);
            return list;
        }

        /// <summary>
        /// 报表列表
        /// </summary>
        public static IList<StatItem> GetKeyword(StatInfo model)
        {
            // The different prefix keeps keyword and engine reports apart even for identical
            // queries.
            string item = "V_Keyword_" + model.WebID + "_" + model.StartTime + "_" + model.EndTime + "_" + model.EngineId + "_" + model.EngineKeyWord;

            object cached = System.Web.HttpContext.Current.Cache.Get(item);
            if (cached == null)
            {
                List<StatItem> statItem = dal.GetList(model);
                if (statItem == null ||statItem.Count == 0)
                {
                    statItem = Stat.BLL.Report.Rp_ViewKeyword.SingleDay(GetItem(model));
                }
                else
                {
                    statItem = Stat.BLL.Report.Rp_ViewKeyword.MultiDay(statItem);
                }
                // This entry uses a 10-second sliding window instead of the engine report's 3
                // seconds.
                System.Web.HttpContext.Current.Cache.Insert(item, statItem, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromSeconds(10), System.Web.Caching.CacheItemPriority.Low, null);
                return statItem;
            }

            return (List<StatItem>)cached;
        }
        #endregion

        #region 内部方法

        /// <summary>
        /// pageInfo is passed by ref so any paging values set by the data layer reach the caller.
        /// </summary>
        private static List<Model.ViewClick> GetDetailFromGether(ref PageInfo pageInfo, SearchInfo searchInfo)
        {
            return dal.GetDetailFromGether(ref pageInfo, searchInfo);
        }

        private static List<Model.ViewClick> GetDetailFromMaster(ref PageInfo pageInfo, SearchInfo searchInfo)
        {
            return dal.GetDetailFromMaster(ref pageInfo, searchInfo);
        }


        #endregion
    }
}
