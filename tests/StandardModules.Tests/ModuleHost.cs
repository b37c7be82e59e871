using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLL;
using BLL.Tests;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using ModuleBase;
using Xunit;

namespace StandardModules.Tests
{
    [CollectionDefinition("modules")]
    public class ModulesCollection : ICollectionFixture<ModulesFixture> { }

    /// <summary>BLL's test database, and a folder for the modules' settings; both removed at the end.</summary>
    public class ModulesFixture : IDisposable
    {
        public readonly DatabaseFixture Db = new DatabaseFixture();

        public ModulesFixture()
        {
            ModuleHost.SettingsRoot = Path.Combine(Path.GetTempPath(), "modules_" + Guid.NewGuid().ToString("N"));
        }

        public void Dispose()
        {
            Db.Dispose();
            if (Directory.Exists(ModuleHost.SettingsRoot))
                Directory.Delete(ModuleHost.SettingsRoot, true);
        }
    }

    /// <summary>
    /// Hosts a module as the client window does: a form with a ribbon, the module filling the
    /// rest, InitializeModule with a ribbon page and a settings folder, then LoadData; the user
    /// "ann" is logged in with her own folders open.
    /// </summary>
    public static class ModuleHost
    {
        public static User LogIn()
        {
            Session session = App.Instance.GetAppSession();
            User user = session.FindObject<User>(User.Fields.Login == "ann");
            if (user == null)
            {
                user = new User(session);
                user.Login = "ann";
                user.Password = "pw1";
                user.FirstName = "Ann";
                user.LastName = "Able";
                user.Save();
            }
            App.Instance.Login("ann", "pw1");
            if (user.GetFirstFolderOfType(FolderTypes.TaskFolder) == null)
            {
                foreach (Folder folder in new Folder[] { new ApptFolder(session, "Ann's calendar"), new TaskFolder(session, "Ann's tasks"),
                    new NoteFolder(session, "Ann's notes"), new ContactFolder(session, "Ann's contacts") })
                {
                    folder.Owner = user;
                    folder.Save();
                }
                user.RootFolders.Reload();
            }
            App.Instance.LoadFolderAccessMatrix();
            return user;
        }

        /// <summary>The user's own folder of the type, opened in the user's settings.</summary>
        public static T OwnFolder<T>(User user, FolderTypes type) where T : Folder
        {
            T folder = (T)user.GetFirstFolderOfType(type);
            if (!App.Instance.UserLocalConfig.IsFolderOpen(folder.OID))
                App.Instance.UserLocalConfig.OpenFolder(folder.OidString, typeof(T));
            return folder;
        }

        public static string SettingsRoot;

        public static string SettingsDir()
        {
            string dir = Path.Combine(SettingsRoot, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>The module on a shown form, initialized and loaded.</summary>
        public static Form Show(IRibbonPage module, string settingsDir, out RibbonPage page)
        {
            Form form = new Form();
            form.Size = new System.Drawing.Size(1000, 700);
            RibbonControl ribbon = new RibbonControl();
            page = new RibbonPage("Module");
            ribbon.Pages.Add(page);
            Control control = (Control)module;
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Controls.Add(ribbon);
            module.InitializeModule("en-US", page, settingsDir);
            form.Show();
            module.LoadData();
            Application.DoEvents();
            return form;
        }

        /// <summary>A contact view on a shown form, as ModuleContacts hosts it: InitializeView, then LoadData(false).</summary>
        public static Form Show(ContactControls.ContactBaseView view, string settingsDir)
        {
            Form form = new Form();
            form.Size = new System.Drawing.Size(1000, 700);
            RibbonControl ribbon = new RibbonControl();
            RibbonPage page = new RibbonPage("Contacts");
            ribbon.Pages.Add(page);
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            form.Controls.Add(ribbon);
            view.InitializeView(settingsDir, page);
            form.Show();
            view.LoadData(false);
            Application.DoEvents();
            return form;
        }

        /// <summary>Clicks the ribbon button of the page with the given caption.</summary>
        public static void Click(RibbonPage page, string caption)
        {
            BarItem item = page.Groups.Cast<RibbonPageGroup>().SelectMany(g => g.ItemLinks.Cast<BarItemLink>()).Select(l => l.Item)
                .First(i => i.Caption == caption);
            item.PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs an action that opens a modal report preview, closes the preview and gives the page
        /// count it showed ("1 page"), or null when none opened.
        /// </summary>
        public static string PreviewOf(Action action)
        {
            string pages = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name == "ReportPreviewForm")
                    {
                        timer.Stop();
                        ToolStrip bar = f.Controls.OfType<ToolStrip>().First();
                        pages = bar.Items.OfType<ToolStripLabel>().Last().Text;
                        f.Close();
                    }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return pages;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }
    }
}
