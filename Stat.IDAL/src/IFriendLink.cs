using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 友情链接管理接口
    /// </summary>
    public interface IFriendLink
    {
        /// <summary>
        /// 添加友情链接
        /// </summary>
        bool Insert(Stat.Model.FriendLink model);
        /// <summary>
        /// 修改友情链接
        /// </summary>
        bool Update(Stat.Model.FriendLink model);
        /// <summary>
        /// 删除友情链接
        /// </summary>
        bool Delete(int id);
        /// <summary>
        /// 获取全部友情链接
        /// </summary>
        IList<Stat.Model.FriendLink> Get();
        /// <summary>
        /// 按编号获取友情链接
        /// </summary>
        IList<Stat.Model.FriendLink> Get(int id);
        /// <summary>
        /// 按类型获取友情链接
        /// </summary>
        IList<Stat.Model.FriendLink> GetcType(int cType);
        /// <summary>
        /// 按条数、状态、样式、类型获取友情链接
        /// </summary>
        IList<Stat.Model.FriendLink> Get(int num, int state, int style, int cType);
        /// <summary>
        /// 按条数、状态、样式、类型、位置获取友情链接
        /// </summary>
        IList<Stat.Model.FriendLink> Get(int num, int state, int style, int cType, int Position);
    }
}
