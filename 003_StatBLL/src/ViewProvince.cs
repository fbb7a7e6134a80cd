using System;
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 国家/省份统计
    /// </summary>
    public class ViewProvince
    {
        private static readonly IViewProvince dal = AbstractFactory.GetInstance().CreateProvince();

        internal static System.Collections.Generic.List<Stat.Model.ViewItem_Int> GetItem(StatInfo model)
        {
            return dal.GetItem(model);
        }

        public static List<StatItem> Get(StatInfo model)
        {
            //添加Cache
            string key = "V_Province_" + model.WebID + "_" + model.StartTime + "_" + model.EndTime;
            if (System.Web.HttpContext.Current.Cache.Get(key) == null)
            {
                List<StatItem> list;
                list = dal.GetList(model);
                if (list == null || list.Count < 1)
                {
                    list = BLL.Report.Rp_Int.SingleDay(GetItem(model), Stat.Items.Area.Get());
                }
                else
                {
                    list = BLL.Report.Rp_Int.MultiDay(list);
                    //第0行为总计
                    for (int i = 1; i < list.Count; i++)
                    {
                        list[i].Name = Stat.Items.Area.NumberToName(list[i].ID.ToString());
                    }
                }
                System.Web.HttpContext.Current.Cache.Insert(key, list, null, System.DateTime.MaxValue, TimeSpan.FromSeconds(3), System.Web.Caching.CacheItemPriority.Low, null);
                return list;
            }
            else
            {
                return (System.Collections.Generic.List<Stat.Model.StatItem>)System.Web.HttpContext.Current.Cache.Get(key);
            }
        }

        /// <summary>
        /// 中国各省份的访问量(地图用):每个省份一项,AreaNo为地图编号,按PV降序
        /// </summary>
        /// <param name="list">Get的结果,第0行为总计</param>
        public static List<StatItem> GetChina(List<StatItem> list)
        {
            string[,] province = Stat.Items.Province.Get();
            List<StatItem> china = new List<StatItem>();
            for (int i = 0; i < province.GetLength(0); i++)
            {
                StatItem item = new StatItem();
                item.AreaNo = province[i, 0];
                item.Name = province[i, 1];
                if (list != null)
                {
                    //省份名称有的不带"省"字(如"甘肃"),按开头匹配
                    for (int j = 1; j < list.Count; j++)
                    {
                        if (list[j].Name != null && list[j].Name.StartsWith(item.Name))
                        {
                            item.PvCount += list[j].PvCount;
                            item.IpCount += list[j].IpCount;
                            item.UvCount += list[j].UvCount;
                        }
                    }
                }
                china.Add(item);
            }
            china.Sort((x, y) => y.PvCount.CompareTo(x.PvCount));
            return china;
        }
    }
}
