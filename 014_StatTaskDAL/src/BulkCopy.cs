/*
 * Copies a filled DataTable into a table of the given database with SqlBulkCopy. The field lists
 * name the columns: selectFields the DataTable's, checkFields the target's, in the same order.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Stat.Task.DAL
{
    public class BulkCopy
    {
        /// <summary>
        /// 批量写入数据表，成功返回true
        /// </summary>
        public static bool SaveTable(string conn, DataTable dataTable, string tableName, string selectFields, string checkFields)
        {
            char[] split = { '|', ',' };
            string[] source = selectFields.Split(split, StringSplitOptions.RemoveEmptyEntries);
            string[] target = checkFields.Split(split, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                using (SqlBulkCopy copy = new SqlBulkCopy(conn))
                {
                    copy.DestinationTableName = tableName;
                    for (int i = 0; i < source.Length && i < target.Length; i++)
                    {
                        copy.ColumnMappings.Add(source[i], target[i]);
                    }
                    copy.WriteToServer(dataTable);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
