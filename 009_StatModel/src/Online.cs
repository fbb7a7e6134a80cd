namespace Stat.Model
{
    /// <summary>
    /// 在线统计
    /// </summary>
    public class Online
    {
        /// <summary>
        /// 记录ID
        /// </summary>
        public int Id
        {
            get;
            set;
        }
        /// <summary>
        /// 访客
        /// </summary>
        public string IP
        {
            get;
            set;
        }
        /// <summary>
        /// 联网方式
        /// </summary>
        public string ISP
        {
            get;
            set;
        }
        /// <summary>
        /// 访客地区
        /// </summary>
        public string Area
        {
            get;
            set;
        }
        /// <summary>
        /// 详细地区
        /// </summary>
        public string Address
        {
            get;
            set;
        }
        /// <summary>
        /// 访客编码
        /// </summary>
        public string Mac
        {
            get;
            set;
        }
        /// <summary>
        /// 浏览时间
        /// </summary>
        public int vMinute
        {
            get;
            set;
        }
    }
}
