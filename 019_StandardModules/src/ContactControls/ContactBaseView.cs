/*
 * Provides a base DevExpress user control for contact views. Subclasses override the virtual hooks
 * for focus, selection, layout, loading and change suspension, while this class supplies shared
 * wiring. InitializeView must be called to take the data session and user config from App.Instance
 * and then apply translation and skin colors. Derived views report user actions through four
 * events, each raised only when a handler is attached. Deleting the selected contacts is built
 * here on the SelectedContacts and SuspendChanges/ResumeChanges hooks, and the contact filter is
 * only stored by this class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using StandardModules;

using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;
using DevExpress.Utils;

using BLL.Config;
using BLL;
using UIControls;
using LowLevelTools;

using DevExpress.XtraScheduler;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars; 
using DevExpress.Xpo.Generators;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Ribbon;

namespace ContactControls
{
    public class ContactBaseView: XtraUserControl
    {
        public event EventHandler<ContactEventArgs> EditContactDialog;
        protected void OnEditContactDialog(ContactEventArgs e)
        {
            // The null check skips raising the event when no handler is attached; the other three
            // raisers follow the same pattern.
            if (EditContactDialog != null)
                EditContactDialog(this, e);
        }
        
        public event EventHandler SelectionChanged;
        protected void OnSelectionChanged()
        {
            if (SelectionChanged != null)
                SelectionChanged(this, new EventArgs());
        }
        
        public event EventHandler MouseRightClicked;
        protected void OnMouseRightClicked()
        {
            if (MouseRightClicked != null)
                MouseRightClicked(this,new EventArgs());
        }

        public event EventHandler CategoryPopupRequested;
        protected void OnCategoryPopupRequested()
        {
            if (CategoryPopupRequested != null)
                CategoryPopupRequested(this,new EventArgs());
        }

        /// <summary>
        /// Data session taken from App.Instance in InitializeView; it is null until that call.
        /// </summary>
        protected DevExpress.Xpo.Session session;

        //----------------------------------------------------------------------------------
        //Nastaveni uzivatelu
        protected DevExpress.Data.Filtering.CriteriaOperator activeContactsFilter = null;
        /// <summary>
        /// User settings object from App.Instance, assigned in InitializeView.
        /// </summary>
        protected UserLocalConfig userLocalConfig = null;

        //Nastaveni zobrazeni
        protected Color BorderColor = SystemColors.WindowFrame;
        /// <summary>
        /// Ribbon page passed to InitializeView; null before that call.
        /// </summary>
        protected DevExpress.XtraBars.Ribbon.RibbonPage RibbonPage = null;

        public virtual void InitializeView(string pathToUserSettingsDir, DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage)
        {
            // Session, config and ribbon page are assigned before TranslateDesignerGUI and
            // SetColors, so overrides of those hooks can already use them.
            session = App.Instance.GetAppSession();
            userLocalConfig = App.Instance.UserLocalConfig;
            RibbonPage = ribbonPage;
            TranslateDesignerGUI();
            SetColors();
        }

        /// <summary>
        /// Skin name captured in OnLoad and compared on each style change.
        /// </summary>
        string oldSkin = "";
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            oldSkin = LookAndFeel.ActiveSkinName;
            // The handler is attached at load, so style changes before the control loads do not
            // reach SetColors.
            LookAndFeel.StyleChanged += new EventHandler(LookAndFeel_StyleChanged);
        }

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            // Only a different skin name triggers recoloring. oldSkin is not reassigned here, so
            // every comparison is against the skin active at load.
            if (oldSkin != LookAndFeel.ActiveSkinName)
                SetColors();
        }

        protected virtual void SetColors()
        {
            Skin currentSkin = CommonSkins.GetSkin(LookAndFeel);
            // BorderColor becomes the current skin's translation of the system window color.
            BorderColor = currentSkin.TranslateColor(SystemColors.Window);
        }

        protected virtual void TranslateDesignerGUI()
        {
        }
        
		public virtual void InitializeCustomFields()
        {
        }
        
        public virtual void SetFocusedContact(FolderContactItem c)
        {
        }
        public virtual FolderContactItem FocusedContact
        {
            get
            {
                // The base view has no focus; callers get null.
                return null;
            }
        }

        public virtual List<FolderContactItem> SelectedContacts
        {
            get
            {
                // The base view has no selection; DeleteSelectedContacts treats null as nothing to
                // delete.
                return null;
            }
        }

        protected virtual void SuspendChanges()
        {
        }

        protected virtual void ResumeChanges()
        {
        }

        public virtual void DeleteSelectedContacts()
        {
            if (SelectedContacts == null)
                return;

            foreach (FolderContactItem c in SelectedContacts)
            {
                // All-or-nothing check: one contact that cannot be removed shows a message and
                // aborts before any delete.
                if (!c.CanRemoveContent)
                {
                    XtraMessageBox.Show(Resources.MSG_NO_DELETE);
                    return;
                }
            }

            // A single contact is deleted without confirmation. An empty list matches neither
            // branch, so nothing happens.
            if (SelectedContacts.Count == 1)
            {
                FolderContactItem c = SelectedContacts[0];
                c.Delete();
            }
            else if (SelectedContacts.Count>1)
            {
                // Example: with 3 selected contacts, 3 is placed into the DELETE_CONTACTS format
                // string.
                string agreeMessage = string.Format(Resources.DELETE_CONTACTS, SelectedContacts.Count);

                if (XtraMessageBox.Show(this, agreeMessage, "Pimero", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The bulk delete is bracketed by the SuspendChanges and ResumeChanges hooks,
                    // which are empty in this class.
                    SuspendChanges();
                    int count = SelectedContacts.Count;
                    FolderContactItem[] arr = new FolderContactItem[count];
                    // The selection is copied into an array so the loop runs over a fixed snapshot
                    // instead of reading SelectedContacts again. With 3 items, indices 2, 1 and 0
                    // are deleted in that order.
                    SelectedContacts.CopyTo(arr);
                    for (int i = count - 1; i >= 0; i--)
                    {
                        arr[i].Delete();
                    }
                    ResumeChanges();
                }
            }
        }

        public virtual void SetFilter(CriteriaOperator criteriaOperator)
        {
            // The filter is only stored here; this class does not apply it, and its ReloadData is
            // empty.
            activeContactsFilter = criteriaOperator;
        }

        public virtual void ClearFilter()
        {
            // Null stands for no active filter.
            activeContactsFilter = null;
        }

        public virtual void ReloadData()
        {
        }

        public virtual void LoadLayout(string pathToUserSettingsDir)
        {
        }

        public virtual void SaveLayout(string pathToUserSettingsDir)
        {
        }

        public virtual void LoadData(bool initialLoadingFinished)
        {
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ContactBaseView
            // 
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ContactBaseView";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
