using System;
using System.IO;
using System.Windows.Forms;
using BLL;
using BLL.Config;
using BLL.Trace;
using BLL.Utilities;

namespace Client
{
    public static class Program
    {
        /// <summary>
        /// Starts the client: on a machine with no data yet the setup makes a standalone database
        /// (the network password comes as the first argument), then App starts from the session
        /// file, the user logs in and the main window opens.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Only this thread gets the window's context: under Mono any thread making a control (the
            // feed's message boxes on worker threads) would get one posting here, and a web request that
            // this thread waits for, resumed on such a thread, then waits for this thread.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // an exception left in a window's event shows the error and the client goes on, as by default on
            // Windows (under Mono it would end Application.Run, closing every window)
            Application.ThreadException += ShowError;
            App.DatabaseMode = App.DatabaseModes.FirebirdServerDB;
            if (!File.Exists(Path.Combine(App.DataDir, "session")))
            {
                if (args.Length == 0)
                {
                    MessageBox.Show("No data yet: start once with the network password as argument to create it.", "Pimero");
                    return 1;
                }
                if (!Install.CreateNewData(Install.GartarelInstallationTypes.Standalone, App.DataDir, args[0], false,
                    8081, 8083, "127.0.0.1", 8084, false, 8085, false))
                    return 1;
            }
            App app = App.Instance;
            if (app == null)
                return 1;
            if (!LogIn(app))
                return 2;
            Application.Run(new MainWindow { Argument = args.Length > 0 ? args[0] : null });
            return 0;
        }

        /// <summary>The error dialog: Abort quits the client, Ignore goes on.</summary>
        static void ShowError(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(e.Exception))
                if (dialog.ShowDialog() == DialogResult.Abort)
                    Application.Exit();
        }

        /// <summary>
        /// The session's automatic login, else the login dialog until a user matches or it is
        /// cancelled; the dialog's choice of automatic login is stored in the session file. A
        /// database with no user yet takes the first login entered as its first user.
        /// </summary>
        public static bool LogIn(App app)
        {
            LoginSession session = App.LoginSession;
            if (session.AutoUserLogin && !string.IsNullOrEmpty(session.UserId))
            {
                User user = app.GetAppSession().GetObjectByKey<User>(new Guid(session.UserId));
                if (user != null)
                    app.Login(user.Login, session.UserPassword);
                if (app.GetActingUser(app.GetAppSession()) != null)
                    return true;
            }
            while (true)
            {
                using (LoginDialog dialog = new LoginDialog())
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return false;
                    if (app.GetUsers(app.GetAppSession(), false).Count == 0)
                        app.CreateUser(app.GetAppSession(), dialog.Login, dialog.Password);
                    app.Login(dialog.Login, dialog.Password);
                    User user = app.GetActingUser(app.GetAppSession());
                    if (user != null)
                    {
                        // the session file keeps the automatic login that the next start reads above
                        session.AutoUserLogin = dialog.AutoLogin;
                        session.UserId = dialog.AutoLogin ? user.OID.ToString() : null;
                        session.UserPassword = dialog.AutoLogin ? dialog.Password : null;
                        session.WriteSessionNew(Path.Combine(App.DataDir, "session"));
                        return true;
                    }
                    Tracer.WriteLine("Login refused: " + dialog.Login, Tracer.MessageTypes.FailureAudit);
                }
            }
        }
    }
}
