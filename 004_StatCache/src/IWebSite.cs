/*
 * Contract for per-site data cached for an hour without a file dependency, implemented by WebSite.
 */
using System.Collections.Generic;
using Stat.Model;
using Stat.BLL;

namespace Stat.Cache
{
    public interface IWebSite
    {
        Model.WebSites Get(int webid);

        IList<Model.WebsiteStructure> GetRuleList(int webID);
    }
}
