/*
 * Takes the install directory as the first argument and stores it for both the service and the
 * server admin. It then installs exception handlers and runs the updater form until the form
 * closes.
 */
using System;
using System.Windows.Forms;
using BLL;
using System.Diagnostics;
using BLL.Trace;
using System.IO;

namespace PimeroUpdater
{
   static class Program
   {
      public static string appDirService = "";
      public static string appDirServerAdmin = "";

      /// <summary>
      /// Der Haupteinstiegspunkt für die Anwendung.
      /// </summary>
      [STAThread]
      static void Main(string[] args)
      {
         // Outside a debugger, the first argument must name an existing directory; otherwise a
         // message is shown and the program exits without migrating anything.
         if (!Debugger.IsAttached)
         {
            if (args.Length == 0 || !Directory.Exists(args[0]))
            {
               MessageBox.Show("Invalid arguments for PimeroUpdater.exe");
               return;
            }

            appDirService = args[0];
            appDirServerAdmin = args[0];
         }
         else
         {
            // Under a debugger, relative paths to build output folders are used instead of
            // arguments.
            appDirService = "..\\..\\..\\PimeroService\\bin\\Release";
            appDirServerAdmin = "..\\..\\..\\ServerAdmin\\bin\\Release";
         }

         Application.EnableVisualStyles();
         Application.SetCompatibleTextRenderingDefault(false);

         // CatchException routes UI-thread exceptions to Application_ThreadException, which only
         // traces them.
         Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

         Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
         AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

         Application.Run(new PimeroUpdater_MainView());
      }

      //Application Thread Exception
      private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
      {
         Tracer.WriteLine(e.Exception.ToString(), Tracer.MessageTypes.Error, "Unhandled error in application.");
      }

      private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
      {
         // Exceptions from other threads are only traced here.
         Tracer.WriteLine("ExceptionObject: " + e.ExceptionObject, Tracer.MessageTypes.Error, "Unhandled error in application (no exception).");
      }
   }
}
