/*
 * Returns the JavaApplet statistic items by handing ItemReport.Get this class's data-layer readers
 * and the fixed item list from Stat.Items.JavaApplet.
 */
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// Java支持统计
    /// </summary>
    public class ViewJavaApplet
    {
        private static readonly IViewJavaApplet dal = AbstractFactory.GetInstance().CreateViewJavaApplet();

        public static List<StatItem> Get(StatInfo model)
        {
            // The lambda ignores its argument and always supplies the same JavaApplet item list.
            return ItemReport.Get("JavaApplet", model, dal.GetList, dal.GetItem, items => Stat.Items.JavaApplet.Get(), null);
        }
    }
}
