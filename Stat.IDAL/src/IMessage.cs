using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 留言管理接口
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// 添加留言
        /// </summary>
        bool Insert(Stat.Model.Message model);
        /// <summary>
        /// 修改留言
        /// </summary>
        bool Update(Stat.Model.Message model);
        /// <summary>
        /// 删除留言
        /// </summary>
        bool Delete(int id);
        /// <summary>
        /// 获取全部留言
        /// </summary>
        IList<Stat.Model.Message> Get();
        /// <summary>
        /// 按编号获取留言
        /// </summary>
        IList<Stat.Model.Message> Get(int id);
        /// <summary>
        /// 按条数、审核状态获取留言
        /// </summary>
        IList<Stat.Model.Message> Get(int Sum, int IsPass);
        /// <summary>
        /// 获取置顶留言
        /// </summary>
        IList<Stat.Model.Message> GetTop1(int Num, int IsTop);
        /// <summary>
        /// 分页查询留言
        /// </summary>
        IList<Stat.Model.Message> Get(Stat.Model.Message messageModel, ref Stat.Model.PageInfo pageModel);
    }
}
