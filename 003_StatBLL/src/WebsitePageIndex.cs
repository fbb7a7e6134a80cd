/*
 * Supplies paged website lists. Both methods pass the caller's PageInfo by reference, together
 * with the search settings, to the data layer. Any paging values it sets are therefore visible to
 * the caller after the call.
 */
using System.Collections.Generic;
using System.Collections;
using Stat.Model;
using Stat.DALFactory;
using Stat.IDAL;

namespace Stat.BLL
{
	/// <summary>
	/// 网站列表分页
	/// </summary>
	public class WebsitePageIndex
	{
        private static readonly IWebsitePageIndex dal = AbstractFactory.GetInstance().CreateWebsitePageIndex();

        public static IList<Stat.Model.WebSites> GetList(ref PageInfo pageInfo, SearchInfo searchInfo)
        {
            return dal.GetList(ref pageInfo,searchInfo);
        }
        public static IList<Stat.Model.WebSites> GetInSearch(ref PageInfo pageInfo, SearchInfo searchInfo)
        {
            return dal.GetInSearch(ref pageInfo, searchInfo);
        }
	}
}
