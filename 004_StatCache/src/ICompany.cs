/*
 * Contract for the cached company list, implemented by Company.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Cache
{
    public interface ICompany
    {
        /// <summary>
        /// 获取联系我们缓存
        /// </summary>
        IList<Model.Company> Get();
    }
}
