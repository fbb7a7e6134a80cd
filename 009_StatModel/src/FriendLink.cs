using System;

namespace Stat.Model
{
	/// <summary>
	/// 友情链接
	/// </summary>
	public class FriendLink
	{
		/// <summary>
		/// A friendly link. State, Style, cType and Position are stored as plain ints with no enum
		/// here.
		/// </summary>
		public int id
		{
			get; set;
		}
		public string LinkName
		{
			get; set;
		}
		public string LinkURL
		{
			get; set;
		}
		public string LinkImgPath
		{
			get; set;
		}
		public string LinkInfo
		{
			get; set;
		}
		/// <summary>
		/// Ordering value for display; nothing here enforces that it is unique.
		/// </summary>
		public int OrderNum
		{
			get; set;
		}
		public int State
		{
			get; set;
		}
		/// <summary>
		/// 风格
		/// </summary>
		public int Style
		{
			get; set;
		}
		/// <summary>
		/// 类型
		/// </summary>
		public int cType
		{
			get; set;
		}
		/// <summary>
		/// 显示位置
		/// </summary>
		public int Position
		{
			get; set;
		}
		/// <summary>
		/// 添加时间
		/// </summary>
		public DateTime AddTime
		{
			get; set;
		}

	}
}
