/*
 * Returns the exit-page table straight from the data layer, with no caching or aggregation.
 */
using System.Data;
using Stat.IDAL;
using Stat.Model;

namespace Stat.BLL
{
    /// <summary>
    /// 出口页面统计
    /// </summary>
    public class ViewExit
    {
        private static IViewExit dal = Stat.DALFactory.AbstractFactory.GetInstance().CreateExit();

        public static DataTable Get(StatInfo model)
        {
            return dal.GetItem(model);
        }
    }
}
