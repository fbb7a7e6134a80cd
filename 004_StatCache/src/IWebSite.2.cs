/*
 * Declares lookups of a website and of its rule list by integer website id.
 */
using System.Collections.Generic;
using Stat.Model;
namespace Stat.Cache
{
	public interface IWebSite
	{
		WebSites Get(int webid);
		IList<WebsiteStructure> GetRuleList(int webID);
	}
}
