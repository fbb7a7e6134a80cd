/*
 * Forwards hot-link navigation records to a data-layer object created once by the factory. Each
 * method hands its arguments through unchanged and returns the data layer's result, with no
 * validation or caching.
 */
using System.Collections.Generic;
using Stat.IDAL;
using Stat.Model;
namespace Stat.BLL
{
    /// <summary>
    /// 热点导航业务逻辑类
    /// </summary>
    public class Navigate
    {
        /// <summary>
        /// This is built once by the static initializer and shared by all requests. If the factory
        /// call fails, every later use of this class throws a type-initialization error.
        /// </summary>
        private static INavigate dal = Stat.DALFactory.AbstractFactory.GetInstance().CreateNavigate();

        /// <summary>
        /// 插入方法
        /// </summary>
        /// <param name="not">热点导航数据模型</param>
        public static bool Insert(Stat.Model.Navigate not)
        {
            return dal.Insert(not);
        }
        /// <summary>
        /// Updates a navigation record by passing the model through, and returns the data layer's
        /// flag as is.
        /// </summary>
        public static bool Update(Stat.Model.Navigate not)
        {
            return dal.Update(not);
        }
        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="id">热点导航编号</param>
        public static bool Delete(int id)
        {
            return dal.Delete(id);
        }
        /// <summary>
        /// 获得数据模型
        /// </summary>
        /// <returns>热点导航数据模型</returns>
        public static IList<Stat.Model.Navigate> Get()
        {
            return dal.Get();
        }
        /// <summary>
        /// 获得数据模型
        /// </summary>
        /// <param name="id">热点导航编号</param>
        /// <returns>热点导航数据模型</returns>
        public static IList<Stat.Model.Navigate> Get(int id)
        {
            return dal.Get(id);
        }
        /// <summary>
        /// 获得前几条记录
        /// </summary>
        /// <param name="IsTop">是否置顶</param>
        /// <param name="Num">获得的记录条数</param>
        public static IList<Stat.Model.Navigate> GetTop1(int Num, int IsTop)
        {
            return dal.GetTop1(Num, IsTop);
        }
        /// <summary>
        /// 获得数据模型
        /// </summary>
        /// <param name="Sum">获得条数</param>
        /// <param name="IsPass">是否启用</param>
        /// <returns>热点导航数据模型</returns>
        public static IList<Stat.Model.Navigate> Get(int Sum, int IsPass)
        {
            // This overload is chosen over Get(int) by argument count, and the two ints go through
            // in the order Sum then IsPass.
            return dal.Get(Sum, IsPass);
        }
    }
}
