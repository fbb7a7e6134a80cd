/*
 * Appends timestamped lines to text files in a Log folder beside the program, through one instance
 * shared by the whole process.
 */
using System;
using System.IO;

namespace Stat.Task.BLL
{
    /// <summary>
    /// 服务日志：写在程序目录的 Log 文件夹下
    /// </summary>
    public sealed class Log
    {
        /// <summary>
        /// Created once on first use; the private constructor keeps it the only instance.
        /// </summary>
        private static readonly Log instance = new Log();
        private readonly object locker = new object();

        private Log()
        { }

        /// <summary>
        /// 日志实例
        /// </summary>
        public static Log Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 写入当天的服务日志 Task_yyyy-MM-dd.txt
        /// </summary>
        public void SaveLog(string message)
        {
            // The date is taken at each call, so writes after midnight go to the next day's file.
            SaveLog(message, "Task_" + DateTime.Now.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// 写入名为 fileName 的日志（文件名中不可用的字符换成 -）
        /// </summary>
        public void SaveLog(string message, string fileName)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                // Each character that Path.GetInvalidFileNameChars reports becomes '-', so "a/b"
                // is written to a-b.txt.
                fileName = fileName.Replace(c, '-');
            }
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(path);
            // Only the append is locked, so lines from threads sharing this instance do not
            // interleave; CreateDirectory does nothing when the folder exists.
            lock (locker)
            {
                File.AppendAllText(Path.Combine(path, fileName + ".txt"), DateTime.Now.ToString("HH:mm:ss") + " " + message + "\r\n");
            }
        }
    }
}
