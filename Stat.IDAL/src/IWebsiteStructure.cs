using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 网站栏目接口
    /// </summary>
    public interface IWebsiteStructure
    {
        /// <summary>
        /// 添加、修改、删除栏目
        /// </summary>
        int WebsiteStructureInsertUpdateDelete(Stat.Model.WebsiteStructure model);
        /// <summary>
        /// 按编号获取栏目
        /// </summary>
        IList<Stat.Model.WebsiteStructure> GetList(int id);
        /// <summary>
        /// 获取网站栏目规则
        /// </summary>
        IList<Stat.Model.StatStructure> GetRule(int webId);
        /// <summary>
        /// 获取网站栏目规则列表
        /// </summary>
        IList<Stat.Model.WebsiteStructure> GetRuleList(int webId);
        /// <summary>
        /// 分页查询栏目
        /// </summary>
        IList<Stat.Model.WebsiteStructure> GetList(ref Stat.Model.PageInfo pageModel, Stat.Model.WebsiteStructure structureModel);
    }
}
