using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using BLL;
using DevExpress.XtraBars.Ribbon;
using ModuleBase;
using StandardModules;

namespace Client
{
    /// <summary>
    /// The client's main window: one ribbon page per module; the selected page shows its module.
    /// Closing saves each module's layout and unloads it.
    /// </summary>
    public class MainWindow : RibbonForm
    {
        readonly RibbonControl ribbon = new RibbonControl();
        readonly Panel content = new Panel();
        readonly Dictionary<RibbonPage, IRibbonPage> modules = new Dictionary<RibbonPage, IRibbonPage>();
        readonly string settingsDir;

        public MainWindow()
        {
            Text = "Pimero";
            Width = 1100;
            Height = 760;
            settingsDir = App.Instance.GetLocalUserSettingsPath(null);
            content.Dock = DockStyle.Fill;
            ribbon.Dock = DockStyle.Top;
            Controls.Add(content);
            Controls.Add(ribbon);

            ModuleToday today = new ModuleToday();
            today.CreateAppointment += delegate { Dialogs.EditAppointment(null); today.LoadData(); };
            today.TodayAptDoubleClicked += delegate(object s, TodayAptEventArgs e) {
                Dialogs.EditAppointment(App.Instance.GetAppSession().GetObjectByKey<FolderApptItem>(e.AppointmentOid)); today.LoadData(); };
            today.DeleteAppointment += delegate(object s, TodayAptEventArgs e) {
                FolderApptItem item = App.Instance.GetAppSession().GetObjectByKey<FolderApptItem>(e.AppointmentOid);
                if (item != null) item.Delete();
                today.LoadData(); };
            today.CreateTask += delegate { Dialogs.EditTask(null); today.LoadData(); };
            today.EditTask += delegate(object s, TaskEventArgs e) { Dialogs.EditTask(e.Task); today.LoadData(); };
            Add(today);

            ModuleTasks tasks = new ModuleTasks();
            tasks.CreateTaskDialog += delegate { Dialogs.EditTask(null); tasks.LoadData(); };
            tasks.EditTaskDialog += delegate(object s, TaskEventArgs e) { Dialogs.EditTask(e.Task); tasks.LoadData(); };
            Add(tasks);

            Add(new ModuleNotes());
            Add(new ModuleContacts());

            ribbon.SelectedPageChanged += delegate { ShowSelected(); };
            ShowSelected();
        }

        void Add(IRibbonPage module)
        {
            RibbonPage page = new RibbonPage();
            ribbon.Pages.Add(page);
            Control control = (Control)module;
            control.Dock = DockStyle.Fill;
            control.Visible = false;
            content.Controls.Add(control);
            module.InitializeModule(CultureInfo.CurrentUICulture.Name, page, settingsDir);
            page.Text = module.DisplayName;
            module.LoadLayout(settingsDir);
            module.LoadData();
            modules.Add(page, module);
        }

        void ShowSelected()
        {
            foreach (KeyValuePair<RibbonPage, IRibbonPage> pair in modules)
                ((Control)pair.Value).Visible = pair.Key == ribbon.SelectedPage;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            foreach (IRibbonPage module in modules.Values)
            {
                module.SaveLayout(settingsDir);
                module.UnloadModule(true);
            }
            base.OnFormClosed(e);
        }
    }
}
