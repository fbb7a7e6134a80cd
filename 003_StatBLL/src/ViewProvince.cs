/*
 * Area report through the shared cached item report, with area numbers turned into names for
 * multi-day rows. GetChina then regroups such a result into one row per entry of a fixed province
 * table for map display.
 */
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

        public static List<StatItem> Get(StatInfo model)
        {
            return ItemReport.Get("Province", model, dal.GetList, dal.GetItem, items => Stat.Items.Area.Get(), id => Stat.Items.Area.NumberToName(id.ToString()));
        }

        /// <summary>
        /// 中国各省份的访问量(地图用):每个省份一项,AreaNo为地图编号,按PV降序
        /// </summary>
        /// <param name="list">Get的结果,第0行为总计</param>
        public static List<StatItem> GetChina(List<StatItem> list)
        {
            string[,] province = Stat.Items.Province.Get();
            List<StatItem> china = new List<StatItem>();
            // Produces one output row per province table entry, even with no visits, so the map
            // gets a value for every province.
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
            // Sorted by page views, highest first. With a null list every count stays zero.
            china.Sort((x, y) => y.PvCount.CompareTo(x.PvCount));
            return china;
        }
    }
}
