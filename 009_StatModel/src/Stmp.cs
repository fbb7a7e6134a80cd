namespace Stat.Model
{
    /// <summary>
    /// 邮件服务器
    /// </summary>
    public class Stmp
    {
        public int ID
        {
            get;
            set;
        }
        /// <summary>
        /// 邮箱名称
        /// </summary>
        public string MailName
        {
            get;
            set;
        }
        /// <summary>
        /// 邮箱账号
        /// </summary>
        public string UserName
        {
            get;
            set;
        }
        /// <summary>
        /// 邮箱密码
        /// </summary>
        public string MailPass
        {
            get;
            set;
        }
        /// <summary>
        /// 服务器
        /// </summary>
        public string MailSmtp
        {
            get;
            set;
        }
        /// <summary>
        /// 邮件标题
        /// </summary>
        public string Title
        {
            get;
            set;
        }
        /// <summary>
        /// 邮件内容
        /// </summary>
        public string MailContent
        {
            get;
            set;
        }
        /// <summary>
        /// 状态
        /// </summary>
        public int State
        {
            get;
            set;
        }
        /// <summary>
        /// 本系统标识号
        /// </summary>
        public int SystemID
        {
            get;
            set;
        }
    }
}
