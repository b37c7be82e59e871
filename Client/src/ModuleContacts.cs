using System;
using System.Resources;
using System.Windows.Forms;
using BLL;
using ContactControls;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using ModuleBase;
using StandardModules;

namespace Client
{
    /// <summary>
    /// The contacts page: hosts the contact view with new, edit and delete on its ribbon page.
    /// </summary>
    public class ModuleContacts : UserControl, IRibbonPage
    {
        static readonly ResourceManager strings = new ResourceManager("StandardModules.Resources", typeof(ModuleToday).Assembly);
        readonly ContactGridView view = new ContactGridView();

        public string ModuleName { get { return "ModuleContacts"; } }
        public string DisplayName { get { return "Contacts"; } }

        public ModuleContacts()
        {
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
            view.EditContactDialog += delegate(object s, ContactEventArgs e) { Dialogs.EditContact(e.Contact); view.ReloadData(); };
        }

        public void InitializeModule(string culture, RibbonPage ribbonPage, string pathToUserSettingsDir)
        {
            view.InitializeView(pathToUserSettingsDir, ribbonPage);
            RibbonPageGroup group = new RibbonPageGroup(DisplayName);
            ribbonPage.Groups.Add(group);
            Button(group, "MOD_FUNC_NEWCONTACT", delegate { Dialogs.EditContact(null); view.ReloadData(); });
            Button(group, "MOD_FUNC_EDITCONTACT", delegate {
                if (view.FocusedContact != null) { Dialogs.EditContact(view.FocusedContact); view.ReloadData(); } });
            Button(group, "MOD_FUNC_DELCONTACT", delegate { view.DeleteSelectedContacts(); });
        }

        static void Button(RibbonPageGroup group, string key, ItemClickEventHandler click)
        {
            BarButtonItem item = new BarButtonItem(group.Ribbon.Manager, strings.GetString(key));
            item.ItemClick += click;
            group.ItemLinks.Add(item);
        }

        public void LoadLayout(string pathToUserSettingsDir) { view.LoadLayout(pathToUserSettingsDir); }
        public void SaveLayout(string pathToUserSettingsDir) { view.SaveLayout(pathToUserSettingsDir); }
        public void LoadData() { view.LoadData(true); }
        public void UnloadModule(bool programExit) { }
    }
}
