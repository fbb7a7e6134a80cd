using System;

namespace Stat.Model
{
	/// <summary>
	/// 搜索引擎
	/// </summary>
	public class Engine
	{
		public int id
		{
			get; set;
		}
		/// <summary>
		/// 站内ID
		/// </summary>
		public int webid
		{
			get; set;
		}
        /// <summary>
        /// 引擎ID，用与统计数据
        /// </summary>
		public int EgID
		{
			get; set;
		}
        /// <summary>
        /// 引擎关键词
        /// </summary>
        public string EgKey
        {
            get; set;
        }
		/// <summary>
		/// 访问次数
		/// </summary>
		public int EgTimCount
		{
			get; set;
		}
		/// <summary>
		/// IP
		/// </summary>
		public int EgIPCount
		{
			get; set;
		}
		/// <summary>
		/// UV
		/// </summary>
		public int EgUVCount
		{
			get; set;
		}
		/// <summary>
		/// 回头客
		/// </summary>
		public int EgNUVCount
		{
			get; set;
		}
		public int vYear
		{
			get; set;
		}
		public int vMonth
		{
			get; set;
		}
		public int vDay
		{
			get; set;
		}
        /// <summary>
        /// 添加日期
        /// </summary>
        public DateTime AddTime
        {
            get;
            set;
        }

	}
}
