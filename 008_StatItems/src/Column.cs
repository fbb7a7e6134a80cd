/*
 * Sets each StatItem's Name from the WebsiteStructure whose id equals the item's ID, shortening
 * long names.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Items
{
    public class Column
    {
        /// <summary>
        /// 栏目名称
        /// </summary>
        /// <param name="list"></param>
        /// <param name="role"></param>
        /// <returns></returns>
        public static List<StatItem> Get(List<StatItem> list,IList<WebsiteStructure> role)
        {
            if (list != null && list.Count> 0)
            {
                foreach (StatItem item in list)
                {
                    foreach (WebsiteStructure column in role)
                    {
                        if (column.id == item.ID)
                        {
                            // A name longer than 8 characters becomes its first 7 plus "..": a
                            // 10-character name shows as 9 characters, while an 8-character name
                            // is kept whole.
                            item.Name = column.Name.Length > 8 ? column.Name.Substring(0, 7) + ".." : column.Name;

                            break;
                        }
                    }
                    // An unmatched item keeps any Name it already had; only a null Name becomes
                    // 其他.
                    item.Name = item.Name ?? "其他";
                }
            }
            return list;
        }

    }
}
