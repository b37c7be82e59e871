/*
 * Entry point that runs the closer form and returns Environment.ExitCode as the process exit code,
 * which is -1 when the form aborted. Unhandled exceptions on the UI thread go to
 * Application_ThreadException and the rest to CurrentDomain_UnhandledException; both handlers only
 * write them to BLL.Trace.Tracer.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace PimeroCloser
{
  static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static int Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      // CatchException sends UI-thread exceptions to the ThreadException handler instead of ending
      // the process.
      Application.SetUnhandledExceptionMode(
          UnhandledExceptionMode.CatchException);

      Application.ThreadException +=
        new ThreadExceptionEventHandler(Application_ThreadException);
      AppDomain.CurrentDomain.UnhandledException +=
        new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

      Application.Run(new PimeroInstallCloser_MainView());
      // Read after Run returns, so it carries any -1 the form set.
      return Environment.ExitCode;
    }

    static void Application_ThreadException(object sender, 
      ThreadExceptionEventArgs e)
    {
      BLL.Trace.Tracer.WriteLine(e.Exception.ToString(), 
        BLL.Trace.Tracer.MessageTypes.Error, 
        "Unhandled error in application.");
    }

    static void CurrentDomain_UnhandledException(object sender,
      UnhandledExceptionEventArgs e)
    {
      BLL.Trace.Tracer.WriteLine("ExceptionObject: " + e.ExceptionObject, 
        BLL.Trace.Tracer.MessageTypes.Error, 
        "Unhandled error in application (no exception).");
    }
  }
}
