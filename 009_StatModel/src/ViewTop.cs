/*
 * A mutable record of per-site totals plus, for each measure, a top value and a DateTime. The
 * totals are longs but each top value is an int, so a top figure above int.MaxValue (2147483647)
 * cannot be stored even though the matching total can. No logic links the totals, tops, times or
 * DaySum.
 */
using System;

namespace Stat.Model
{
	public class ViewTop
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
		public long pvCount
		{
			get; set;
		}
		public long ipCount
		{
			get; set;
		}
		public long uvCount
		{
			get; set;
		}
		public long nuvCount
		{
			get; set;
		}
		public long timeCount
		{
			get; set;
		}
		public long otimeCount
		{
			get; set;
		}
		public int PVtop
		{
			get; set;
		}
		public DateTime PVtime
		{
			get; set;
		}
		public int IPtop
		{
			get; set;
		}
		public DateTime IPtime
		{
			get; set;
		}
		public int UVtop
		{
			get; set;
		}
		public DateTime UVtime
		{
			get; set;
		}
		public int NuvTop
		{
			get; set;
		}
		public DateTime NuvTime
		{
			get; set;
		}
		public int timeTop
		{
			get; set;
		}
		public DateTime timeTime
		{
			get; set;
		}
		public int otimeTop
		{
			get; set;
		}
		public DateTime otimeTime
		{
			get; set;
		}
		public int DaySum
		{
			get; set;
		}

	}
}
