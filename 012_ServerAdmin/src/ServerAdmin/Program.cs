using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using BLL.Trace;
using Gartarel;

namespace ServerAdmin
{
    static class Program
    {
        /// <summary>
        /// Loopback port held while an instance runs (named mutexes are not shared between processes under Mono).
        /// </summary>
        const int InstancePort = 8089;

        [STAThread]
        static void Main(string[] args)
        {
            StartupArgs startupArgs = StartupArgs.FromArgs(args);
            TcpListener instanceLock = new TcpListener(IPAddress.Loopback, InstancePort);
            try
            {
                instanceLock.Start();
            }
            catch (SocketException)
            {
                if (!startupArgs.AllowMultipleInstances)
                {
                    Tracer.WriteLine("ServerAdmin is already running.", Tracer.MessageTypes.Info);
                    return;
                }
                instanceLock = null;
            }
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // no main form: the window starts hidden behind its tray icon (a form run as the main form is shown, and
                // Mono's Exit posts its quit to that form's handle, lost once the hidden form is closed); the icon goes with it
                using (new MainView(false, null))
                    Application.Run();
            }
            finally
            {
                if (instanceLock != null) instanceLock.Stop();
            }
        }
    }
}
