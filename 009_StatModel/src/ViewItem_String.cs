/*
 * A mutable record for one string-keyed item hit. It mirrors ViewItem_Int but has ItemName in
 * place of ItemID and no vDay. It has no logic, and Soid is still a settable int that defaults to
 * zero.
 */
namespace Stat.Model
{
	/// <summary>
	/// 数据统计 
    /// 来源域名
	/// </summary>
	public class ViewItem_String
	{


		public int id
		{
			get; set;
		}
        public string ItemName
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
        /// <summary>
        /// 已加ID统计，无用
        /// </summary>
        public int Soid
        {
            get;
            set;
        }

	}
}
