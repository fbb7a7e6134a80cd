/*
 * Contract for cached news, by id or as a filtered page whose record count comes back through
 * pageModel.
 */
using System.Collections.Generic;
using Stat.Model;
namespace Stat.Cache
{
    public interface INews
    {
        /// <summary>
        /// 获取新闻缓存
        /// </summary>
        IList<Model.News> Get(int id);
        IList<Model.News> Get(Model.News newsModel, ref PageInfo pageModel);
    }
}
