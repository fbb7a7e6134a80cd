/*
 * Contract for the cached navigation menu list, one entry per value of s; Navigate implements it.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Cache
{
    public interface INavigate
    {
        /// <summary>
        /// 获取导航菜单显示缓存
        /// </summary>
        IList<Stat.Model.Navigate> Get(int s);
    }
}
