using System;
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

        internal static System.Collections.Generic.List<Stat.Model.ViewItem_Int> GetItem(StatInfo model)
        {
            return dal.GetItem(model);
        }

        public static List<StatItem> Get(StatInfo model)
        {
            //添加Cache
            string key = "V_ColorDepth_" + model.WebID + "_" + model.StartTime + "_" + model.EndTime;
            if (System.Web.HttpContext.Current.Cache.Get(key) == null)
            {
                List<StatItem> list;
                list = dal.GetList(model);
                if (list == null || list.Count < 1)
                {
                    list = BLL.Report.Rp_Int.SingleDay(GetItem(model), Stat.Items.ColorDepth.Get());
                }
                else
                {
                    list = BLL.Report.Rp_Int.MultiDay(list);
                }
                System.Web.HttpContext.Current.Cache.Insert(key, list, null, System.DateTime.MaxValue, TimeSpan.FromSeconds(3), System.Web.Caching.CacheItemPriority.Low, null);
                return list;
            }
            else
            {
                return (System.Collections.Generic.List<Stat.Model.StatItem>)System.Web.HttpContext.Current.Cache.Get(key);
            }
        }
    }
}
