/*
 * Static entry points for click counts. Insert hands each model to a shared writer, and
 * WriteToServer asks the writer to send what it has collected.
 */
using Stat.Model;

namespace Stat.Gather.BLL
{
    /// <summary>
    /// 浏览量点击数相关方法
    /// </summary>
    public class ViewClick
    {
        private static ViewClickAccess.ViewClickWriter writer = new ViewClickAccess.ViewClickWriter();

        public ViewClick()
        {
        }

        /// <summary>
        /// 添加浏览量点击数
        /// </summary>
        /// <param name="model"></param>
        public static void Insert(Stat.Model.ViewClick model)
        {
            // Insert only passes the record on; it reaches the server when WriteToServer is later
            // called.
            writer.InsertClick(model);
        }

        /// <summary>
        /// 将浏览量点击数写入SQL服务器
        /// </summary>
        public static void WriteToServer()
        {
            writer.WriteClicksToServer();
        }

    }
}
