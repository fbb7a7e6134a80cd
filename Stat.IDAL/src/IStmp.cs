using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 发信邮箱管理接口
    /// </summary>
    public interface IStmp
    {
        /// <summary>
        /// 添加邮箱
        /// </summary>
        bool Insert(Stat.Model.Stmp model);
        /// <summary>
        /// 修改邮箱
        /// </summary>
        bool Update(Stat.Model.Stmp model);
        /// <summary>
        /// 删除邮箱
        /// </summary>
        bool Delete(int id);
        /// <summary>
        /// 按编号获取邮箱
        /// </summary>
        IList<Stat.Model.Stmp> Get(int id);
        /// <summary>
        /// 获取全部邮箱
        /// </summary>
        IList<Stat.Model.Stmp> Get();
    }
}
