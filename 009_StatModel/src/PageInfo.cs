namespace Stat.Model
{
    /// <summary>
    /// 分页类
    /// </summary>
    public class PageInfo
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PageInfo()
        {
            // Page 1 with 10 rows per page unless set otherwise.
            PageIndex = 1;
            PageSize = 10;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageSize">分页大小</param>
        public PageInfo(int pageSize)
        {
            PageIndex = 1;
            PageSize = pageSize;
        }

        /// <summary>
        /// 记录数
        /// </summary>
        public int RecordCount
        {
            get;
            set;
        }
        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            get;
            set;
        }
        /// <summary>
        /// 每页个记录数
        /// </summary>
        public int PageSize
        {
            get;
            set;
        }
        /// <summary>
        /// 当前页
        /// </summary>
        public int PageIndex
        {
            get;
            set;
        }
        /// <summary>
        /// Url附加参数
        /// </summary>
        public string UrlParam
        {
            get;
            set;
        }
        /// <summary>
        /// 排序方式0升序1降序
        /// </summary>
        public int SortType
        {
            get;
            set;
        }
    }
}
