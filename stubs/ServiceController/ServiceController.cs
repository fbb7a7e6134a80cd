/*
 * Stand-in for System.ServiceProcess.ServiceController, which Mono does not implement (all its
 * members throw NotImplementedException), compiled into 016 in place of the framework's class.
 * Under Debian's mono-service a process knows one service, its own: the one named by the -n:
 * option on its command line, whose process id mono-service keeps in the -l: lock file. A
 * controller for that name reads the lock file: Status is Running while that process lives;
 * Stop sends it SIGTERM, which mono-service answers with OnStop and an exit; Start runs
 * mono-service again with the same options; WaitForStatus polls. Any other name is a service
 * that is not installed: InvalidOperationException, as on Windows. Only the members that 016
 * calls are here.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace System.ServiceProcess
{
    public class ServiceController
    {
        private string lockFile;
        private string arguments;

        public ServiceController()
        { }

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; set; }

        public ServiceControllerStatus Status
        {
            get
            {
                int pid;
                if (!Find() || !File.Exists(lockFile) || !int.TryParse(File.ReadAllText(lockFile).Trim(), out pid))
                {
                    return ServiceControllerStatus.Stopped;
                }
                try
                {
                    return Process.GetProcessById(pid).HasExited ? ServiceControllerStatus.Stopped : ServiceControllerStatus.Running;
                }
                catch (ArgumentException)
                {
                    return ServiceControllerStatus.Stopped;
                }
            }
        }

        public static ServiceController[] GetServices()
        {
            ServiceController own = new ServiceController(Option("-n:"));
            return own.Find() ? new ServiceController[] { own } : new ServiceController[0];
        }

        public void Start()
        {
            Check();
            Process.Start("mono-service", arguments).WaitForExit();
        }

        public void Stop()
        {
            Check();
            if (Status == ServiceControllerStatus.Running)
            {
                Process.Start("kill", File.ReadAllText(lockFile).Trim()).WaitForExit();
            }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now > end)
                {
                    throw new System.ServiceProcess.TimeoutException("Time out has expired and the operation has not been completed.");
                }
                Thread.Sleep(250);
            }
        }

        /// <summary>
        /// Takes the lock file and the arguments from this process's mono-service command line
        /// when it runs the service of this name.
        /// </summary>
        private bool Find()
        {
            if (lockFile == null && ServiceName != null && ServiceName == Option("-n:") && Option("-l:") != null)
            {
                lockFile = Option("-l:");
                string[] args = Environment.GetCommandLineArgs();
                arguments = "\"" + string.Join("\" \"", args, 1, args.Length - 1) + "\"";
            }
            return lockFile != null;
        }

        private void Check()
        {
            if (!Find())
            {
                throw new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'.");
            }
        }

        private static string Option(string prefix)
        {
            foreach (string arg in Environment.GetCommandLineArgs())
            {
                if (arg.StartsWith(prefix))
                {
                    return arg.Substring(prefix.Length);
                }
            }
            return null;
        }
    }
}
