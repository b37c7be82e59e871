using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using ActivityFeed.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ActivityFeed.Tests
{
    /// <summary>
    /// The social networks stand-in on a free loopback port, with the feed's base-address
    /// settings pointed at it, and the feed's Social folder beside the program that runs the
    /// tests (the control reads it from the program's folder).
    /// </summary>
    public class NetworksFixture : IDisposable
    {
        public string Address { get; private set; }
        private readonly Process server;
        private readonly string socialCopy;

        public NetworksFixture()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Address = "http://127.0.0.1:" + port;
            string here = Path.GetDirectoryName(typeof(NetworksFixture).Assembly.Location);
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(here, "SocialNetworks.exe") + "\" " + Address + "/")
                { UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine();
            foreach (string key in new[] { "FacebookGraphAddress", "FacebookApiAddress", "LinkedInApiAddress", "TwitterApiAddress" })
                Environment.SetEnvironmentVariable(key, Address);
            string social = Path.Combine(Application.StartupPath, "Social");
            if (!Directory.Exists(social))
            {
                socialCopy = social;
                CopyTree(Path.Combine(here, "Social"), social);
            }
        }

        /// <summary>What the stand-in holds: facebookPosts, facebookThreads, linkedInUpdates, linkedInMessages, tweets, directMessages.</summary>
        public JObject Held
        {
            get { using (WebClient client = new WebClient()) return JObject.Parse(client.DownloadString(Address + "/_held")); }
        }

        private static void CopyTree(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from)) CopyTree(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
            if (socialCopy != null) Directory.Delete(socialCopy, true);
        }
    }

    [CollectionDefinition("networks")]
    public class NetworksCollection : ICollectionFixture<NetworksFixture> { }

    /// <summary>The feed control in a window, as the client shows it, on a fresh data folder.</summary>
    public sealed class FeedHost : IDisposable
    {
        public Form Window { get; private set; }
        public ActivityFeedForm Feed { get; private set; }
        public string DataPath { get; private set; }

        /// <summary>
        /// Mono's Control constructor gives any thread that makes a control (the feed's forms show
        /// message boxes from worker threads) a context posting to the window's thread; a web
        /// request that later waits there on such a pool thread then waits for the window's
        /// thread, which may itself wait for that request (a 100 s stall). Contexts are not made.
        /// </summary>
        static FeedHost()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        /// <param name="userOptions">option elements written into the user's config before the start</param>
        public FeedHost(string userOptions)
        {
            DataPath = Path.Combine(Path.GetTempPath(), "feed-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(DataPath, "config"));
            File.WriteAllText(Path.Combine(DataPath, "config", "userconfig.xml"), "<UserOptions><Settings>" + userOptions + "</Settings></UserOptions>");
            Feed = new ActivityFeedForm(DataPath);
            Feed.Dock = DockStyle.Fill;
            Window = new Form { Width = 900, Height = 700 };
            Window.Controls.Add(Feed);
            Window.Show();
            Application.DoEvents();
        }

        /// <summary>Lets the window work until the condition holds (at most 20 seconds or the time given).</summary>
        public bool WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (condition()) return true;
                System.Threading.Thread.Sleep(50);
            }
            return condition();
        }

        /// <summary>
        /// Waits for the message box the feed's forms show (from their worker threads), closes it
        /// and gives its text ("" when none came).
        /// </summary>
        public string CloseMessageBox()
        {
            Form box = null;
            WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null);
            if (box == null) return "";
            // The box draws its text itself: it is read from the box's own string fields.
            string text = box.Text + " " + string.Join(" ", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
            box.BeginInvoke(new MethodInvoker(box.Close));
            WaitFor(() => !Application.OpenForms.Cast<Form>().Contains(box));
            return text;
        }

        /// <summary>
        /// Runs a call that waits for the network on another thread while the window keeps
        /// working (Mono's web requests can wait on the window's thread).
        /// </summary>
        public T Run<T>(Func<T> call)
        {
            System.Threading.Tasks.Task<T> task = System.Threading.Tasks.Task.Run(call);
            WaitFor(() => task.IsCompleted);
            return task.Result;
        }

        /// <summary>The feed's error log (for failure messages).</summary>
        public string Log
        {
            get { string file = Path.Combine(DataPath, "error.log"); return File.Exists(file) ? File.ReadAllText(file) : ""; }
        }

        /// <summary>The page the feed last gave its browser.</summary>
        public string Html { get { return (string)Field("browserHtml"); } }

        public object Field(string name)
        {
            return typeof(ActivityFeedForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Feed);
        }

        public object Property(string name)
        {
            return typeof(ActivityFeedForm).GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Feed);
        }

        /// <summary>
        /// Opens a form of type T through the call and runs the steps on it once it is shown (the
        /// feed's dialogs are modal; a form that is not returns at once, and the steps are waited
        /// for); the form is closed in any case, and a failure of the steps is thrown here.
        /// </summary>
        public static void InDialog<T>(Action open, Action<T> steps) where T : Form
        {
            Exception failure = null;
            bool done = false;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Dispose();
                try { steps(form); }
                catch (Exception e) { failure = e; }
                finally { done = true; if (!form.IsDisposed) form.Close(); }
            };
            timer.Start();
            open();
            for (Stopwatch watch = Stopwatch.StartNew(); !done && watch.ElapsedMilliseconds < 20000; System.Threading.Thread.Sleep(50))
                Application.DoEvents();
            Assert.True(done, typeof(T).Name + " was not shown");
            if (failure != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>A field of one of the feed's forms.</summary>
        public static T FormField<T>(object form, string name)
        {
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, name);
        }

        /// <summary>
        /// Clicks the middle of the control as the mouse does: the click goes to what lies on top
        /// there in its window (the control or its inner box), which is given back; a control outside
        /// its window or under another one is not reached.
        /// </summary>
        public static Control ClickAt(Control control)
        {
            Point middle = control.PointToScreen(new Point(control.Width / 2, control.Height / 2));
            Control hit = control.FindForm();
            for (Control child; hit.ClientRectangle.Contains(hit.PointToClient(middle))
                && (child = hit.GetChildAtPoint(hit.PointToClient(middle), GetChildAtPointSkip.Invisible)) != null; ) hit = child;
            Assert.True(hit == control || control.Contains(hit), control.Name + " is not reached by a click, " + hit.Name + " is");
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(hit, new object[] { EventArgs.Empty });
            return hit;
        }

        /// <summary>
        /// Answers the file dialog that the call opens with the file as a user does: its folder typed
        /// and opened (Mono's dialog starts in the Desktop, which need not exist), then its name once
        /// the folder lists it; a second between the steps, as Mono's dialog waits for a folder's
        /// thumbnails when it leaves it, and they are made through the window's thread.
        /// </summary>
        public static void InFileDialog(string file, Action open)
        {
            bool inFolder = false;
            int waited = 0;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (dialog == null) return;
                ComboBox name = dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (++waited % 10 != 0) return;
                if (!inFolder) { inFolder = true; name.Text = Path.GetDirectoryName(file); }
                else if (dialog.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Any(i => i.Text == Path.GetFileName(file)))
                { timer.Dispose(); name.Text = Path.GetFileName(file); }
                else return;
                ((Button)dialog.AcceptButton).PerformClick();
            };
            timer.Start();
            open();
            timer.Dispose();
        }

        /// <summary>Clicks the form's button through its handler.</summary>
        public static void Click(object form, string handler)
        {
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method != null) { method.Invoke(form, new object[] { null, EventArgs.Empty }); return; }
            }
            throw new MissingMethodException(form.GetType().Name, handler);
        }

        public object Call(string name, params object[] args)
        {
            return typeof(ActivityFeedForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(Feed, args);
        }

        /// <summary>Selects the feed's tab ("tabALL", "tabFB", "tabLI", "tabTW").</summary>
        public void SelectTab(string name)
        {
            DevExpress.XtraTab.XtraTabControl tabs = (DevExpress.XtraTab.XtraTabControl)Field("tabControl");
            foreach (DevExpress.XtraTab.XtraTabPage page in tabs.TabPages)
                if (page.Name == name) tabs.SelectedTabPage = page;
            Application.DoEvents();
        }

        public void Dispose()
        {
            // The feed's updates end before its window goes: their callbacks post to the window.
            Dictionary<string, bool> running = (Dictionary<string, bool>)Field("runningUpdateList");
            Stopwatch watch = Stopwatch.StartNew();
            for (int quiet = 0; quiet < 4 && watch.ElapsedMilliseconds < 20000; quiet = running.Values.Any(r => r) ? 0 : quiet + 1) WaitFor(() => false, 50);
            Window.Close();
            Window.Dispose();
            Application.DoEvents();
            try { Directory.Delete(DataPath, true); } catch (IOException) { }
        }
    }
}
