namespace Stat.Model
{
    /// <summary>
    /// 潜在客户实体
    /// </summary>
    public class Probably
    {
        /// <summary>
        /// PV总数
        /// </summary>
        public int SumPV
        {
            get;
            set;
        }
        /// <summary>
        /// IP总数
        /// </summary>
        public int SumIP
        {
            get;
            set;
        }
        /// <summary>
        /// UV总数
        /// </summary>
        public int SumUV
        {
            get;
            set;
        }
        /// <summary>
        /// 回头客总数
        /// </summary>
        public int SumNUV
        {
            get;
            set;
        }
        /// <summary>
        /// 访问时间总数
        /// </summary>
        public int SumTim
        {
            get;
            set;
        }
        /// <summary>
        /// 时间游离总数
        /// </summary>
        public int SumoTim
        {
            get;
            set;
        }
        /// <summary>
        /// 平均浏览数
        /// </summary>
        public float SumPvAVG
        {
            get;
            set;
        }
        /// <summary>
        /// 浏览最高
        /// </summary>
        public string HightPV
        {
            get;
            set;
        }
        /// <summary>
        /// IP数最高
        /// </summary>
        public string HightIP
        {
            get;
            set;
        }
        /// <summary>
        /// UV最高
        /// </summary>
        public string HightUV
        {
            get;
            set;
        }
        /// <summary>
        /// 回头客最高
        /// </summary>
        public string HightNUV
        {
            get;
            set;
        }
        /// <summary>
        /// 用户数高
        /// </summary>
        public string HightTim
        {
            get;
            set;
        }
        /// <summary>
        /// o时间高
        /// </summary>
        public string HightoTim
        {
            get;
            set;
        }
        /// <summary>
        /// 浏览量最高
        /// </summary>
        public float HightPvAVG
        {
            get;
            set;
        }
        /// <summary>
        /// 日均浏览
        /// </summary>
        public float DayPvAVG
        {
            get;
            set;
        }
        /// <summary>
        /// 日均IP
        /// </summary>
        public float DayIpAVG
        {
            get;
            set;
        }
        /// <summary>
        /// 日均UV
        /// </summary>
        public float DayUvAVG
        {
            get;
            set;
        }
        /// <summary>
        /// 均回头客
        /// </summary>
        public float DayNUvAVG
        {
            get;
            set;
        }
        /// <summary>
        /// 均停留时间
        /// </summary>
        public float DayTimAVG
        {
            get;
            set;
        }
        /// <summary>
        /// 日均时间游离
        /// </summary>
        public float DayoTimAVG
        {
            get;
            set;
        }
        /// <summary>
        /// 最近1天PV，IP
        /// </summary>
        public string yjTdIP
        {
            get;
            set;
        }
        /// <summary>
        /// 最近1天PV，IP
        /// </summary>
        public string yjTdPV
        {
            get;
            set;
        }
        /// <summary>
        /// 平台排名
        /// </summary>
        public int Webrank
        {
            get;
            set;
        }
        /// <summary>
        /// 统计天数
        /// </summary>
        public int DaySum
        {
            get;
            set;
        }
    }
}
