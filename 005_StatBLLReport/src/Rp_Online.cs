/*
 * Summarises online-visitor records over a time range. Row 0 holds total records, distinct IPs and
 * distinct Macs, and each following row covers one minute starting at st, with the same three
 * counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Stat.Model;

namespace Stat.BLL.Report
{
    public class Rp_Online
    {
        public static List<StatItem> Get(List<Online> onLineList, DateTime st, DateTime et)
        {
            List<StatItem> rItemList = new List<StatItem>();
            rItemList.Add(new StatItem());

            if (onLineList != null && onLineList.Count > 0)
            {
                rItemList[0].PvCount = onLineList.Count;
                List<Online> ipList = onLineList.Distinct(new Compare<Online>((x, y) => { if (x == null || y == null) { return false; } return x.IP == y.IP; })).ToList();
                rItemList[0].IpCount = ipList.Count;
                List<Online> uvList = onLineList.Distinct(new Compare<Online>((x, y) => { if (x == null || y == null) { return false; } return x.Mac == y.Mac; })).ToList();
                rItemList[0].UvCount = uvList.Count;

                // Convert.ToInt32 rounds to the nearest minute. If et is not after st, mins is
                // zero or negative, and only the totals row is produced.
                int mins = Convert.ToInt32(et.Subtract(st).TotalMinutes);
                for (int i = 0; i < mins; i++)
                {
                    StatItem rItem = new StatItem();
                    // The name has no zero padding, so 9:05 becomes "9-5".
                    rItem.Name = st.Hour.ToString() + "-" + st.Minute.ToString();
                    // Only the minute within the hour is compared, so records at 9:05 and 10:05
                    // fall into the same bucket.
                    List<Online> vil = onLineList.FindAll(x => (x.vMinute == st.Minute));
                    rItem.PvCount = vil.Count;
                    List<Online> ipl = vil.Distinct(new Compare<Online>((x, y) => { if (x == null || y == null) { return false; } return x.IP == y.IP; })).ToList();
                    rItem.IpCount = ipl.Count;
                    List<Online> uvl = vil.Distinct(new Compare<Online>((x, y) => { if (x == null || y == null) { return false; } return x.Mac == y.Mac; })).ToList();
                    rItem.UvCount = uvl.Count;

                    rItemList.Add(rItem);
                    // st is a local DateTime copy, so advancing it does not change the caller's
                    // value. For example, 9:58 to 10:01 yields rows "9-58", "9-59" and "10-0".
                    st = st.AddMinutes(1);
                }
            }
            return rItemList;
        }

    }
}
