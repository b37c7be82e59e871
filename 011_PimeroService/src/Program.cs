/*
 * Service entry point: installs global exception logging, then hands the single PimeroService
 * instance to the service control manager.
 */
using System;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Threading;
using BLL.Trace;

namespace PimeroService
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            // CatchException sends exceptions on Windows Forms message-loop threads to
            // Application_ThreadException instead of the default dialog; it must be set before any
            // Form, ServerHost included, is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // Last-chance logging for exceptions on other threads; the process still ends after
            // this handler runs.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
            { 
                new PimeroService() 
            };
            // Blocks until every service in the array has stopped.
            ServiceBase.Run(ServicesToRun);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Tracer.WriteLine(e.ExceptionObject.ToString(), Tracer.MessageTypes.Error);
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Tracer.WriteLine(e.Exception, "Unhandled Exception in Pimero Service.",Tracer.MessageTypes.Error);
        }

    }
}
