/*
 * Passes site-structure rule operations straight to one data-layer object created by the factory:
 * a combined save call, paged and ID-based listing, and per-site rule lookups. Nothing is checked
 * or cached here, so results and exceptions come from that object unchanged.
 */
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;

namespace Stat.BLL
{
    public class WebsiteStructure
    {
        /// <summary>
        /// Created once on first use of the type and shared by all calls.
        /// </summary>
        static readonly Stat.IDAL.IWebsiteStructure dal = Stat.DALFactory.AbstractFactory.GetInstance().CreateWebsiteStructure();

        public static int WebsiteStructureInsertUpdateDelete(Stat.Model.WebsiteStructure model)
        {
            return dal.WebsiteStructureInsertUpdateDelete(model);
        }

        /// <summary>
        /// pageInfo is passed by reference, so any paging values the data layer writes into it
        /// reach the caller.
        /// </summary>
        public static IList<Stat.Model.WebsiteStructure> GetList(ref PageInfo pageInfo, Stat.Model.WebsiteStructure structure)
        {
            return dal.GetList(ref pageInfo,structure);
        }

        public static IList<Stat.Model.WebsiteStructure> GetList(int id)
        {
            return dal.GetList(id);
        }

        /// <summary>
        /// 根据站点获取规则设置
        /// </summary>
        /// <param name="webID">站点ID</param>
        /// <returns>规则集</returns>
        public static IList<StatStructure> GetRule(int webID)
        {
            return dal.GetRule(webID);
        }

        /// <summary>
        /// 根据站点获取规则列表
        /// </summary>
        /// <param name="webID">站点ID</param>
        /// <returns>规则列表</returns>
        public static IList<Stat.Model.WebsiteStructure> GetRuleList(int webID)
        {
            return dal.GetRuleList(webID);
        }
    }
}
