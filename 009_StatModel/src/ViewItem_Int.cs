/*
 * A mutable record for one int-keyed item hit, holding ItemID, the visitor's ip and mac,
 * View_Alone and vDay. It has no logic, and vDay is a plain int with no range check.
 */
namespace Stat.Model
{
	/// <summary>
	/// 数据统计 
    /// int值
	/// </summary>
	public class ViewItem_Int
	{


		public int id
		{
			get; set;
		}
        public int ItemID
        {
            get; set;
        }
        public string ip
        {
            get; set;
        }
        public string mac
        {
            get; set;
        }
        /// <summary>
        /// 5分钟过滤标示符
        /// </summary>
        public int View_Alone
        {
            get; set;
        }
        public int vDay
        {
            get; set;
        }
		 

	}
}
