using System;
namespace Stat.Model
{
	/// <summary>
	/// 查看表单查询条件类
	/// </summary>
	public class SearchInfo
	{
        /// <summary>
        /// 权限字符串
        /// </summary>
        public string UserPower
        {
            get;
            set;
        }
		/// <summary>
		/// 网站ID
		/// </summary>
		public int WebID
		{
			get; set;
		}
		/// <summary>
		/// 搜索引擎ID
		/// </summary>
		public int EngineID
		{
			get; set;
		}
		/// <summary>
		/// 开始时间
		/// </summary>
		public DateTime StartTime
		{
			get; set;
		}
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            get; set;
        }
		/// <summary>
		/// 关键词
		/// </summary>
		public string KeyWord
		{
			get; set;
		}
		/// <summary>
		/// 站内名称
		/// </summary>
		public string WebName
		{
			get; set;
		}
		/// <summary>
		/// 站内URL
		/// </summary>
		public string WebUrl
		{
			get; set;
        }
        public string IP
        {
            get; set;
        }
        /// <summary>
		/// 浏览器ID
		/// </summary>
		public int BrowserID
		{
			get; set;
		}
		/// <summary>
		/// 操作系统ID
		/// </summary>
		public int OperatingSystemId
		{
			get; set;
		}
		/// <summary>
		/// 屏显ID
		/// </summary>
		public int ResolutionId
		{
			get; set;
		}
		/// <summary>
		/// .Net版本ID
		/// </summary>
		public int NetClrVersionId
		{
			get; set;
		}
		/// <summary>
		/// 语言ID
		/// </summary>
		public int LanguageId
		{
			get; set;
		}
		/// <summary>
		/// 色深ID
		/// </summary>
		public int ColorDepthId
		{
			get; set;
        }
		/// <summary>
		/// The same five minute repeat marker as in the view item rows.
		/// </summary>
		public int View_Alone
		{
			get; set;
		}
		public int IsJava
		{
			get; set;
		}
		public int IsAlexa
		{
			get; set;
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
        /// Selects which collection server's data to query.
        /// </summary>
        public int GatherID
        {
            get;
            set;
        }
	}
}
