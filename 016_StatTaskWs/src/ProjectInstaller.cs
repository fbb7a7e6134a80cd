/*
 * Registers the executable as an automatically starting service under LocalSystem, then starts it
 * once installation finishes, using the same service name the designer sets.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.Timers;

namespace Stat.Task.Ws
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        private void serviceInstaller1_AfterInstall(object sender, InstallEventArgs e)
        {
            System.ServiceProcess.ServiceController services = new System.ServiceProcess.ServiceController();
            services.ServiceName = "TaskService";
            services.Start();
        }
    }
}
