/*
 * A mutable message record with no logic. IsPass and IsTop are ints, so any value is stored as
 * assigned and its meaning is left to callers.
 */
using System;

namespace Stat.Model
{
	/// <summary>
	/// 留言本
	/// </summary>
	public class Message
	{
		public int ID
		{
            get;
			set;
		}
		public string title
		{
			get; set;
		}
		public string Author
		{
			get; set;
		}
		public string Source
		{
			get; set;
		}
		public string content
		{
			get; set;
		}
		public int IsPass
		{
			get; set;
		}
		public int IsTop
		{
			get; set;
		}
		public DateTime AddTime
		{
			get; set;
		}

	}
}
