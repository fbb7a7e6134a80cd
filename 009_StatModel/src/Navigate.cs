using System;

namespace Stat.Model
{
	/// <summary>
	/// 帮助
	/// </summary>
	public class Navigate
	{
		/// <summary>
		/// Help article, with the same fields as Notify.
		/// </summary>
		public int ID
		{
            get;
			set;
		}
		/// <summary>
		/// 标题
		/// </summary>
		public string title
		{
			get; set;
		}
		public string Author
		{
			get; set;
		}
		/// <summary>
		/// 来源
		/// </summary>
		public string Source
		{
			get; set;
		}
		/// <summary>
		/// 内容
		/// </summary>
		public string content
		{
			get; set;
		}
		/// <summary>
		/// 审核
		/// </summary>
		public int IsPass
		{
			get; set;
		}
		/// <summary>
		/// 置顶
		/// </summary>
		public int IsTop
		{
			get; set;
		}
		/// <summary>
		/// 发布时间
		/// </summary>
		public DateTime AddTime
		{
			get; set;
		}

	}
}
