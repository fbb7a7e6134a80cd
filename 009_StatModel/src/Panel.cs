namespace Stat.Model
{
    /// <summary>
    /// 统计面板
    /// </summary>
    public class Panel
    {
        /// <summary>
        /// 潜在客户
        /// </summary>
        public string ProbablyUrl
        {
            get;
            set;
        }
        /// <summary>
        /// 今日日期参数
        /// </summary>
        public string TdTimePara
        {
            get;
            set;
        }
        /// <summary>
        /// 昨日日期参数
        /// </summary>
        public string YdTimePara
        {
            get;
            set;
        }
        /// <summary>
        /// 最近7天日期参数
        /// </summary>
        public string N7dTimePara
        {
            get;
            set;
        }
        /// <summary>
        /// 当月日期参数
        /// </summary>
        public string MdTimePara
        {
            get;
            set;
        }
        /// <summary>
        /// 最近30天日期参数
        /// </summary>
        public string N30dTimePara
        {
            get;
            set;
        }
        /// <summary>
        /// 当日时段统计
        /// </summary>
        public string Hour
        {
            get;
            set;
        }
        /// <summary>
        /// 在线统计
        /// </summary>
        public string Online
        {
            get;
            set;
        }
        /// <summary>
        /// 在线分页
        /// </summary>
        public string OnlinePage
        {
            get;
            set;
        }
        /// <summary>
        /// n级来源
        /// </summary>
        public string NReferer
        {
            get;
            set;
        }
        /// <summary>
        /// 搜索引擎
        /// </summary>
        public string Engine
        {
            get;
            set;
        }
        /// <summary>
        /// 搜索引擎关键词
        /// </summary>
        public string Keyword
        {
            get;
            set;
        }
        /// <summary>
        /// 搜索引擎列表
        /// </summary>
        public string EngineList
        {
            get;
            set;
        }
        /// <summary>
        /// 一级来路域名
        /// </summary>
        public string Domain
        {
            get;
            set;
        }
        /// <summary>
        /// 二级来路URL
        /// </summary>
        public string RPage
        {
            get;
            set;
        }
        /// <summary>
        /// N级来路域名
        /// </summary>
        public string TReferer
        {
            get;
            set;
        }
        /// <summary>
        /// 浏览器列表
        /// </summary>
        public string Brows
        {
            get;
            set;
        }
        /// <summary>
        /// 操作系统列表
        /// </summary>
        public string System
        {
            get;
            set;
        }
        /// <summary>
        /// 屏显统计
        /// </summary>
        public string Resolve
        {
            get;
            set;
        }
        /// <summary>
        /// 联网模式
        /// </summary>
        public string Tele
        {
            get;
            set;
        }
        /// <summary>
        /// 地区统计
        /// </summary>
        public string Province
        {
            get;
            set;
        }
        /// <summary>
        /// 语言统计
        /// </summary>
        public string Lang
        {
            get;
            set;
        }
        /// <summary>
        /// 色深统计
        /// </summary>
        public string ColorDepth
        {
            get;
            set;
        }
        /// <summary>
        /// IP统计
        /// </summary>
        public string UserIP
        {
            get;
            set;
        }
        /// <summary>
        /// 回头客统计
        /// </summary>
        public string Returnuser
        {
            get;
            set;
        }
        /// <summary>
        /// Alexa工具条
        /// </summary>
        public string Alexa
        {
            get;
            set;
        }
        /// <summary>
        /// JAVA统计
        /// </summary>
        public string JavaApplet
        {
            get;
            set;
        }
        /// <summary>
        /// .net版本
        /// </summary>
        public string ClrVersion
        {
            get;
            set;
        }
        /// <summary>
        /// 最受欢迎页面
        /// </summary>
        public string PvTop
        {
            get;
            set;
        }
        /// <summary>
        /// 活跃网民
        /// </summary>
        public string IPStat
        {
            get;
            set;
        }
        /// <summary>
        /// UV统计
        /// </summary>
        public string UVStat
        {
            get;
            set;
        }
        /// <summary>
        /// 最近流失客户
        /// </summary>
        public string Exit
        {
            get;
            set;
        }
        /// <summary>
        /// 最近进入
        /// </summary>
        public string Enter
        {
            get;
            set;
        }
        /// <summary>
        /// 最近浏览
        /// </summary>
        public string Vpage
        {
            get;
            set;
        }
    }
}
