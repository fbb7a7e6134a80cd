using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 公司信息管理接口
    /// </summary>
    public interface ICompany
    {
        /// <summary>
        /// 添加公司信息
        /// </summary>
        bool Insert(Stat.Model.Company model);
        /// <summary>
        /// 修改公司信息
        /// </summary>
        bool Update(Stat.Model.Company model);
        /// <summary>
        /// 删除公司信息
        /// </summary>
        bool Delete(int id);
        /// <summary>
        /// 获取全部公司信息
        /// </summary>
        IList<Stat.Model.Company> Get();
    }
}
