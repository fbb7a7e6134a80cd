/*
 * A mutable record for one recorded view: the visitor's address, the URLs, client environment IDs,
 * engine data, the time split into parts, and lookup IDs. It has no constructor or logic, so every
 * member stays at zero, null or DateTime.MinValue until a caller fills it. Nothing ties the time
 * parts to ViewTime.
 */
using System;

namespace Stat.Model
{
    /// <summary>
    /// 按浏览数据统计
    /// </summary>
    public class ViewClick
    {
        public long id
        {
            get; set;
        }
        public int WebId
        {
            get; set;
        }
        public string Charset
        {
            get; set;
        }
        public string IP
        {
            get; set;
        }
        /// <summary>
        /// A long can hold every unsigned 32-bit value, such as 4294967295, which an int cannot.
        /// Nothing here derives this value from IP.
        /// </summary>
        public long IPno
        {
            get; set;
        }
        public string LastUrl
        {
            get; set;
        }
        public string CurrentUrl
        {
            get; set;
        }
        public string domain
        {
            get; set;
        }
        public int OperatingSystemId
        {
            get; set;
        }
        public int BrowserId
        {
            get; set;
        }
        public int ResolutionId
        {
            get; set;
        }
        public int EngineId
        {
            get; set;
        }
        public string EngineKeyWord
        {
            get; set;
        }
		public string Mac
		{
			get; set;
		}
        /// <summary>
        /// 5分钟过滤标示符
        /// </summary>
        public int View_Alone
        {
            get; set;
        }
        public int NetClrVersionId
        {
            get; set;
        }
        public int LanguageId
        {
            get; set;
        }
        public int ColorDepthId
        {
            get; set;
        }
        /// <summary>
        /// These flags are ints, not bools, so any value is accepted.
        /// </summary>
        public int IsCookies
        {
            get; set;
        }
        public int IsJava
        {
            get; set;
        }
        public int IsJavaScript
        {
            get; set;
        }
        public int IsAlexa
        {
            get; set;
        }
        public int VYear
        {
            get; set;
        }
        /// <summary>
        /// VMonth is a byte while VYear and VDay are ints. Assigning an int, such as
        /// DateTime.Month, needs an explicit cast, and a byte only holds 0 to 255.
        /// </summary>
        public byte VMonth
        {
            get; set;
        }
        public int VWeek
        {
            get; set;
        }
        /// <summary>
        /// This is a byte, so an int source must be cast explicitly when assigned.
        /// </summary>
        public byte VWork
        {
            get; set;
        }
        public int VDay
        {
            get; set;
        }
        /// <summary>
        /// This is a byte, like VMonth, so an int hour such as DateTime.Hour needs an explicit
        /// cast.
        /// </summary>
        public byte VHour
        {
            get; set;
        }
        public int VMinute
        {
            get; set;
        }
        public DateTime ViewTime
        {
            get; set;
        }
        /// <summary>
        /// This is a non-nullable DateTime, so an unset leave time reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime VLeaveTime
        {
            get; set;
        }
        /// <summary>
        /// IP库任务模型（1为db数据库，2为本地，0为Api远程模式）
        /// </summary>
        public int IpTaskMode
        {
            get;
            set;
        }
        /// <summary>
        /// 运营商ID
        /// </summary>
        public int CoId
        {
            get;
            set;
        }
        /// <summary>
        /// 联网模式ID
        /// </summary>
        public int CtId
        {
            get; set;
        }
        /// <summary>
        /// IP库的地区ID1
        /// </summary>
        public int AreaId1
        {
            get;
            set;
        }
        /// <summary>
        /// IP库的地区ID2
        /// </summary>
        public int AreaId2
        {
            get;
            set;
        }
    }
}
