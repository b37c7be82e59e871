using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

namespace BLL.Utilities
{
    /// <summary>
    /// Controls the service 011 under Mono, where System.ServiceProcess.ServiceController does not work
    /// (used by 012's window and by Install): the service runs in mono-service from beside this program,
    /// its lock file (in the temp folder, named after the service) holds the process id. Start starts mono-service (under xvfb-run, as the service's IPC host is a Form), Stop sends SIGTERM.
    /// </summary>
    public class ServiceController
    {
        private readonly string serviceName;
        private Process starting; // the mono-service started here: pending till its lock file names it

        public ServiceController(string serviceName)
        {
            this.serviceName = serviceName;
        }

        public string ServiceName
        {
            get { return serviceName; }
        }

        /// <summary>
        /// The services installed here: the product's service, when it is (see Status).
        /// </summary>
        public static ServiceController[] GetServices()
        {
            ServiceController service = new ServiceController(Constants.pimeroServiceName);
            return service.Installed ? new[] { service } : new ServiceController[0];
        }

        private bool Installed
        {
            get { return RunningPid != 0 || File.Exists(ServiceExe); }
        }

        private string ServiceExe
        {
            get { return Path.Combine(Application.StartupPath, serviceName + ".exe"); }
        }

        private string LockFile
        {
            get { return Path.Combine(Path.GetTempPath(), serviceName + ".lock"); }
        }

        private int RunningPid
        {
            get
            {
                int pid;
                try
                {
                    if (!File.Exists(LockFile) || !int.TryParse(File.ReadAllText(LockFile).Trim(), out pid)) return 0;
                    Process.GetProcessById(pid);
                    return pid;
                }
                catch (ArgumentException)
                {
                    return 0; // no such process any more
                }
                catch (IOException)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when the service neither runs nor is installed beside this program.
        /// </summary>
        public ServiceControllerStatus Status
        {
            get
            {
                if (!Installed)
                {
                    throw new InvalidOperationException("Service " + serviceName + " was not found on this computer.");
                }
                if (RunningPid != 0) return ServiceControllerStatus.Running;
                return starting != null && !starting.HasExited ? ServiceControllerStatus.StartPending : ServiceControllerStatus.Stopped;
            }
        }

        public void Start()
        {
            if (Status != ServiceControllerStatus.Stopped)
            {
                throw new InvalidOperationException("Service " + serviceName + " is already running.");
            }
            ProcessStartInfo psi = new ProcessStartInfo("xvfb-run",
                string.Format("-a mono-service --debug -l:\"{0}\" \"{1}\"", LockFile, ServiceExe));
            psi.UseShellExecute = false;
            psi.WorkingDirectory = Application.StartupPath;
            starting = Process.Start(psi);
        }

        /// <summary>Status is read afresh on each call: nothing to refresh.</summary>
        public void Refresh()
        {
        }

        public void Stop()
        {
            int pid = RunningPid;
            if (pid == 0)
            {
                throw new InvalidOperationException("Service " + serviceName + " is not running.");
            }
            Process kill = Process.Start(new ProcessStartInfo("kill", "-TERM " + pid) { UseShellExecute = false });
            kill.WaitForExit();
            if (kill.ExitCode != 0)
            {
                // another user's service (not permitted), as the service control refuses one
                throw new InvalidOperationException("Cannot stop service " + serviceName + ".");
            }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            while (Status != desiredStatus)
            {
                Thread.Sleep(250);
            }
        }
    }
}
