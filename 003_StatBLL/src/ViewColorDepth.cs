/*
 * Screen colour depth report through the shared cached item report. Detail rows are labelled from
 * the fixed depth table, and multi-day rows are not renamed because no name function is given.
 */
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 屏幕色彩统计
    /// </summary>
    public class ViewColorDepth
    {
        private static readonly IViewColorDepth dal = AbstractFactory.GetInstance().CreateViewColorDepth();

        public static List<StatItem> Get(StatInfo model)
        {
            return ItemReport.Get("ColorDepth", model, dal.GetList, dal.GetItem, items => Stat.Items.ColorDepth.Get(), null);
        }
    }
}
