using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 公告管理接口
    /// </summary>
    public interface INotify
    {
        /// <summary>
        /// 添加公告
        /// </summary>
        bool Insert(Stat.Model.Notify model);
        /// <summary>
        /// 修改公告
        /// </summary>
        bool Update(Stat.Model.Notify model);
        /// <summary>
        /// 删除公告
        /// </summary>
        bool Delete(int id);
        /// <summary>
        /// 获取全部公告
        /// </summary>
        IList<Stat.Model.Notify> Get();
        /// <summary>
        /// 按编号获取公告
        /// </summary>
        IList<Stat.Model.Notify> Get(int id);
        /// <summary>
        /// 按条数、审核状态获取公告
        /// </summary>
        IList<Stat.Model.Notify> Get(int Sum, int IsPass);
        /// <summary>
        /// 获取置顶公告
        /// </summary>
        IList<Stat.Model.Notify> GetTop1(int Num, int IsTop);
        /// <summary>
        /// 分页查询公告
        /// </summary>
        IList<Stat.Model.Notify> Get(Stat.Model.Notify notieModel, ref Stat.Model.PageInfo pageModel);
    }
}
