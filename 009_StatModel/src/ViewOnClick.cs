/*
 * Holds one page-view record as a set of independent fields. Each field is a private backing field
 * behind a public property that reads and writes it with no check or conversion. Nothing is
 * computed here: callers fill every field, and any agreement between fields is kept only by
 * whoever sets them, such as the time parts matching the full view time. A new record has every
 * number at zero, every string null and both times at DateTime.MinValue, which fits the "0 when
 * not recorded" convention in the field notes.
 */
using System;

namespace Stat.Model
{   /// <summary>
    /// 用户来自页面信息
    /// </summary>
    public class ViewOnClick
    {
        #region
        /// <summary>
        /// 用户产生编号--在整个系统中唯-的编号,只有程序生成，记录不能人为修改
        /// </summary>
        private long dr;
        /// <summary>
        /// id is a long, so it can hold values far past the int range used by WebId and the lookup
        /// ids below.
        /// </summary>
        public long id
        {
            get { return dr; }
            set { dr = value; }
        }
        /// <summary>
        /// 数据库id
        /// </summary>
        private int ds;
        public int WebId
        {
            get { return ds; }
            set { ds = value; }
        }
        /// <summary>
        /// 语言
        /// </summary>
        private string dt;
        public string Charset
        {
            get { return dt; }
            set { dt = value; }
        }
        /// <summary>
        /// 用户IP(要是网络IP)
        /// </summary>
        private string du;
        public string IP
        {
            get { return du; }
            set { du = value; }
        }
        private double dv;
        /// <summary>
        /// IPno is a double with no link in this class to IP; setting one never changes the other.
        /// </summary>
        public double IPno
        {
            get { return dv; }
            set { dv = value; }
        }
        /// <summary>
        /// 最后的URL地址，没有记录0
        /// </summary>
        private string dw;
        public string LastUrl
        {
            get { return dw; }
            set { dw = value; }
        }
        /// <summary>
        /// 当前URL，用户当前浏览的URL地址
        /// </summary>
        private string dx;
        public string CurrentUrl
        {
            get { return dx; }
            set { dx = value; }
        }
        /// <summary>
        /// 来自页面的域名
        /// </summary>
        private string dy;
        public string domain
        {
            get { return dy; }
            set { dy = value; }
        }
        /// <summary>
        /// 用户浏览器所使用的操作系统占前操作系统表里的 操作系统编号，
        /// 没有记录为0->自定义的占位历史系统编号先存着。
        /// </summary>
        private int dz;
        /// <summary>
        /// OperatingSystemId, BrowserId, ResolutionId and the other lookup ids are plain ints whose
        /// default is zero, so an id that was never set reads the same as the recorded "none"
        /// value.
        /// </summary>
        public int OperatingSystemId
        {
            get { return dz; }
            set { dz = value; }
        }
        /// <summary>
        /// 浏览器版本--对应浏览器类型编号占个浏览器表里的浏览器编码，
        /// 没有记录的0
        /// </summary>
        private int ea;
        public int BrowserId
        {
            get { return ea; }
            set { ea = value; }
        }
        /// <summary>
        /// 显示器分辨率--客户端显示器的分辨率列表(囸整形），设置表中的对应屏幕
        /// 分辨率的编号，没有记录为0 
        /// </summary>
        private int eb;
        public int ResolutionId
        {
            get { return eb; }
            set { eb = value; }
        }
        /// <summary>
        /// 搜索引整编号
        /// </summary>
        private int ec;
        public int EngineId
        {
            get { return ec; }
            set { ec = value; }
        }
        /// <summary>
        /// 搜索关键字
        /// </summary>
        private string ed;
        public string EngineKeyWord
        {
            get { return ed; }
            set { ed = value; }
        }
        /// <summary>
        /// 机器网卡Mac地址
        /// </summary>
        private string ee;
        public string Mac
        {
            get { return ee; }
            set { ee = value; }
        }
        /// <summary>
        /// 是否是当前的第一个浏览
        /// </summary>
        private int ef;
        /// <summary>
        /// View_Alone is an int, so values other than 0 and 1 are stored unchanged.
        /// </summary>
        public int View_Alone
        {
            get { return ef; }
            set { ef = value; }
        }
        /// <summary>
        /// 用户.Net CLR.Net 版本编号
        /// </summary>
        private int eg;
        public int NetClrVersionId
        {
            get { return eg; }
            set { eg = value; }
        }
        /// <summary>
        /// 语言编码
        /// </summary>
        private int eh;
        public int LanguageId
        {
            get { return eh; }
            set { eh = value; }
        }
        /// <summary>
        /// 色彩高度编号
        /// </summary>
        private int ei;
        public int ColorDepthId
        {
            get { return ei; }
            set { ei = value; }
        }
        /// <summary>
        /// Cookie状态可用，默认为０不可用
        /// </summary>
        private int ej;
        /// <summary>
        /// The Is* flags are ints, not bools, so any number is accepted. A new record reads 0 for
        /// each, which for IsCookies is the stated "not available" default.
        /// </summary>
        public int IsCookies
        {
            get { return ej; }
            set { ej = value; }
        }
        /// <summary>
        /// IE下Java是否可用
        /// </summary>
        private int ek;
        public int IsJava
        {
            get { return ek; }
            set { ek = value; }
        }
        /// <summary>
        ///  客户端脚本允许的状态 1 为允许 0为不允许
        /// </summary>
        private int el;
        public int IsJavaScript
        {
            get { return el; }
            set { el = value; }
        }
        /// <summary>
        /// 是否Alexa索引(谷歌ALexa索引）,１有来自alexa,默认为无0
        /// </summary>
        private int em;
        public int IsAlexa
        {
            get { return em; }
            set { em = value; }
        }
        /// <summary>
        /// 访问时间 年份
        /// </summary>
        private int en;
        /// <summary>
        /// VYear through VMinute hold the parts of the visit time separately from ViewTime and are
        /// never derived from it. A view at 14:05 needs VHour set to 14 and VMinute set to 5 as
        /// well as ViewTime, or anything grouping by the parts will disagree with the full time.
        /// </summary>
        public int VYear
        {
            get { return en; }
            set { en = value; }
        }
        /// <summary>
        /// 访问时间 下年中的月份
        /// </summary>
        private byte eo;
        /// <summary>
        /// VMonth, VWork and VHour are bytes, so they hold 0 to 255. A month of 12 or an hour of 23
        /// fits, and the setter does not reject values outside the calendar range.
        /// </summary>
        public byte VMonth
        {
            get { return eo; }
            set { eo = value; }
        }
        /// <summary>
        /// 访问时间 下年中的序数
        /// </summary>
        private int ep;
        public int VWeek
        {
            get { return ep; }
            set { ep = value; }
        }
        /// <summary>
        /// 访问时间 是否是周末.1是,0不是
        /// </summary>
        private byte eq;
        public byte VWork
        {
            get { return eq; }
            set { eq = value; }
        }
        /// <summary>
        /// 全年中的第几天
        /// </summary>
        private int er;
        public int VDay
        {
            get { return er; }
            set { er = value; }
        }
        /// <summary>
        /// 小时
        /// </summary>
        private byte es;
        public byte VHour
        {
            get { return es; }
            set { es = value; }
        }
        /// <summary>
        /// 当前小时内的某分钟
        /// </summary>
        private int et;
        public int VMinute
        {
            get { return et; }
            set { et = value; }
        }
        /// <summary>
        /// 访问时间的完整时间
        /// </summary>
        private DateTime eu;
        /// <summary>
        /// ViewTime and VLeaveTime are independent, and nothing here orders them. A VLeaveTime that
        /// is never set stays DateTime.MinValue, so VLeaveTime minus ViewTime comes out negative
        /// for such a record.
        /// </summary>
        public DateTime ViewTime
        {
            get { return eu; }
            set { eu = value; }
        }
        /// <summary>
        /// 离开时间
        /// </summary>
        private DateTime ev;
        public DateTime VLeaveTime
        {
            get { return ev; }
            set { ev = value; }
        }
        /// <summary>
        /// IP查询方法
        /// </summary>
        private int ew;
        /// <summary>
        /// IpTaskMode is stored exactly as given; the class attaches no meaning to its values.
        /// </summary>
        public int IpTaskMode
        {
            get { return ew; }
            set { ew = value; }
        }

        /// <summary>
        /// 国家Id
        /// </summary>
        private int ex;
        /// <summary>
        /// CoId and CtId are separate ints, and the class does not check that the city id belongs
        /// to the country id.
        /// </summary>
        public int CoId
        {
            get { return ex; }
            set { ex = value; }
        }
        /// <summary>
        /// 城市Id
        /// </summary>
        private int ey;
        public int CtId
        {
            get { return ey; }
            set { ey = value; }
        }
        #endregion
    }
}
