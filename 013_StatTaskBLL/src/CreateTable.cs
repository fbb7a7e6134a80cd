/*
 * Builds the gather database's visit tables View_<year>_<month>_<day> for today and tomorrow, so
 * that tomorrow's exists before midnight: the script named by the appSetting CreateTableSqlFile
 * (beside the program) is cut into batches by SqlFile.GetSql with the table's name put in, and
 * each batch runs through SqlFile.ExecuteSql_ToCreateTable. Every outcome goes to the log.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using Stat.Task.DAL;

namespace Stat.Task.BLL
{
    public static class CreateTable
    {
        /// <summary>
        /// 建立今天和明天的访问记录表
        /// </summary>
        public static void Create()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "" + ConfigurationManager.AppSettings["CreateTableSqlFile"]);
            for (int i = 0; i < 2; i++)
            {
                DateTime day = DateTime.Today.AddDays(i);
                string table = "View_" + day.Year + "_" + day.Month + "_" + day.Day;
                try
                {
                    ArrayList sqls = SqlFile.GetSql(file, table);
                    if (sqls == null)
                    {
                        Log.Instance.SaveLog("建表脚本不存在：" + file);
                        return;
                    }
                    foreach (string sql in sqls)
                    {
                        Log.Instance.SaveLog("建表 " + table + "：" + SqlFile.ExecuteSql_ToCreateTable(sql));
                    }
                    Log.Instance.SaveLog("建表 " + table + "：执行了 " + sqls.Count + " 段SQL");
                }
                catch (Exception ex)
                {
                    Log.Instance.SaveLog("建表 " + table + " 出错：" + ex.Message);
                }
            }
        }
    }
}
