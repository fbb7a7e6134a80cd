/*
 * Passes news records straight to a data-layer object made once by the factory. Every method
 * forwards its arguments unchanged and returns the data layer's result, with no checks or caching
 * of its own.
 */
using System.Collections.Generic;
using Stat.IDAL;
using Stat.Model;
namespace Stat.BLL
{
    /// <summary>
    /// 新闻资讯业务逻辑类
    /// </summary>
    public class News
    {
        /// <summary>
        /// The static initializer creates this before first use, and all callers share it. If the
        /// factory throws here, every later use of the class fails with a type-initialization
        /// error.
        /// </summary>
        private static INews dal = Stat.DALFactory.AbstractFactory.GetInstance().CreateNews();

        /// <summary>
        /// 插入方法
        /// </summary>
        /// <param name="model">新闻资讯数据模型</param>
        public static bool Insert(Stat.Model.News model)
        {
            return dal.Insert(model);
        }
        /// <summary>
        /// 更新方法
        /// </summary>
        /// <param name="model">新闻资讯数据模型</param>
        public static bool Update(Stat.Model.News model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="id">新闻资讯编号</param>
        public static bool Delete(int id)
        {
            return dal.Delete(id);
        }
        /// <summary>
        /// 获得数据模型
        /// </summary>
        /// <param name="id">新闻资讯编号</param>
        /// <returns>新闻资讯数据模型</returns>
        public static IList<Stat.Model.News> Get(int id)
        {
            return dal.Get(id);
        }
        /// <summary>
        /// 获得前几条记录
        /// </summary>
        /// <param name="IsTop">是否置顶</param>
        /// <param name="Num">获得的记录条数</param>
        public static IList<Stat.Model.News> GetTop1(int Num, int IsTop)
        {
            // The arguments go through in the same order, Num then IsTop.
            return dal.GetTop1(Num, IsTop);
        }
        /// <summary>
        /// 分页获得数据模型
        /// </summary>
        /// <param name="newsModel">查询条件数据模型</param>
        /// <param name="pageModel">分页数据模型</param>
        /// <returns>新闻资讯数据模型</returns>
        public static IList<Stat.Model.News> Get(Stat.Model.News newsModel, ref PageInfo pageModel)
        {
            // Because pageModel is passed by ref, whatever the data layer assigns to it reaches
            // the caller.
            return dal.Get(newsModel, ref pageModel);
        }
    }
}
