using System;

namespace Stat.Model
{
	/// <summary>
	/// 企业介绍
	/// </summary>
	public class Company
	{
		/// <summary>
		/// Company profile. Each text field holds a whole section, and IsPass and IsTop are int
		/// flags.
		/// </summary>
		public int ID
		{
            get;
			set;
		}
		/// <summary>
		/// 企业介绍
		/// </summary>
		public string About
		{
			get; set;
		}
		/// <summary>
		/// 产品分析
		/// </summary>
		public string Product
		{
			get; set;
		}
		/// <summary>
		/// 广告方案
		/// </summary>
		public string Advertise
		{
			get; set;
		}
		/// <summary>
		/// 联系方式
		/// </summary>
		public string Contacts
		{
			get; set;
		}
		/// <summary>
		/// 通过审核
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
