/*
 * Drives per-website statistics jobs and keeps text logs of how they went. Callers fetch the
 * website ids for a time range and take task descriptors from TaskList or IP. They then run
 * TaskItem, TaskDay, TaskHour or TaskIP, each of which forwards the work to DayTask and returns
 * its boolean result. Around that, the methods append notes to files whose paths start from the
 * process's current working directory, so the log location depends on where the process was
 * started. The class keeps no mutable state; its one static field is a data-access object created
 * once when the type is initialised.
 */
using System;
using System.Data;

namespace Stat.Task.BLL
{
    public class Common
    {
        /// <summary>
        /// Shared by GetWebidList only; DayTask holds its own separate instance, and the two date
        /// lookups at the end build fresh objects instead.
        /// </summary>
        private static readonly Stat.IDAL.IStatTask statTask = DALFactory.AbstractFactory.GetInstance().CreateStat();

        #region -= 网站ID =-
        public static DataTable GetWebidList(DateTime st, DateTime et)
        {
            return statTask.GetTaskWebidList(st,et);
        }
        #endregion

        #region -= 表名 =-
        // 表名
        public static string[] TaskList()
        {
            // Each call allocates a new 19-element array and decodes every entry again, so a
            // caller may change the returned array without affecting later calls.
            string[] s = new string[19];
            s[0] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcARQBuAGcAaQBuAGUAfABTAG8AaQBkAHwAc1EulVdbXE8aTnwAMgA=");
            s[1] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcAQgByAG8AdwBzAGUAcgB8AEIAcgBhAG4ASQBkAHwAT23IiWhWXE8aTnwAMAA=");
            s[2] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcAUwB5AHMAdABlAG0AfABPAHAAcgBJAGQAfADNZFxP+3zfflxPGk58ADAA");
            s[3] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcAUgBlAHMAbwBsAHYAZQB8AFAAeABJAGQAfAAGUqiPh3NcTxpOfAAwAA==");
            s[4] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcAQwBvAGwAdQBtAG4AfABDAG8ASQBkAHwAD2judlxPGk58ADAA");
            s[5] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcAQwBvAG4AdABlAG4AdAB8AEMAdABJAGQAfACFUblbXE8aTnwAMAA=");
            s[6] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcAUwBvAGkAZAB8AFMAbwBpAGQAfABlZ++NBlJ7fFxPGk58ADAA");
            s[7] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcATABhAG4AZwB1AGEAZwBlAHwATABhAG4AZwB8AO2LAIpcTxpOfAAwAA==");
            s[8] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcAQwBvAGwAbwByAEQAZQBwAHQAaAB8AEMAbwBsAG8AcgBEAGUAcAB0AGgAfACcmHKCKI3PkVxPGk58ADAA");
            s[9] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcAUgBlAHQAdQByAG4AdQBzAGUAcgB8AFYAaQBlAHcAXwBBAGwAbwBuAGUAfADeVjRZh3NcTxpOfAAwAA==");
            s[10] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcASgBhAHYAYQBBAHAAcABsAGUAdAB8AEkAcwBKAGEAdgBhAHwASgBhAHYAYQBBAHAAcABsAGUAdABcTxpOfAAwAA==");
            s[11] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcAQwBsAHIAVgBlAHIAcwBpAG8AbgB8AE4AZQB0AEYAVwB8AAIwbgBlAHQAr3ODWFxPGk58ADAA");
            s[12] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcAQQBsAGUAeABhAHwASQBzAEEAbABlAHgAYQB8AEEAbABlAHgAYQBcTxpOfAAwAA==");
            s[13] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcARABvAG0AYQBpAG4AfABEAG8AbQBhAGkAbgB8AGVn743fVw1UXE8aTnwAMQA=");
            s[14] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcAVQByAGwARgByAG8AbQB8AFUAcgBsAEYAcgBvAG0AfABlZ++NdZhil1xPGk58ADEA");
            s[15] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcAVQByAGwAUABhAGcAZQB8AFUAcgBsAFAAYQBnAGUAfADXU7+LdZhil1xPGk58ADEA");
            s[16] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcASQBQAHwAaQBwAHwAv4vulUkAUABcTxpOfAAxAA==");
            s[17] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcARQBuAHQAZQByAHwAVQByAGwAUABhAGcAZQB8AFF/2XplUeNTfAAxAA==");
            s[18] = StringDecoder.DecodeString("UwB0AGEAdABfAFYAaQBlAHcAUAByAG8AdgBpAG4AYwBlAHwAQQBkAGQAcgB8AP1WtlsBd/1OfAAxAA==");
            return s;
        }
        public static string[] IP()
        {
            string[] s = new string[1];
            s[0] = StringDecoder.DecodeString("UwB0AGEAdABfAEkAcwBJAHAAVABhAHMAawB8AFMAdABhAHQAXwBJAHMASQBwAFQAYQBzAGsAXwBUAG8AdABhAGwAaQA=");
            return s;
        }
        #endregion

