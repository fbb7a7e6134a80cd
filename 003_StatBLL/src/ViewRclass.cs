/*
 * Search-engine referrer report through the shared cached item report. Engine numbers are mapped
 * to engine names for multi-day rows, and the engine table labels detail rows.
 */
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 来路分类统计(按搜索引擎)
    /// </summary>
    public class ViewRclass
    {
        private static readonly IViewRclass dal = AbstractFactory.GetInstance().CreateViewRclass();

        public static List<StatItem> Get(StatInfo model)
        {
            return ItemReport.Get("Rclass", model, dal.GetList, dal.GetItem, items => Stat.Items.Engine.Get(), id => Stat.Items.Engine.NumberToEngine(id.ToString()));
        }
    }
}
