/*
 * Turns raw visit records into StatItem summaries, where each record counts as one page view.
 * StatData_DayOrHour fetches a day's or an hour's records through the data-access factory and
 * reduces them to a single StatItem. GetInt, GetString and EngineToList take records already
 * loaded and group them by item ID, by name, or by search engine and keyword. Each group reports
 * views, distinct ip values and distinct mac values. Every count comes from LINQ Distinct with a
 * Compare built from an inline delegate, and Distinct keeps the first record of each group in list
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Stat.Model;
using Stat.DALFactory;


namespace Stat.Task.BLL
{
    public class StatData
    {

        /// <summary>
        /// type must be exactly "Day" or "Hour", because the match is case-sensitive; any other
        /// value returns null before any query runs.
        /// </summary>
        public static List<StatItem> StatData_DayOrHour(string type, StatInfo modelInfo)
        {
            List<ViewItem_Int> vIntList = new List<ViewItem_Int>();
            if (type == "Day")
            {
                vIntList =new SQLServerDAL.DALFactory().CreateViewAlexa().GetItem(modelInfo);
            }
            else
            {
                if (type == "Hour")
                {
                    vIntList =new SQLServerDAL.DALFactory().CreateViewHour().GetItem(modelInfo);
                }
                else
                {
                    return null;
                }
            }
            // Both an empty result and a null result give null, not an empty list, so callers must
            // check for null; when data exists, the list always holds exactly one StatItem.
            if ((vIntList != null) && (vIntList.Count > 0))
            {

                List<StatItem> nList = new List<StatItem>();
                StatItem si = new StatItem();
                // Every record is one page view, so PvCount is the raw record count.
                si.PvCount = vIntList.Count;

                si.IpCount = vIntList.Distinct(new Compare<ViewItem_Int>(delegate(ViewItem_Int x, ViewItem_Int y)
                {
                     
                    if (x == null || null == y) return false;

                    return x.ip == y.ip;

                })).ToList().Count;

                if (si.PvCount > 10000)
                {
                    System.Threading.Thread .Sleep (1000);
                }

                //  New uv
                List<ViewItem_Int> nuv = vIntList.Distinct(new Compare<ViewItem_Int>(delegate(ViewItem_Int x, ViewItem_Int y)
                {
                    if (x == null || null == y) return false;
                     
                    return x.mac == y.mac;

                })).ToList();

                

                si.UvCount = nuv.Count;

                if (si.PvCount > 10000)
                {
                    System.Threading.Thread.Sleep(1000);
                }


                // Distinct keeps the first record for each mac, so a visitor counts as new only if
                // that earliest record has View_Alone of 0. For example, records (mac1,0),
                // (mac1,0), (mac1,2) and (mac2,1) give UvCount 2 and NuvCount 1.
                si.NuvCount = nuv.FindAll(x => x.View_Alone == 0).Count();

                //  Total_In_Mac

                List<ViewItem_Int> TimList = vIntList.Distinct(new Compare<ViewItem_Int>(delegate(ViewItem_Int x, ViewItem_Int y)
                {
                    if (x == null || null == y) return false;

                    return x.mac == y.mac && x.View_Alone == y.View_Alone; ;

                })).ToList();
                
                si.TimCount = TimList.Count;

                if (si.PvCount > 10000)
                {
                    System.Threading.Thread.Sleep(1000);
                }

                // This counts the pairs whose View_Alone is non-zero; in the example that is
                // (mac1,2) and (mac2,1), so OtimCount is 2.
                si.OtimCount = TimList.FindAll(x => x.View_Alone != 0).Count();

                nList.Add(si);

                return nList;
            }
            else
            {

                return null;
            }
        }

        /// <summary>
        /// A null or empty input returns an empty list rather than null, unlike StatData_DayOrHour.
        /// </summary>
        public static List<StatItem> GetInt(List<ViewItem_Int> viewList)
        {

            List<StatItem> nList = new List<StatItem>();

            if (viewList != null && viewList.Count > 0)
            {
                // Each record kept here stands for one ItemID group, and the groups come out in
                // order of first appearance.
                List<ViewItem_Int> tt = viewList.Distinct(new Compare<ViewItem_Int>(delegate(ViewItem_Int x, ViewItem_Int y)
                {
                    if (x == null || null == y) return false;

                    return x.ItemID == y.ItemID;

                })).ToList();

                foreach (ViewItem_Int t in tt)
                {
                    StatItem si = new StatItem();
                  
                    
                    si.ID = t.ItemID;

                    // The whole input is scanned again for every group, so the work grows with the
                    // number of groups times the number of records. The result always contains at
                    // least t itself.
                    List<ViewItem_Int> oList = viewList.FindAll(x => x.ItemID == si.ID);

                    if (oList != null && oList.Count > 0)
                    {

                        si.PvCount = oList.Count;

                        si.IpCount = oList.Distinct(new Compare<ViewItem_Int>(delegate(ViewItem_Int x, ViewItem_Int y)
                        {
                            if (x == null || null == y) return false;

                            return x.ip == y.ip;

                        })).ToList().Count;

                        si.UvCount = oList.Distinct(new Compare<ViewItem_Int>(delegate(ViewItem_Int x, ViewItem_Int y)
                        {
                            if (x == null || null == y) return false;

                            return x.mac == y.mac;
                        })).ToList().Count;
                        nList.Add(si);
                    }
                }
            }
            return nList;
        }

        /// <summary>
        /// This works like GetInt but groups on the ItemName string and fills si.Name instead of
        /// si.ID.
        /// </summary>
        public static List<StatItem> GetString(List<ViewItem_String> viewList)
        {

            List<StatItem> nList = new List<StatItem>();

            if (viewList != null && viewList.Count > 0)
            {
                List<ViewItem_String> tt = viewList.Distinct(new Compare<ViewItem_String>(delegate(ViewItem_String x, ViewItem_String y)
                {
                    if (x == null || null == y) return false;

                    return x.ItemName == y.ItemName;

                })).ToList();

                foreach (ViewItem_String t in tt)
                {

                    StatItem si = new StatItem();

                    //  群组名字
                    si.Name = t.ItemName;

                    //  查找传入的List中，当前群组对应的元素
                    List<ViewItem_String> oList = viewList.FindAll(x => x.ItemName == si.Name);

                    // This check always passes, because the group's own representative t matches
                    // its own name.
                    if (oList != null && oList.Count > 0)
                    {

                        si.PvCount = oList.Count;

                        si.IpCount = oList.Distinct(new Compare<ViewItem_String>(delegate(ViewItem_String x, ViewItem_String y)
                        {
                            if (x == null || null == y) return false;

                            return x.ip == y.ip;

                        })).ToList().Count;

                        si.UvCount = oList.Distinct(new Compare<ViewItem_String>(delegate(ViewItem_String x, ViewItem_String y)
                        {
                            if (x == null || null == y) return false;

                            return x.mac == y.mac;
                        })).ToList().Count;


                        nList.Add(si);
                    }
                }
            }
            return nList;
        }
        /// <summary>
        /// The result is built as a List but returned as IList, and an empty input gives an empty
        /// list.
        /// </summary>
        public static IList<StatItem> EngineToList(List<ViewItem_Engine> viewList)
        {
            List<StatItem> siList = new List<StatItem>();
            if ((viewList != null) && (viewList.Count > 0))
            {
                if (viewList.Count > 1000)
                {
                    System.Threading.Thread.Sleep(3000);
                }
                // A group is one pair of keyword and engine ID, so the same keyword from two
                // engines becomes two separate StatItems.
                List<ViewItem_Engine> tempList = viewList.Distinct(new Compare<ViewItem_Engine>(delegate(ViewItem_Engine x, ViewItem_Engine y)
                {
                    if (x == null || null == y) return false;

                    return ((x.soKeyWord == y.soKeyWord) && (x.SoID == y.SoID));
                })).ToList();

                foreach (ViewItem_Engine ve in tempList)
                {

                    StatItem si = new StatItem();
                    //  关键词
                    si.EngineKeyword = ve.soKeyWord;
                    //  搜索引擎ID
                    si.EngineID = ve.SoID;
                    //  查找关键词相符的元素
                    List<ViewItem_Engine> findList = viewList.FindAll(x => x.SoID == si.EngineID && x.soKeyWord == si.EngineKeyword);
                    //  总数和这个词语一样多

                    si.PvCount = findList.Count;


                    // The size check uses the full input, not findList, so every group pays this
                    // pause once the input has more than 1000 records.
                    if (viewList.Count > 1000)
                    {
                        System.Threading.Thread.Sleep(100);
                    }


                    //  IpCount
                    si.IpCount = findList.Distinct(new Compare<ViewItem_Engine>(delegate(ViewItem_Engine x, ViewItem_Engine y)
                {
                    if (x == null || null == y) return false;

                    return x.ip == y.ip;
                })).ToList().Count;


                    //  UvCount
                    si.UvCount = findList.Distinct(new Compare<ViewItem_Engine>(delegate(ViewItem_Engine x, ViewItem_Engine y)
                 {
                     if (x == null || null == y) return false;

                     return x.mac == y.mac;
                 })).ToList().Count;

                    siList.Add(si);
                }

            }
            return siList;
        }
    }
}
