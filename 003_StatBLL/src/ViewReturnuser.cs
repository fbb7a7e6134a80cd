using System;
using System.Collections.Generic;
using System.Linq;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 访客回头率统计(按访问次数)
    /// </summary>
    public class ViewReturnuser
    {
        private static readonly IViewReturnuser dal = AbstractFactory.GetInstance().CreateViewReturnuser();

        internal static System.Collections.Generic.List<Stat.Model.ViewItem_Int> GetItem(StatInfo model)
        {
            return dal.GetItem(model);
        }

        public static List<StatItem> Get(StatInfo model)
        {
            //添加Cache
            string key = "V_Returnuser_" + model.WebID + "_" + model.StartTime + "_" + model.EndTime;
            if (System.Web.HttpContext.Current.Cache.Get(key) == null)
            {
                List<StatItem> list;
                list = dal.GetList(model);
                if (list == null || list.Count < 1)
                {
                    List<ViewItem_Int> items = GetItem(model);
                    //访问次数没有名称表,以次数为名称
                    List<int> ids = items.Select(x => x.ItemID).Distinct().ToList();
                    string[,] itemArr = new string[ids.Count, 2];
                    for (int i = 0; i < ids.Count; i++)
                    {
                        itemArr[i, 0] = itemArr[i, 1] = ids[i].ToString();
                    }
                    list = BLL.Report.Rp_Int.SingleDay(items, itemArr);
                }
                else
                {
                    list = BLL.Report.Rp_Int.MultiDay(list);
                    for (int i = 1; i < list.Count; i++)
                    {
                        list[i].Name = list[i].ID.ToString();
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
    }
}
