/*
 * Business-layer access to system statistics. The CRUD calls and the three counts of active
 * websites, IP addresses and keywords all go straight to one shared data-access object, with no
 * caching or validation added here.
 */
using System;
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 系统统计
    /// </summary>
    public class Systems
    {
        /// <summary>
        /// Built once from the factory singleton when the class is first used.
        /// </summary>
        private static readonly ISystems dal = AbstractFactory.GetInstance().CreateSystems();

        public static bool Insert(Stat.Model.System model)
        {
            return dal.Insert(model);
        }

        public static bool Update(Stat.Model.System model)
        {
            return dal.Update(model);
        }

        public static bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public static IList<Stat.Model.System> Get()
        {
            return dal.Get();
        }
        public static IList<Stat.Model.System> Get(int id)
        {
            return dal.Get(id);
        }

        /// <summary>
        /// 计算网站统计活跃总数
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static int Totali_Active_Website(DateTime dt)
        {
            // The date is passed on unchanged; the data layer decides how it bounds the count.
            return dal.Totali_Active_Website(dt);
        }

        /// <summary>
        /// 计算网站IP地址活跃总数
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static int Totali_Active_IP(DateTime dt)
        {
            // Same pass-through as the website count; only the data-layer query differs.
            return dal.Totali_Active_IP(dt);
        }

        /// <summary>
        /// 计算网站关键字活跃总数
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static int Totali_Active_Keyword(DateTime dt)
        {
            return dal.Totali_Active_Keyword(dt);
        }

    }
}
