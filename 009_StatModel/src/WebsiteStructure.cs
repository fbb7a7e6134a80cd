using System;
namespace Stat.Model
{
	/// <summary>
	/// 网站目录结构
    /// --------------------------------------------------
    /// Expansion:
    ///  1. 当为首页时:表示是否开启网站目录;
    ///  2. 当为分类目录时:表示是否开启分类统计;
    ///  3. 页面url::表示是否开启栏目监控;
	/// </summary>
	public class WebsiteStructure
	{
        /// <summary>
        /// 数据库地址
        /// </summary>
        public string Data_Action
        {
            get;
            set;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int id
        {
            get;
            set;
        }
        /// <summary>
        /// 所属网站ID
        /// </summary>
        public int Webid
        {
            get;
            set;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
		/// 匹配规则
		/// </summary>
        public string Rule
        {
            get;
            set;
        }
        /// <summary>
        /// 类型
        /// </summary>
        public int Type
        {
            get;
            set;
        }
        /// <summary>
        /// Expansion:
        /// 1. 当为首页时:表示是否开启网站目录;
        /// 2. 当为分类目录时:表示是否开启分类统计;
        /// 3. 页面url::表示是否开启栏目监控;
        /// </summary>
        public int Sort
        {
            get;
            set;
        }
        /// <summary>
        /// 备用
        /// </summary>
        public int IsUse
        {
            get;
            set;
        }
        /// <summary>
        /// 备用
        /// </summary>
        public int AddUserId
        {
            get;
            set;
        }
        public DateTime? AddTime
        {
            get;
            set;
        }
        
	}

    /// <summary>
    /// 目录结构统计类
    /// </summary>
    public class StatStructure
    {
        /// <summary>
        /// 目录ID
        /// </summary>
        public int id
        {
            get;
            set;
        }
        public string Rule
        {
            get;
            set;
        }
        /// <summary>
        /// 增加修改用户的权限类型
        /// 1分类目录2查看目录
        /// </summary>
        public int Type
        {
            get;
            set;
        }
    }
}
