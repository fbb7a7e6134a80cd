using System;
namespace Stat.Model
{
	/// <summary>
	/// 综合分析条件信息
	/// </summary>
    public class StatInfo
	{
        /// <summary>
        /// 站内ID
        /// </summary>
        public int WebID
        {
            get;
            set;
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime
        {
            get;
            set;
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            get;
            set;
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string strStartTime
        {
            get;
            set;
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string strEndTime
        {
            get;
            set;
        }
        /// <summary>
        /// IP库信息
        /// </summary>
        public string IpInfo
        {
            get;
            set;
        }
        /// <summary>
        /// IP
        /// </summary>
        public string IP
        {
            get;
            set;
        }
        /// <summary>
        /// 来路地址
        /// </summary>
        public string LastUrl
        {
            get;
            set;
        }
        /// <summary>
        /// 到达页面
        /// </summary>
        public string CurrentUrl
        {
            get;
            set;
        }
        /// <summary>
        /// 搜索引擎ID
             /// </summary>
        public int EngineId
        {
            get;
            set;
        }
        /// <summary>
        /// 搜索引擎关键词
             /// </summary>
        public string EngineKeyWord
        {
            get;
            set;
        }
        /// <summary>
        /// 运营商ID
        /// </summary>
        public int CoID
        {
            get;
            set;
        }
        /// <summary>
        /// 联网模式ID
        /// </summary>
        public int CtID
        {
            get;
            set;
        }
        /// <summary>
        /// 数据服务器ID
        /// </summary>
        public int GatherID
        {
            get;
            set;
        }
        /// <summary>
        /// 小时统计
        /// </summary>
        public int Hour
        {
            get;
            set;
        }
        /// <summary>
        /// 字段
        /// </summary>
        public string Cells
        {
            get;
            set;
        }
        /// <summary>
        /// 计算机统计表名称
        /// </summary>
        public string TableName
        {
            get;
            set;
        }
        /// <summary>
        /// 按时段统计
        /// </summary>
        public bool IsTimeslots
        {
            get;
            set;
        }
        /// <summary>
        /// 按搜索引擎
        /// </summary>
        public bool IsEngine
        {
            get;
            set;
        }
        /// <summary>
        /// 按关键词
        /// </summary>
        public bool IsEngineKey
        {
            get;
            set;
        }
        /// <summary>
        ///  按IP
        /// </summary>
        public bool IsIp
        {
            get;
            set;
        }
        /// <summary>
        /// 按来路域名
        /// </summary>
        public bool IsLastUrl
        {
            get;
            set;
        }
	}
}
