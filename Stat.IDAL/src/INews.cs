using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 新闻管理接口
    /// </summary>
    public interface INews
    {
        /// <summary>
        /// 添加新闻
        /// </summary>
        bool Insert(Stat.Model.News model);
        /// <summary>
        /// 修改新闻
        /// </summary>
        bool Update(Stat.Model.News model);
        /// <summary>
        /// 删除新闻
        /// </summary>
        bool Delete(int id);
        /// <summary>
        /// 获取全部新闻
        /// </summary>
        IList<Stat.Model.News> Get();
        /// <summary>
        /// 按编号获取新闻
        /// </summary>
        IList<Stat.Model.News> Get(int id);
        /// <summary>
        /// 按条数、审核状态获取新闻
        /// </summary>
        IList<Stat.Model.News> Get(int Sum, int IsPass);
        /// <summary>
        /// 获取置顶新闻
        /// </summary>
        IList<Stat.Model.News> GetTop1(int Num, int IsTop);
        /// <summary>
        /// 分页查询新闻
        /// </summary>
        IList<Stat.Model.News> Get(Stat.Model.News newsModel, ref Stat.Model.PageInfo pageModel);
    }
}
