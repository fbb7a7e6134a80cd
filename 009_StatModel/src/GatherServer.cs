/*
 * A mutable record for one data server with no logic. Every value, including DbAction, is stored
 * exactly as assigned.
 */
using System;
namespace Stat.Model
{
	/// <summary>
	/// 数据服务器
	/// </summary>
	public class GatherServer
	{
		public int ID
		{
			get; set;
		}
		/// <summary>
		/// 优先速度
		/// </summary>
		public int Speed
		{
			get; set;
		}
		public string ServerName
		{
			get; set;
		}
		public string ServerDomain
		{
			get; set;
		}
		/// <summary>
		/// IsUse and IsOpen are ints, not bools, so nothing here limits them to 0 or 1.
		/// </summary>
		public int IsUse
		{
			get; set;
		}
		public int IsOpen
		{
			get; set;
		}
		public DateTime Addtime
		{
			get; set;
		}
		/// <summary>
		/// 备用
		/// </summary>
		public string Expansion
		{
			get; set;
		}
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string DbAction
        {
            get;
            set;
        }
    }
}
