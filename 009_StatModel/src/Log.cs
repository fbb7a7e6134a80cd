/*
 * A serializable log-entry record whose three constructors prefill different sets of properties;
 * all other members are plain auto-properties. The parameterless constructor sets Name, Value and
 * Expansion to empty strings. The other two set DbAction, Name, Expansion and Type, and only the
 * four-argument form also fills Value. AddTime is nullable, so an entry built by any constructor
 * has no time until a caller assigns one.
 */
using System;

namespace Stat.Model
{
    /// <summary>
    /// 实体类 系统日志
    /// </summary>
    [Serializable]
    public class Log
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Log()
        {
            // These are empty strings rather than null, so a default-built entry can be read
            // without null checks on them. DbAction is not set here and stays null.
            Name = "";
            Value = "";
            Expansion = "";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Log(string action, string name, int type)
        {
            // Value is not assigned in this constructor, so it stays null, unlike after the
            // parameterless constructor, which sets it to an empty string.
            this.DbAction = action;
            this.Name = name;
            this.Expansion = "";
            this.Type = type;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Log(string action, string name, string strValue, int type)
        {
            this.DbAction = action;
            this.Name = name;
            this.Value = strValue;
            this.Expansion = "";
            this.Type = type;
        }

        /// <summary>
        /// 数据库访问地址
        /// </summary>
        public string DbAction
        {
            get;
            set;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int ID
        {
            set;
            get;
        }
        /// <summary>
        /// 操作名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 操作内容
        /// </summary>
        public string Value
        {
            set;
            get;
        }
        /// <summary>
        /// 类型(类型是按复合状态值处理)10用户操作，11用户登录，12管理员登录,20继承操作。详参见:EnumUserType
        /// </summary>
        public int Type
        {
            // The value is stored as given; nothing here checks it against the listed codes.
            get;
            set;
        }
        /// <summary>
        /// 站内ID
        /// </summary>
        public int Webid
        {
            set;
            get;
        }
        /// <summary>
        /// 添加用户
        /// </summary>
        public int UserID
        {
            get;
            set;
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime? AddTime
        {
            get;
            set;
        }
        /// <summary>
        /// 备用
        /// </summary>
        public string Expansion
        {
            get;
            set;
        }
    }
}
