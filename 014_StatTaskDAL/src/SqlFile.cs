/*
 * Splits a SQL script file into batches, then runs a batch against the gather database. GetSql
 * cuts the script at lines equal to a decoded marker. It replaces a decoded placeholder in each
 * batch with the table name and returns the batches in file order. ExecuteSql_ToCreateTable runs
 * one such string and returns a result text, so a failing command does not throw.
 */
using System;
using System.IO;
using System.Collections;
using System.Data.SqlClient;

namespace Stat.Task.DAL
{
    public class SqlFile
    {
        public SqlFile()
        {
        }

        /// <summary>
        /// Returns null if the file is missing. Blank lines are dropped, and every other line is
        /// added with a decoded line ending. Text after the last marker is never added, so a script
        /// must end with the marker for its final batch to be kept. For example, lines A, marker, B
        /// give one batch holding only A.
        /// </summary>
        public static ArrayList GetSql(string varFileName, string TableName)
        {
            if (!File.Exists(varFileName)) return null;
            StreamReader objReader = File.OpenText(varFileName);
            ArrayList result = new ArrayList();
            string strLine = "";
            string tmpLine = "";
            while (objReader.Peek() > -1)
            {
                tmpLine = objReader.ReadLine();
                if (tmpLine != "")
                {
                    if (tmpLine != GlobalConfigHelp.ConfigHelper.DecodeString("RwBPAA=="))
                    {
                        strLine += tmpLine;
                        strLine += GlobalConfigHelp.ConfigHelper.DecodeString("DQAKAA==");
                    }
                    else
                    {
                        // The replacement runs on the whole joined batch, so the placeholder is
                        // replaced wherever it appears and however often.
                        strLine = strLine.Replace(GlobalConfigHelp.ConfigHelper.DecodeString("QABUAGEAYgBsAGUATgBhAG0AZQA="), TableName);
                        result.Add(strLine);
                        strLine = "";
                    }
                }
            }
            objReader.Close();
            return result;
        }


        /// <summary>
        /// Returns a decoded success text, or a decoded prefix followed by the SQL and the
        /// exception message. Opening the connection and changing the database happen before the
        /// try, so failures there throw to the caller.
        /// </summary>
        public static string ExecuteSql_ToCreateTable(string Sql)
        {
            string conn = Stat.DBUtility.SqlHelper.ConnectionStringCurrentGather;
            SqlConnection myConn = new SqlConnection(conn);
            myConn.Open();
            SqlCommand myCommand = new SqlCommand(Sql, myConn);

            // Switches to the database named inside the connection string, which GetDatabaseName
            // extracts.
            try
            {
                myCommand.Connection.ChangeDatabase(GetDatabaseName(conn));
            }
            catch
            {
                myConn.Close();
                throw;
            }


            try
            {
                myCommand.ExecuteNonQuery();
                return GlobalConfigHelp.ConfigHelper.DecodeString("bwBrAA==");
            }
            catch (Exception ex)
            {
                return GlobalConfigHelp.ConfigHelper.DecodeString("Z2JMiBr/") + Sql + GlobalConfigHelp.ConfigHelper.DecodeString("AjBDAEMAUwBUAEEAVABfAEUAUgBSABr/") + ex.Message;
            }
            finally
            {
                // Runs for both outcomes, so the connection is closed whether the command
                // succeeded or failed.
                myCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Takes the text after a decoded key up to the next decoded terminator. If no terminator
        /// follows, IndexOf returns -1 and Substring throws.
        /// </summary>
        private static string GetDatabaseName(string db)
        {
            string dataBase = db;

            dataBase = dataBase.Substring(dataBase.IndexOf(GlobalConfigHelp.ConfigHelper.DecodeString("QwBhAHQAYQBsAG8AZwA9AA==")) + 8);
            dataBase = dataBase.Substring(0, dataBase.IndexOf(GlobalConfigHelp.ConfigHelper.DecodeString("OwA=")));
            return dataBase;
        }


    }
}
