/*
 * Turns the rows that ViewItem reads into ViewItem_Int or ViewItem_String items keyed by one
 * column: the data layer's own readers (Stat.SQLServerDAL.ViewItems) under the names 014 calls.
 */
namespace Stat.Task.DAL
{
    /// <summary>
    /// 点击记录转统计项
    /// </summary>
    public class ModelTask
    {
        /// <summary>
        /// 按整数列分组的项目
        /// </summary>
        public class GetInt : Stat.SQLServerDAL.ViewItems.GetInt { }

        /// <summary>
        /// 按字符列分组的项目
        /// </summary>
        public class GetString : Stat.SQLServerDAL.ViewItems.GetString { }
    }
}
