using System;
namespace Stat.Model
{
	/// <summary>
	/// 广告位
	/// </summary>
	public class AD
	{
		public int ID
		{
			get; set;
		}
		/// <summary>
		/// 标题
		/// </summary>
		public string Title
		{
			get; set;
		}
		/// <summary>
		/// 广告代码
		/// </summary>
		public string Code
		{
			get; set;
		}
		/// <summary>
		/// 显示位置
		/// </summary>
		public int Posit
		{
			get; set;
		}
		/// <summary>
		/// 状态
		/// </summary>
		public int State
		{
			get; set;
		}
		/// <summary>
		/// 发布时间
		/// </summary>
		public DateTime Addtime
		{
			get; set;
		}
    }
}
