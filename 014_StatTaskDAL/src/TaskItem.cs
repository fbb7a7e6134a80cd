namespace Stat.Task.DAL
{
    /// <summary>
    /// 统计任务中的一个站点
    /// </summary>
    public class TaskItem
    {
        /// <summary>
        /// 站点ID
        /// </summary>
        public int Webid { get; set; }
    }
}
