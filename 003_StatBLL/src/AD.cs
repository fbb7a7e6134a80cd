/*
 * Business-layer access to AD records. Each static method passes its argument straight to one
 * data-access object and returns that object's result unchanged, with no checks or caching of its
 * own.
 */
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 标记ID跟踪链接
    /// </summary>
    public class AD
    {
        /// <summary>
        /// Built once from the factory singleton when the class is first used, and shared by every
        /// method. If creating it throws, any later call to the class fails with a
        /// TypeInitializationException.
        /// </summary>
        private static readonly IAD dal = AbstractFactory.GetInstance().CreateAD();

        public static bool Insert(Stat.Model.AD model)
        {
            return dal.Insert(model);
        }

        public static bool Update(Stat.Model.AD model)
        {
            return dal.Update(model);
        }

        public static bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public static IList<Stat.Model.AD> Get()
        {
            return dal.Get();
        }
        public static IList<Stat.Model.AD> Get(int id)
        {
            return dal.Get(id);
        }

        /// <summary>
        /// 根据位置查询AD
        /// </summary>
        /// <param name="Posit">位置,1号位,2号位,3号位</param>
        /// <returns></returns>
        public static IList<Stat.Model.AD> GetPosit(int Posit)
        {
            return dal.GetPosit(Posit);
        }
    }
}
