using System;
using System.IO;
using System.Windows.Forms;
using BLL;

namespace DalveLia
{
    public static class Program
    {
        /// <summary>
        /// Starts the sidebar on the client's data: App starts from the session file, the user logs
        /// in (the session's automatic login, else login and password from the arguments), then the
        /// sidebar opens.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            App.DatabaseMode = App.DatabaseModes.FirebirdServerDB;
            if (!File.Exists(Path.Combine(App.DataDir, "session")))
            {
                MessageBox.Show("No data yet: start the client (Pimero.exe) once to create it.", "DalveLia");
                return 1;
            }
            App app = App.Instance;
            if (app == null)
                return 1;
            if (!LogIn(app, args))
                return 2;
            Application.Run(new FormMain());
            return 0;
        }

        public static bool LogIn(App app, string[] args)
        {
            BLL.Config.LoginSession session = App.LoginSession;
            if (session.AutoUserLogin && !string.IsNullOrEmpty(session.UserId))
            {
                User user = app.GetAppSession().GetObjectByKey<User>(new Guid(session.UserId));
                if (user != null)
                    app.Login(user.Login, session.UserPassword);
            }
            else if (args.Length >= 2)
                app.Login(args[0], args[1]);
            if (app.GetActingUser(app.GetAppSession()) != null)
                return true;
            MessageBox.Show("Login refused: start with login and password as arguments.", "DalveLia");
            return false;
        }
    }
}
