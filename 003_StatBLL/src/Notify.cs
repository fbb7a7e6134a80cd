/*
 * Forwards notice inserts, updates, deletes and lookups to one shared data-layer object obtained
 * once from the factory, and returns its results as is.
 */
using System;
using System.Collections.Generic;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.Model;

namespace Stat.BLL
{
    public class Notify
    {
        private static readonly INotify dal = AbstractFactory.GetInstance().CreateNotify();

        public static bool Insert(Model.Notify model)
        {
            return dal.Insert(model);
        }

        public static bool Update(Model.Notify model)
        {
            return dal.Update(model);
        }

        public static bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// The page info goes by ref, so changes the data layer makes to it reach the caller.
        /// </summary>
        public static IList<Model.Notify> Get(Model.Notify NotieModel, ref PageInfo pageModel)
        {
            return dal.Get(NotieModel, ref pageModel);
        }

        public static IList<Model.Notify> Get(int id)
        {
            return dal.Get(id);
        }


        /// <summary>
        /// Marked obsolete as an error, so any call fails to compile. The body only returns null.
        /// </summary>
        [Obsolete("The method is obsolete", true)]
        public static IList<Model.Notify> GetTop1(int Num, int IsTop)
        {
            return null;
        }
    }
}
