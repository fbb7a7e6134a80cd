/*
 * Online-visitor queries through a data-access object created once from the factory. Get converts
 * page-view, IP and visitor counts into per-minute rows with a totals row, using the request's
 * start and end times. The other methods pass straight through to the data layer.
 */
using System.Collections.Generic;
using System.Data;
using Stat.IDAL;
using Stat.Model;

namespace Stat.BLL
{
    /// <summary>
    /// 当前在线
    /// </summary>
    public class ViewOnLine
    {
        private static IViewOnLine dal = Stat.DALFactory.AbstractFactory.GetInstance().CreateOnLine();

        /// <summary>
        /// 在线的PV、IP、UV:第0行为总计,其后每分钟一行
        /// </summary>
        public static List<StatItem> Get(StatInfo model)
        {
            return Report.Rp_Online.Get(dal.GetPvIpUv(model), model.StartTime, model.EndTime);
        }

        /// <summary>
        /// 在线访客列表
        /// </summary>
        public static IList<Online> GetOnLineList(StatInfo model, ref PageInfo pageInfo)
        {
            // pageInfo is passed by ref so the data layer can write paging results back.
            return dal.GetOnLineList(model, ref pageInfo);
        }

        /// <summary>
        /// 在线访客的来路
        /// </summary>
        public static List<Stat.Model.ViewClick> GetReferer(StatInfo model)
        {
            return dal.GetReferer(model);
        }

        /// <summary>
        /// 在线访客的停留页面
        /// </summary>
        public static DataTable GetStayPage(StatInfo model)
        {
            return dal.GetStayPage(model);
        }
    }
}