        #region -= 事件日志 =-
        /// <summary>
        /// taskName needs at least four elements. Index 0 chooses the branch in DayTask.Do, 1 is
        /// passed on as the column name, 3 is the type that Do compares with "2", and 2 is used
        /// only in the failure note. A shorter array throws IndexOutOfRangeException while the
        /// arguments are evaluated, before Do runs.
        /// </summary>
        public static bool TaskItem(string[] taskName,Stat.Model.StatInfo model)
        {
            if (DayTask.Do(taskName[0], taskName[1], model,taskName[3]))
            {
                return true;
            }
            else
            {
                    // Unlike the day, hour and IP logs, this failure path has no date in it, so
                    // notes from every run accumulate in one file.
                    string logPath = System.IO.Directory.GetCurrentDirectory() + StringDecoder.DecodeString("XABUAGEAcwBrAEwAbwBnAFwASQB0AGUAbQBfAEUAUgBSAE8AUgAuAHQAeAB0AA==");
                    // The note holds the current time of day, the descriptor's label from index 2
                    // and the website id, joined with decoded separators.
                    string logContent = StringDecoder.DecodeString("YQB0ACAA") + System.DateTime.Now.ToLongTimeString() + StringDecoder.DecodeString("IAA=") + taskName[2];
                    logContent = logContent + StringDecoder.DecodeString("IAB3AGUAYgBJAEQAGv8=") + model.WebID + StringDecoder.DecodeString("DQAKAA==");
                    logContent += StringDecoder.DecodeString("IABFAFIAUgBPAFIAAf8NAAoADQAKAA==");
                    System.IO.File.AppendAllText(logPath, logContent);
                    return false;
            }
        }
        #endregion

