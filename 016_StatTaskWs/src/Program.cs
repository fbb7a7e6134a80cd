/*
 * Process entry point: hands one TaskService to the service control manager, which then calls its
 * OnStart and OnStop.
 */
using System.ServiceProcess;
using BLL = Stat.Task.BLL;

namespace Stat.Task.Ws
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] { new TaskService() };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
