/*
 * Passes link and image-ad records between callers and the data layer. Each method forwards its
 * arguments unchanged to one data-access object and returns that object's result, with no checks
 * or caching. The object is built once from the factory when the class is first used, and every
 * call shares it.
 */
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 友情链接、赞助链接、图片广告
    /// </summary>
    public class FriendLink
    {
        /// <summary>
        /// The static initializer creates this once per application domain. If the factory call
        /// throws, the type fails to initialize and every later call to this class fails too.
        /// </summary>
        private static readonly IFriendLink dal = AbstractFactory.GetInstance().CreateFriendLink();

        public static bool Insert(Stat.Model.FriendLink model)
        {
            return dal.Insert(model);
        }

        public static bool Update(Stat.Model.FriendLink model)
        {
            return dal.Update(model);
        }

        public static bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public static IList<Stat.Model.FriendLink> Get(int id)
        {
            return dal.Get(id);
        }

        /// <summary>
        /// 按类型获取(0友情链接,1赞助链接,2图片广告)
        /// </summary>
        public static IList<Stat.Model.FriendLink> GetcType(int cType)
        {
            return dal.GetcType(cType);
        }

        public static IList<Stat.Model.FriendLink> Get(int num, int state, int style, int cType)
        {
            return dal.Get(num, state, style, cType);
        }

        public static IList<Stat.Model.FriendLink> Get(int num, int state, int style, int cType, int Position)
        {
            return dal.Get(num, state, style, cType, Position);
        }
    }
}
