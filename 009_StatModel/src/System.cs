namespace Stat.Model
{
	/// <summary>
	/// 公共设置
	/// </summary>
	public class System
	{
		public int ID
		{
			get; set;
		}
		/// <summary>
		/// 平台名称
		/// </summary>
		public string WebName
		{
			get; set;
		}
		/// <summary>
		/// 平台域名
		/// </summary>
		public string WebUrl
		{
			get; set;
		}
		/// <summary>
		/// Logo
		/// </summary>
		public string WebLogo
		{
			get; set;
		}
		/// <summary>
		/// 版权
		/// </summary>
		public string WebFoot
		{
			get; set;
		}
		/// <summary>
		/// 是否允许用户注册
		/// </summary>
		public int IsReg
		{
			get; set;
		}
		/// <summary>
		/// 是否停止服务
		/// </summary>
		public int IsUse
		{
			get; set;
		}
		/// <summary>
		/// 启用统计
		/// </summary>
		public string Stat
		{
			get; set;
		}
		/// <summary>
		/// 显示统计区域
		/// </summary>
		public int ShowID
		{
			get; set;
		}
		/// <summary>
		/// 版权公共部分
		/// </summary>
		public string WebCopy
		{
			get; set;
		}
        /// <summary>
        /// 备用
        /// </summary>
        public string Expansion
        {
            get;
            set;
        }

        /// <summary>
        /// IP库任务模型（1为db数据库，2为本地，0为Api远程模式）
        /// </summary>
        public int IpTaskMode
        {
            get;
            set;
        }

        /// <summary>
        /// 密码是否MD5
        /// </summary>
        public bool IsUserPwdMD5
        {
            get;
            set;
        }    
        /// <summary>
        /// 采集延迟 本行为百分比
        /// </summary>
        public double Deferred
        {
            get;
            set;
        }
        /// <summary>
        /// 系统安全MD5验证
        /// </summary>
        public string SystemMD5
        {
            get;
            set;
        }
        /// <summary>
        /// 服务器列表字符串
        /// </summary>
        public string GatherServer
        {
            get;
            set;
        }
    }
}
