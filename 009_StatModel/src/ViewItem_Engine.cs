/*
 * A mutable record that pairs an engine ID and keyword with the visitor's ip and mac strings. It
 * has no logic and stores every value as assigned.
 */
namespace Stat.Model
{
	/// <summary>
	/// 数据统计 
    /// 搜索引擎ID
	/// </summary>
	public class ViewItem_Engine
	{


		public int id
		{
			get; set;
		}
		public int SoID
		{
			get; set;
		}
		public int BranId
		{
			get; set;
		}
		public string soKeyWord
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
    }
}
