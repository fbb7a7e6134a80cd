/*
 * Passes company inserts, updates, deletes and a full listing straight to one data-layer object,
 * which is obtained once from the factory and shared by every call.
 */
using System.Collections.Generic;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.Model;

namespace Stat.BLL
{
    public class Company
    {
        private static readonly ICompany dal = AbstractFactory.GetInstance().CreateCompany();

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool Insert(Model.Company model)
        {
            return dal.Insert(model);
        }

        public static bool Update(Model.Company model)
        {
            return dal.Update(model);
        }

        public static bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// Takes no filter or page info.
        /// </summary>
        public static IList<Model.Company> Get()
        {
            return dal.Get();
        }

    }
}
