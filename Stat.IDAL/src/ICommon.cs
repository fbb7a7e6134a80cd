using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 公共查询接口
    /// </summary>
    public interface ICommon
    {
        /// <summary>
        /// 获取统计表最后统计的日期（vDate 最大值）
        /// </summary>
        string GetViewLastVdate(string strTableName);
        /// <summary>
        /// 获取采集库最早的访问日期（最早的 View_年_月_日 表）
        /// </summary>
        string GetViewFistVdate();
    }
}
