/*
 * .NET CLR version report through the shared cached item report. Detail rows are labelled from the
 * fixed version table, and multi-day rows are not renamed because no name function is given.
 */
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// .NET Framework版本统计
    /// </summary>
    public class ViewClrVersion
    {
        private static readonly IViewClrVersion dal = AbstractFactory.GetInstance().CreateViewClrVersion();

        public static List<StatItem> Get(StatInfo model)
        {
            return ItemReport.Get("ClrVersion", model, dal.GetList, dal.GetItem, items => Stat.Items.NetClrVersion.Get(), null);
        }
    }
}
