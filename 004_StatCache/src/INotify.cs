/*
 * Contract for cached notices, by id or as a filtered, paged list whose total record count is
 * written back into pageModel.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Cache
{
    public interface INotify
    {
        /// <summary>
        /// 获取公告缓存
        /// </summary>
        IList<Model.Notify> Get(int id);
        IList<Model.Notify> Get(Model.Notify notieModel, ref PageInfo pageModel);
    }
}
