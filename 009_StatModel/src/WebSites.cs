using System;

namespace Stat.Model
{
	/// <summary>
	/// A tracked site account together with its display settings.
	/// </summary>
	public class WebSites
	{
		public int WebId
		{
			get; set;
		}
		public string WebName
		{
			get; set;
		}
		public string WebUrl
		{
			get; set;
		}
		public int WebState
		{
			get; set;
		}
		public int UserId
		{
			get; set;
		}
		public DateTime AddTime
		{
			get; set;
		}
		/// <summary>
		/// 昨日PV
		/// </summary>
		public int YdPvCount
		{
			get; set;
		}
		/// <summary>
		/// 昨日IP统计
		/// </summary>
		public int YdIpCount
		{
			get; set;
		}
		/// <summary>
		/// 码显示样式
		/// </summary>
		public string ShowStype
		{
			get; set;
		}
		/// <summary>
		/// 是否开启数据播放
		/// </summary>
		public bool IsReFresh
		{
			get; set;
		}
		/// <summary>
		/// 禁止代码查看
		/// </summary>
		public bool IsCodeLock
		{
			get; set;
		}
        /// <summary>
        /// 计算机密码，如果不为空，则需要该密码才能从客户端查看
        /// </summary>
        public string ViewPwd
        {
            get;
            set;
        }
        /// <summary>
        /// 开通项
        /// </summary>
        public string OpenItem
        {
            get;
            set;
        }
        /// <summary>
        /// 数据服务器ID
        /// </summary>
        public int GatherServerID
        {
            get;
            set;
        }
	}
}
