/*
 * A mutable per-hour aggregate record with no logic. vHour is an int and vDate is nullable, so a
 * row can exist with no date assigned.
 */
using System;

namespace Stat.Model
{
	/// <summary>
	/// 按小时统计
	/// </summary>
	public class ViewHour
	{
		public int id
		{
			get; set;
		}
		public int pvCount
		{
			get; set;
		}
		public int ipCount
		{
			get; set;
		}
		public int cusCount
		{
			get; set;
		}
		public int newCount
		{
			get; set;
		}
		public int timCount
		{
			get; set;
		}
		public int otimCount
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
		public int vHour
		{
			get; set;
		}
		public DateTime? vDate
		{
			get; set;
		}
	}
}
