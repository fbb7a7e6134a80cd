using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 导航管理接口
    /// </summary>
    public interface INavigate
    {
        /// <summary>
        /// 添加导航
        /// </summary>
        bool Insert(Stat.Model.Navigate model);
        /// <summary>
        /// 修改导航
        /// </summary>
        bool Update(Stat.Model.Navigate model);
        /// <summary>
        /// 删除导航
        /// </summary>
        bool Delete(int id);
        /// <summary>
        /// 获取全部导航
        /// </summary>
        IList<Stat.Model.Navigate> Get();
        /// <summary>
        /// 按编号获取导航
        /// </summary>
        IList<Stat.Model.Navigate> Get(int id);
        /// <summary>
        /// 按条数、审核状态获取导航
        /// </summary>
        IList<Stat.Model.Navigate> Get(int Sum, int IsPass);
        /// <summary>
        /// 获取置顶导航
        /// </summary>
        IList<Stat.Model.Navigate> GetTop1(int Num, int IsTop);
    }
}
