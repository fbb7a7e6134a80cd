namespace Stat.Model
{
	/// <summary>
	/// 统计数据类
	/// </summary>
    public class StatItem
	{
		/// <summary>
		/// 编号
		/// </summary>
		public int ID
		{
			get; set;
		}
		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{
			get; set;
		}
		/// <summary>
		/// PV统计
		/// </summary>
		public long PvCount
		{
			get; set;
		}
		/// <summary>
		/// IP统计
		/// </summary>
		public long IpCount
		{
			get; set;
		}
		/// <summary>
		/// UV统计
		/// </summary>
		public long UvCount
		{
			get; set;
		}
		/// <summary>
		/// 回头客统计
		/// </summary>
		public long NuvCount
		{
			get; set;
		}
		/// <summary>
		/// 停留时间
		/// </summary>
		public long TimCount
		{
			get; set;
		}
		/// <summary>
		/// 时间游离
		/// </summary>
		public long OtimCount
		{
			get; set;
		}
		/// <summary>
		/// 平均每人浏览
		/// </summary>
		public double PerPV
		{
			get; set;
		}
		/// <summary>
		/// 百分比
		/// </summary>
		public double Percent
		{
			get; set;
		}
		/// <summary>
		/// 关键词统计用
		/// </summary>
		public int KeyCount
		{
			get; set;
		}
		/// <summary>
		/// 搜索引擎ID
		/// </summary>
		public int EngineID
		{
			get; set;
		}
		/// <summary>
		/// 搜索引擎关键词
		/// </summary>
		public string EngineKeyword
		{
			get; set;
		}
		/// <summary>
		/// 年
		/// </summary>
		public int Vyear
		{
			get; set;
		}
		/// <summary>
		/// 月
		/// </summary>
		public int Vmonth
		{
			get; set;
		}
		/// <summary>
		/// 日
		/// </summary>
		public int Vday
		{
			get; set;
		}
        /// <summary>
        /// 地区编号
        /// </summary>
        public string AreaNo
        {
            get;
            set;
        }
	}
}
