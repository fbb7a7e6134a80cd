/*
 * Browser report built through the shared cached item report. Detail rows are labelled from the
 * fixed browser table, and multi-day rows are not renamed because no name function is given.
 */
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 浏览器统计
    /// </summary>
    public class ViewBrowser
    {
        private static readonly IViewBrowser dal = AbstractFactory.GetInstance().CreateViewBrowser();

        public static List<StatItem> Get(StatInfo model)
        {
            return ItemReport.Get("Browser", model, dal.GetList, dal.GetItem, items => Stat.Items.Browser.Get(), null);
        }
    }
}
