/*
 * Exposes hourly view and click lists and a total count for a StatInfo query. Each call passes the
 * model unchanged to one data-layer object that is obtained once from the factory.
 */
using System.Collections.Generic;

using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 浏览点击对象
    /// </summary>
    public class ViewClick
    {
        private static readonly IViewClick dal = AbstractFactory.GetInstance().CreateViewOnClick();

        public static List<ViewItem_Int> GetListByGeqHour(StatInfo model)
        {
            return dal.GetListByGeqHour(model);
        }

        public static int GetTotal(StatInfo model)
        {
            return dal.GetTotal(model);
        }
    }
}