        #region -= 数据执行日志 =-
        /// <summary>
        /// The file name carries model.StartTime's date rather than today's, so rerunning an
        /// earlier day appends to that day's file.
        /// </summary>
        public static bool TaskDay(Stat.Model.StatInfo model)
        {

            string logPath = System.IO.Directory.GetCurrentDirectory() + StringDecoder.DecodeString("XABUAGEAcwBrAEwAbwBnAFwARABhAHkAXwA=") + model.StartTime.ToShortDateString().Replace('/', '-') + StringDecoder.DecodeString("LgB0AHgAdAA=");
            string logContent = StringDecoder.DecodeString("YQB0ACAA") + System.DateTime.Now.ToLongTimeString() + StringDecoder.DecodeString("IAA=");
            if (DayTask.TaskDay(model))
            {
                // Successes are written only for website ids that are multiples of 100: for ids
                // 299, 300 and 301 only 300 leaves a note. Failures below are always written, but
                // that note carries no website id.
                if (model.WebID % 100 == 0)
                {
                    logContent = logContent +  model.WebID + StringDecoder.DecodeString("IABzAHUAYwBjAGUAZQBkAAH/DQAKAA==");
                    System.IO.File.AppendAllText(logPath, logContent);
                }
                return true;
            }
            else
            {
                logContent += StringDecoder.DecodeString("IAAI/wlnGZXvi9FTH3VcUGJrAf8J/w0ACgA=");
                System.IO.File.AppendAllText(logPath, logContent);
                return false;
            }

        }
        /// <summary>
        /// Nothing is logged on success. On failure the note goes to a file dated by the current
        /// clock, because this method has no model to take a date from.
        /// </summary>
        public static bool TaskIP( string ProName){

                if (DayTask.Tasking(ProName))
                {
                    return true;
                }
                else
                {

                    string logPath = System.IO.Directory.GetCurrentDirectory() + StringDecoder.DecodeString("XABUAGEAcwBrAEwAbwBnAFwASQBQAF8A") + System.DateTime.Now.ToShortDateString().Replace('/', '-') + StringDecoder.DecodeString("LgB0AHgAdAA=");
                    string logContent = StringDecoder.DecodeString("YQB0ACAA") + System.DateTime.Now.ToLongTimeString() + StringDecoder.DecodeString("IAA=") + ProName;
                    logContent += StringDecoder.DecodeString("IABlAHIAcgBvAHIAAf8NAAoA");
                    System.IO.File.AppendAllText(logPath, logContent);
                    return false; 
                }

        }
        /// <summary>
        /// Follows the same flow and logging rules as TaskDay, but the file name also carries
        /// model.StartTime.Hour, so each hour gets its own file. For a 09:00 start the hour part is
        /// 9, with no leading zero, because the int is concatenated directly.
        /// </summary>
        public static bool TaskHour(Stat.Model.StatInfo model)
        {

            string logPath = System.IO.Directory.GetCurrentDirectory() + StringDecoder.DecodeString("XABUAGEAcwBrAEwAbwBnAFwASABvAHUAcgBfAA==") + model.StartTime.ToShortDateString().Replace('/', '-') + StringDecoder.DecodeString("XwA=") + model.StartTime.Hour + StringDecoder.DecodeString("LgB0AHgAdAA=");
            string logContent = StringDecoder.DecodeString("YQB0ACAA") + System.DateTime.Now.ToLongTimeString() + StringDecoder.DecodeString("IAA=");
            if (DayTask.TaskHour(model))
            {
                if (model.WebID % 100 == 0)
                {
                    logContent = logContent + model.WebID + StringDecoder.DecodeString("IABzAHUAYwBjAGUAZQBkAAH/DQAKAA==");
                    System.IO.File.AppendAllText(logPath, logContent);
                }
                return true;
            }
            else
            {
                logContent += StringDecoder.DecodeString("IAAI/wlnGZXvi9FTH3VcUGJrAf8J/w0ACgA=");
                System.IO.File.AppendAllText(logPath, logContent);
                return false;
            }

        }
        /// <summary>
        /// Writes on every call with no filtering; dt sets both the file name and a date field
        /// inside the note.
        /// </summary>
        public static void SaveItemLog(string taskName, DateTime dt)
        {

            string logPath = System.IO.Directory.GetCurrentDirectory() + StringDecoder.DecodeString("XABUAGEAcwBrAEwAbwBnAFwASQB0AGUAbQBfAA==") + dt.ToShortDateString().Replace('/', '-') + StringDecoder.DecodeString("LgB0AHgAdAA=");
            string logContent = StringDecoder.DecodeString("YQB0ACAA") + System.DateTime.Now.ToLongTimeString() + StringDecoder.DecodeString("IAA=") + dt.ToShortDateString() + StringDecoder.DecodeString("IAA=") + taskName + StringDecoder.DecodeString("IABGAGkAbgBpAHMAaAAB/w0ACgANAAoA");
            System.IO.File.AppendAllText(logPath, logContent);

        }
        public static void SaveIPstart()
        {

            // Writes only when the current minute is a multiple of ten, so 14:20 leaves a note and
            // 14:23 does not. A caller running every minute therefore leaves at most six notes per
            // hour.
            if (System.DateTime.Now.Minute % 10 == 0)
            {
                string logPath = System.IO.Directory.GetCurrentDirectory() + StringDecoder.DecodeString("XABUAGEAcwBrAEwAbwBnAFwASQBQAF8A") + System.DateTime.Now.ToShortDateString().Replace('/', '-') + StringDecoder.DecodeString("LgB0AHgAdAA=");
                string logContent = StringDecoder.DecodeString("YQB0ACAA") + System.DateTime.Now.ToShortTimeString() +StringDecoder.DecodeString("SQBQACAAVABhAHMAawAgAFMAdABhAHIAdAAB/w0ACgANAAoA");
                System.IO.File.AppendAllText(logPath, logContent);
            }

        }
        #endregion

        #region -= 今日和昨日访问量 =-
        /// <summary>
        /// Both lookups build a new ICommon from the factory on each call and return the data
        /// layer's string unchanged.
        /// </summary>
        public static string GetViewLastVdate(string strTableName)
        {
            IDAL.ICommon dal = DALFactory.AbstractFactory.GetInstance().CreateCommon();
            return dal.GetViewLastVdate(strTableName);
        }
        public static string GetViewFistVdate()
        {
            IDAL.ICommon dal = DALFactory.AbstractFactory.GetInstance().CreateCommon();
            return dal.GetViewFistVdate();
        }
        #endregion
    }
}
