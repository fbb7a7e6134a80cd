/*
 * A plain data holder with no logic: it carries an int ID, string table, field and keyword
 * settings, and an int sort setting. No range check is done, so any value is kept as assigned.
 */
namespace Stat.Model
{
    /// <summary>
    /// 数据库查询条件返回
    /// </summary>
    public class Database
    {
        public int DatabaseId
        {
            get; set;
        }
        public string Datatable
        {
            get; set;
        }
        public string QueryField
        {
            get; set;
        }
        public string SortField
        {
            get; set;
        }
        public int SortStype
        {
            get; set;
        }
        public string GetField
        {
            get; set;
        }

        public string Keyword
        {
            get; set;
        }
    }
}
