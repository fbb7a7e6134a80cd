/*
 * Routes visitor-message inserts, updates, deletes and three kinds of lookup to one data-layer
 * object obtained once from the factory. Results come back unchanged.
 */
using System.Collections.Generic;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.Model;

namespace Stat.BLL
{
    public class Message
    {
        private static readonly IMessage dal = AbstractFactory.GetInstance().CreateMessage();

        public static bool Insert(Model.Message model)
        {
            return dal.Insert(model);
        }

        public static bool Update(Model.Message model)
        {
            return dal.Update(model);
        }

        public static bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// The page info goes by ref, so any change the data layer makes to it, or a replacement
        /// instance, reaches the caller.
        /// </summary>
        public static IList<Model.Message> Get(Model.Message messageModel, ref PageInfo pageModel)
        {
            return dal.Get(messageModel, ref pageModel);
        }

        /// <summary>
        /// Even a lookup by ID returns a list.
        /// </summary>
        public static IList<Model.Message> Get(int id)
        {
            return dal.Get(id);
        }

        public static IList<Model.Message> Get(int Sum, int IsPass)
        {
            return dal.Get(Sum, IsPass);
        }
    }
}
