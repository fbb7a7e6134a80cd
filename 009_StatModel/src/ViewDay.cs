/*
 * A mutable per-day aggregate record of counters, date parts and int flags. The three-argument
 * constructor fills only vYear, vMonth and vDay. It does not compute vDate, vWeek or vWeekday from
 * them, so callers must set those separately. The parameterless constructor leaves every member at
 * its default.
 */
using System;

namespace Stat.Model
{
	/// <summary>
    /// 每天域统计
	/// </summary>
	public class ViewDay
	{
		public ViewDay(int y, int m, int d)
		{
			vYear = y; vMonth = m; vDay = d;
		}
		public ViewDay()
		{
		}
		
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
		public int vWeek
		{
			get; set;
		}
		/// <summary>
		/// vWeekday is a byte while vWeek is an int, so assigning an int day number needs an
		/// explicit cast.
		/// </summary>
		public byte vWeekday
		{
			get; set;
		}
		public DateTime vDate
		{
			get; set;
		}
		/// <summary>
		/// 是否周统计
		/// </summary>
		public int IsWeek
		{
			get; set;
		}
		/// <summary>
		/// 是否周天统计
		/// </summary>
		public int IsWeekDay
		{
			get; set;
		}
		/// <summary>
		/// 是否月统计
		/// </summary>
		public int IsMonth
		{
			get; set;
		}
		/// <summary>
		/// 是否年统计
		/// </summary>
		public int IsYear
		{
			get; set;
		}
		/// <summary>
		/// AVG and Percent are floats, so they keep only about seven significant digits.
		/// </summary>
		public float AVG
		{
			get; set;
		}
		public float Percent
		{
			get; set;
		}
        public int Webid
        {
            get;
            set;
        }
        public string WebName
        {
            get;
            set;
        }
        public string WebUrl
        {
            get;
            set;
        }
	}
}
