using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data.Filtering;
using DevExpress.Skins;
using DevExpress.Xpo;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;

using BLL;
using BLL.Trace;
using BLL.Utilities;
using UIControls;
using System.IO;
using System.Globalization;
using ActivityFeed.Base.Observer;

namespace ContactControls
{
    public partial class ContactSplitView : ContactBaseView
    {
        /// <summary>
        /// Raised at the end of both SetInEditMode and SetInReadOnlyMode, after isInEditMode has
        /// been updated, so handlers can read IsInEditMode and get the new state.
        /// </summary>
        public event EventHandler EditModeChanged;
        public bool IsInEditMode { get { return isInEditMode; } }

        /// <summary>
        /// False until the Load event handler runs, and briefly false again inside SetColors; while
        /// false, the read-only pass does not shift combo and text editors by one pixel.
        /// </summary>
        private bool initialLoadingFinished;
        /// <summary>
        /// Saves and restores the grid's view state around data-source swaps; it is created only in
        /// LoadLayout, so it is null until InitializeView has run.
        /// </summary>
        private RefreshHelper splitViewContactGroupsHelper;
        private bool isInEditMode;
        /// <summary>
        /// Back colours captured in the constructor before the first read-only pass overwrites
        /// them, so the edit-mode pass can restore the designer colours.
        /// </summary>
        private Color origBackColor_Combo;
        private Color origBackColor_Text;
        private Color origBackColor_DateEdit;
        private Color origBackColor_PicEdit;
        /// <summary>
        /// Rebuilt for every contact that is loaded and for every new contact; SaveChanges uses it
        /// to persist custom field values.
        /// </summary>
        private CustomFieldsControl customFieldsControl;
        /// <summary>
        /// Running y positions where the next folder, phone or email control will be placed; reset
        /// to the matching yStart* value by LoadContact and recomputed by ArrangeDynamicControls.
        /// </summary>
        private int yNextFolderControl;
        private int yNextPhoneControl;
        private int yNextEmailControl;
        /// <summary>
        /// The single "add email" control in the internet container, or null when the contact
        /// already uses all three email slots.
        /// </summary>
        private EmailAddControl the_addy;

        /// <summary>
        /// Key of the contact shown in the editors: Guid.Empty when nothing is loaded, and a fresh
        /// Guid for a new contact until SaveChanges creates an object with that key.
        /// </summary>
        private Guid loadedContactOid = Guid.Empty;
        /// <summary>
        /// Fixed left edges and starting tops for the dynamic controls; the email start of 35
        /// leaves room for the website editor and its label above the email rows.
        /// </summary>
        private int xFolderControl = 228;
        private int yStartFolderControl = 5;
        private int xPhoneControl = 85;
        private int yStartPhoneControl = 5;
        private int xEmailControl = 144;
        private int yStartEmailControl = 35;

        /// <summary>
        /// Builds the designer controls, blanks the read-only summary labels, remembers the
        /// original editor colours and starts in read-only mode.
        /// </summary>
        public ContactSplitView()
        {
            InitializeComponent();

            label_RO_addpri.Text = "";
            label_RO_addbu.Text = "";
            label_RO_Title.Text = "";
            label_RO_Name.Text = "";

            // These reads must come before SetInReadOnlyMode, which repaints every editor with the
            // nav bar background colour.
            origBackColor_Combo = comboBoxEditGender.BackColor;
            origBackColor_DateEdit = dateEdit1.BackColor;
            origBackColor_Text = textEditFirstName.BackColor;
            origBackColor_PicEdit = pictureEdit1.BackColor;

            // Runs before Load, so initialLoadingFinished is still false and the editors keep
            // their designer positions rather than moving by one pixel.
            SetInReadOnlyMode();
        }

        /// <summary>
        /// Forces a white background on the view and nav bar, then marks initial loading as
        /// finished so later read-only passes apply the one-pixel offset.
        /// </summary>
        private void ContactSplitView_Load(object sender, EventArgs e)
        {
            BackColor = Color.White;
            navBar.BackColor = Color.White;
            nav_info.Appearance.BackColor = Color.White;
            nav_info.AppearanceBackground.BackColor = Color.White;

            initialLoadingFinished = true;
        }

        /// <summary>
        /// Loads the saved grid layout, which also creates the grouping helper, then prepares the
        /// category chooser as a read-only list with the editor background colour and no edit link.
        /// </summary>
        public override void InitializeView(string pathToUserSettingsDir, RibbonPage ribbonPage)
        {
            base.InitializeView(pathToUserSettingsDir, ribbonPage);

            LoadLayout(pathToUserSettingsDir);
            categoryChooser1.SetInReadOnlyMode(FindNavBarClientBgColor());
            categoryChooser1.LoadCategories(session);
            categoryChooser1.HideEditLink();
        }

        /// <summary>
        /// Switches the detail pane to editing. The grid is disabled so the focused row, and with
        /// it the loaded contact, cannot change during the edit.
        /// </summary>
        public void SetInEditMode()
        {
            SuspendLayout();

            gridCtrl.Enabled = false;

            // Categories are reloaded before the controls are unlocked, so the chooser shows the
            // current category list while editing.
            categoryChooser1.LoadCategories(session);
            SetEditModeForControls(Controls);
            SetControlMode(true);

            ResumeLayout();

            // this needs to be outside "SuspendLayout/ ResumeLayout" because otherwise the first click on 
            // the grid view moves the focus back to our control;
            ActiveControl = textEditFirstName;
            // The flag is set only after the controls have been switched, so EditModeChanged
            // handlers see a finished state.
            isInEditMode = true;

            if (EditModeChanged != null) EditModeChanged(this, new EventArgs());
        }

        /// <summary>
        /// Returns the pane to read-only display: the grid is re-enabled and every editor is
        /// flattened to borderless, read-only text on the current nav bar background.
        /// </summary>
        public void SetInReadOnlyMode()
        {
            SuspendLayout();

            gridCtrl.Enabled = true;

            SetReadOnlyModeForControls(Controls, FindNavBarClientBgColor());
            // Must follow the recolouring pass, because in read-only mode visibility depends on
            // the editor values (company, department, job title, birthday).
            SetControlMode(false);

            ResumeLayout();
            isInEditMode = false;

            if (EditModeChanged != null) EditModeChanged(this, new EventArgs());
        }

        /// <summary>
        /// Toggles between editors and summary labels. In edit mode every editor and caption is
        /// shown and captions are right-aligned. In read-only mode the name and address editors are
        /// hidden in favour of the label_RO_* summaries, and company, department, job title and
        /// birthday stay visible only when they hold a value.
        /// </summary>
        private void SetControlMode(bool editMode)
        {
            if (editMode)
            {
                textEditLastName.Visible = true;
                textEditFirstName.Visible = true;
                comboBoxEditTitle.Visible = true;
                comboBoxEditSalute.Visible = true;
                labelControl3.Visible = true;
                labelControl15.Visible = true;
                labelControl5.Visible = true;
                labelControl6.Visible = true;
                labelControlCompany.Visible = true;
                // Far alignment in edit mode puts these captions against their editors; the
                // read-only branch switches them back to Near.
                labelControlCompany.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                labelControlDept.Visible = true;
                labelControlDept.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                labelControlJobtitle.Visible = true;
                labelControlJobtitle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                labelControlCats.Visible = true;
                labelControlCats.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                labelControlBirtth.Visible = true;
                labelControlBirtth.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

                // The summary labels duplicate the name and title editors, so only one of the two
                // sets is visible at a time.
                label_RO_Title.Visible = false;
                label_RO_Name.Visible = false;

                // Internet fields
                labelControl10.Visible = true;

                // address fields

                //business address
                labelControl16.Visible = true;
                // Captions and editors of the business address; in read-only mode label_RO_addbu
                // shows the shipping label built from these fields.
                labelControl9.Visible = true;
                labelControl17.Visible = true;
                labelControl18.Visible = true;
                labelControl19.Visible = true;
                textEditBAddress.Visible = true;
                textEditBPoBox.Visible = true;
                mruEditCityBusi.Visible = true;
                textEditBPostalCode.Visible = true;
                mruEditStateBusy.Visible = true;
                mruEditCountryBusi.Visible = true;
                label_RO_addbu.Visible = false;

                // private addresses
                labelControl22.Visible = true;
                // Captions and editors of the private address, mirrored by label_RO_addpri in
                // read-only mode.
                labelControl23.Visible = true;
                labelControl21.Visible = true;
                labelControl20.Visible = true;
                labelControl2.Visible = true;
                textEditPAddress.Visible = true;
                textEditPPoBox.Visible = true;
                mruEditCityPri.Visible = true;
                textEditPPostalCode.Visible = true;
                mruEditStatePri.Visible = true;
                mruEditCountryPri.Visible = true;
                label_RO_addpri.Visible = false;

                // additional info
                labelControl8.Visible = true;
                labelControl7.Visible = true;
                dateEdit1.Visible = true;
                mruEditCompany.Visible = true;
                mruEditDepartment.Visible = true;
                mruEditJobTitle.Visible = true;
            }
            else
            {
                textEditLastName.Visible = false;
                textEditFirstName.Visible = false;
                comboBoxEditTitle.Visible = false;
                comboBoxEditSalute.Visible = false;
                labelControl3.Visible = false;
                labelControl15.Visible = false;
                labelControl5.Visible = false;
                labelControl6.Visible = false;
                // An empty company hides both the caption and, further down, the editor, so no
                // blank row shows in read-only mode.
                labelControlCompany.Visible = (mruEditCompany.Text != "");
                labelControlCompany.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                labelControlDept.Visible = (mruEditDepartment.Text != "");
                labelControlDept.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                labelControlJobtitle.Visible = (mruEditJobTitle.Text != "");
                labelControlJobtitle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                labelControlCats.Visible = false;
                labelControlCats.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                // DateTime.MinValue stands for "no birthday" here, matching how LoadContact clears
                // the editor and how SaveChanges stores an empty date.
                labelControlBirtth.Visible = dateEdit1.DateTime != DateTime.MinValue;
                labelControlBirtth.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

                label_RO_Title.Visible = true;
                label_RO_Name.Visible = true;

                // Internet fields
                labelControl10.Visible = false;

                // address fields

                //business address
                labelControl16.Visible = false;
                labelControl9.Visible = false;
                labelControl17.Visible = false;
                labelControl18.Visible = false;
                labelControl19.Visible = false;
                textEditBAddress.Visible = false;
                textEditBPoBox.Visible = false;
                mruEditCityBusi.Visible = false;
                textEditBPostalCode.Visible = false;
                mruEditStateBusy.Visible = false;
                mruEditCountryBusi.Visible = false;
                label_RO_addbu.Visible = true;


                // private addresses
                labelControl22.Visible = false;
                labelControl23.Visible = false;
                labelControl21.Visible = false;
                labelControl20.Visible = false;
                labelControl2.Visible = false;
                textEditPAddress.Visible = false;
                textEditPPoBox.Visible = false;
                mruEditCityPri.Visible = false;
                textEditPPostalCode.Visible = false;
                mruEditStatePri.Visible = false;
                mruEditCountryPri.Visible = false;
                label_RO_addpri.Visible = true;

                // additional info
                labelControl8.Visible = false;
                labelControl7.Visible = false;
                // The birthday editor itself stays visible in read-only mode when a date is set,
                // and is then shown as flat text.
                dateEdit1.Visible = dateEdit1.DateTime != DateTime.MinValue;
                mruEditCompany.Visible = mruEditCompany.Text != "";
                mruEditDepartment.Visible = mruEditDepartment.Text != "";
                mruEditJobTitle.Visible = mruEditJobTitle.Text != "";
            }
        }

        /// <summary>
        /// Recursively flattens every editor in the tree into read-only display with background c.
        /// The else-if order matters: ComboBoxEdit and DateEdit derive from TextEdit in DevExpress,
        /// so they must be matched before the general TextEdit branch. Custom controls get their
        /// own SetInReadOnlyMode call.
        /// </summary>
        private void SetReadOnlyModeForControls(System.Windows.Forms.Control.ControlCollection controls, System.Drawing.Color c)
        {
            foreach (Control control in controls)
            {
                if (control is CategoryChooser) { ((CategoryChooser)control).SetInReadOnlyMode(c); }
                else if (control is ComboBoxEdit)
                {
                    ComboBoxEdit ctl = (ComboBoxEdit)control;
                    // The +1 offset undoes the -1 applied when entering edit mode. It is skipped
                    // before Load and during SetColors so the first pass, or a repeated pass, does
                    // not drift the editor.
                    if (initialLoadingFinished)
                        ctl.Location = new System.Drawing.Point(ctl.Location.X + 1, ctl.Location.Y + 1);
                    ctl.BackColor = c;
                    // Hides the drop-down button; this assumes every combo keeps at least one
                    // button, as the designer configures them.
                    ctl.Properties.Buttons[0].Visible = false;
                    ctl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    ctl.Properties.ReadOnly = true;
                }
                else if (control is DateEdit)
                {
                    // Date editors are recoloured and locked but not moved, unlike combo and text
                    // editors.
                    DateEdit ctl = (DateEdit)control;
                    ctl.BackColor = c;
                    ctl.Properties.Buttons[0].Visible = false;
                    ctl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    ctl.Properties.ReadOnly = true;
                }
                else if (control is TextEdit)
                {
                    TextEdit ctl = (TextEdit)control;
                    if (initialLoadingFinished)
                        ctl.Location = new System.Drawing.Point(ctl.Location.X + 1, ctl.Location.Y + 1);
                    ctl.BackColor = c;
                    ctl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    ctl.Properties.ReadOnly = true;
                    // MemoEdit is a TextEdit, so it takes this branch and additionally loses its
                    // scroll bars while read-only.
                    if (control is MemoEdit)
                        ((MemoEdit)control).Properties.ScrollBars = ScrollBars.None;
                }
                else if (control is PictureEdit)
                {
                    PictureEdit ctl = (PictureEdit)control;
                    ctl.BackColor = c;
                    ctl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    ctl.Properties.ReadOnly = true;
                }
                else if (control is PhoneNumberControl) { ((PhoneNumberControl)control).SetInReadOnlyMode(c); }
                else if (control is FolderAddRemControl) { ((FolderAddRemControl)control).SetInReadOnlyMode(); }
                else if (control is EmailEditControl) { ((EmailEditControl)control).SetInReadOnlyMode(c); }
                else if (control is EmailAddControl) { ((EmailAddControl)control).SetInReadOnlyMode(); }
                else if (control is CustomFieldsControl) { ((CustomFieldsControl)control).SetInReadOnlyMode(c); }
                else if (control is CheckEdit)
                {
                    ((CheckEdit)control).Properties.ReadOnly = true;
                }

                // Recursion reaches editors nested in nav bar containers, the split panels and the
                // dynamic controls, not only the direct children of the view.
                if (control.Controls.Count > 0)
                    SetReadOnlyModeForControls(control.Controls, c);
            }
        }

        /// <summary>
        /// Mirror of SetReadOnlyModeForControls: restores the captured original colours, borders,
        /// drop-down buttons and editability, and moves combo and text editors up and left by one
        /// pixel. The offset here is applied on every call, without checking
        /// initialLoadingFinished.
        /// </summary>
        private void SetEditModeForControls(System.Windows.Forms.Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is CategoryChooser) { ((CategoryChooser)control).SetInEditMode(); }
                else if (control is ComboBoxEdit)
                {
                    ComboBoxEdit ctl = (ComboBoxEdit)control;
                    ctl.BackColor = origBackColor_Combo;
                    // Editors with a default border are drawn one pixel larger, so moving them to
                    // the top left keeps the text where it stood in the borderless read-only
                    // layout.
                    ctl.Location = new System.Drawing.Point(ctl.Location.X - 1, ctl.Location.Y - 1);
                    ctl.Properties.Buttons[0].Visible = true;
                    ctl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                    ctl.Properties.ReadOnly = false;
                }
                else if (control is DateEdit)
                {
                    DateEdit ctl = (DateEdit)control;
                    ctl.BackColor = origBackColor_DateEdit;
                    ctl.Properties.Buttons[0].Visible = true;
                    ctl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                    ctl.Properties.ReadOnly = false;
                }
                else if (control is TextEdit)
                {
                    TextEdit ctl = (TextEdit)control;
                    ctl.Location = new System.Drawing.Point(ctl.Location.X - 1, ctl.Location.Y - 1);
                    ctl.BackColor = origBackColor_Text;
                    ctl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                    ctl.Properties.ReadOnly = false;
                    // Read-only mode removes scroll bars from the memo; vertical scrolling is
                    // restored for editing.
                    if (control is MemoEdit)
                        ((MemoEdit)control).Properties.ScrollBars = ScrollBars.Vertical;
                }
                else if (control is PictureEdit)
                {
                    PictureEdit ctl = (PictureEdit)control;
                    ctl.BackColor = origBackColor_PicEdit;
                    ctl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                    ctl.Properties.ReadOnly = false;
                }
                else if (control is PhoneNumberControl) { ((PhoneNumberControl)control).SetInEditMode(); }
                else if (control is FolderAddRemControl) { ((FolderAddRemControl)control).SetInEditMode(); }
                else if (control is EmailEditControl) { ((EmailEditControl)control).SetInEditMode(); }
                else if (control is EmailAddControl) { ((EmailAddControl)control).SetInEditMode(); }
                else if (control is CustomFieldsControl) { ((CustomFieldsControl)control).SetInEditMode(); }
                else if (control is CheckEdit)
                {
                    ((CheckEdit)control).Properties.ReadOnly = false;
                }

                // Same tree walk as the read-only pass, so both passes reach the same set of
                // controls.
                if (control.Controls.Count > 0)
                    SetEditModeForControls(control.Controls);
            }
        }

        /// <summary>
        /// Applies the criteria to the bound contact collection in addition to the base handling;
        /// if the grid is not bound to an XPCollection of contacts, only the base call takes
        /// effect.
        /// </summary>
        public override void SetFilter(DevExpress.Data.Filtering.CriteriaOperator criteriaOperator)
        {
            base.SetFilter(criteriaOperator);

            XPCollection<FolderContactItem> collection = gridCtrl.DataSource as XPCollection<FolderContactItem>;
            if (collection == null) 
                return;

            collection.Filter = criteriaOperator;
        }

        /// <summary>
        /// Removes the collection filter; like SetFilter, it does nothing beyond the base call when
        /// the grid has no contact collection bound.
        /// </summary>
        public override void ClearFilter()
        {
            base.ClearFilter();

            XPCollection<FolderContactItem> collection = gridCtrl.DataSource as XPCollection<FolderContactItem>;
            if (collection == null) 
                return;

            collection.Filter = null;
        }

        /// <summary>
        /// Re-applies the current mode after a skin change so editors pick up the new background
        /// colour.
        /// </summary>
        protected override void SetColors()
        {
            base.SetColors();

            Skin curSkin = CommonSkins.GetSkin(LookAndFeel);
            splitContainer1.BackColor = curSkin.TranslateColor(SystemColors.Control);
            // Clearing the flag stops the read-only pass from adding a second one-pixel shift to
            // editors that already carry it; it is set back right after.
            initialLoadingFinished = false;
            if (isInEditMode)
                SetEditModeForControls(Controls);
            else
                SetReadOnlyModeForControls(Controls, FindNavBarClientBgColor());
            initialLoadingFinished = true;
        }

        /// <summary>
        /// Works out the colour to paint read-only editors with. It takes the first expanded group
        /// in a fixed order (personal, phone, internet, business, private, custom, folders, info),
        /// renders that container to a bitmap and samples the pixel at (2,2), which lies inside the
        /// container's own background. When no group in that list is expanded, the skin's control
        /// colour is returned.
        /// </summary>
        private System.Drawing.Color FindNavBarClientBgColor()
        {
            Skin curSkin = CommonSkins.GetSkin(LookAndFeel);
            Color cbgColor = curSkin.TranslateColor(SystemColors.Control);
            NavBarGroupControlContainer ctrCont = null;
            // nav_social is not in this chain, so when it is the only expanded group the skin
            // colour is used.
            if (nav_personal.Expanded)
                ctrCont = navBarGroupControlContainer_per;
            else if (nav_phone.Expanded)
                ctrCont = navBarGroupControlContainer_Phone;
            else if (nav_internet.Expanded)
                ctrCont = navBarGroupControlContainer_Inet;
            else if (nav_address_bus.Expanded)
                ctrCont = navBarGroupControlContainerbuadd;
            else if (nav_address_pri.Expanded)
                ctrCont = navBarGroupControlContainerpriadd;
            else if (nav_custom.Expanded)
                ctrCont = navBarGroupControlContainercust;
            else if (nav_folders.Expanded)
                ctrCont = navBarGroupControlContainer_Folders;
            else if (nav_info.Expanded)
                ctrCont = navBarGroupControlContaineraddinfo;

            if (ctrCont != null)
            {
                Bitmap img = new Bitmap(ctrCont.Width, ctrCont.Height);
                ctrCont.DrawToBitmap(img, new Rectangle(0, 0, img.Width, img.Height));
                cbgColor = img.GetPixel(2, 2);
            }
            return cbgColor;
        }

        /// <summary>
        /// Restacks a container's dynamic controls from startY downwards with a 2-pixel gap, writes
        /// the final y back through the ref parameter and sizes the container to fit. Example:
        /// startY 35 and two email controls 20 high are placed at 35 and 57, leaving y at 79.
        /// </summary>
        private void ArrangeDynamicControls(NavBarGroupControlContainer container, int x, ref int y, int startY)
        {
            y = startY;
            foreach (Control ctr in container.Controls)
            {
                // Text editors and labels keep their designer positions, which keeps the website
                // editor and its caption at the top of the internet container.
                if (ctr is TextEdit || ctr is LabelControl) continue;
                // The add-email control is skipped in the loop so that it can be placed after all
                // email rows below.
                if (ctr is EmailAddControl) continue;
                ctr.Location = new Point(x, y);
                y += ctr.Height + 2;
            }

            // In the internet container the add control is moved to the next free y. With y = 79
            // and an add control 20 high, the container becomes 79 + 20 + 5 = 104 pixels tall.
            if (container == navBarGroupControlContainer_Inet)
            {
                if (the_addy != null)
                {
                    the_addy.Location = new Point(x, y);
                    container.Height = y + the_addy.Height + 5;
                }
                else
                    container.Height = y;
            }
            else
                container.Height = y;
        }

        /// <summary>
        /// Creates a folder row at the next folder position and advances the counter by its height
        /// plus 3. The new row starts empty; callers fill it with SetFolder or leave it as the
        /// blank entry row.
        /// </summary>
        private FolderAddRemControl AddFolderControl()
        {
            FolderAddRemControl fc = new FolderAddRemControl();
            fc.NewButtonClicked += new EventHandler(fc_NewButtonClicked);
            fc.DeleteButtonClicked += new EventHandler(fc_DeleteButtonClicked);
            // Lets each folder row ask whether a folder is already listed, answered by
            // fc_QueryIsFolderInList across all rows in the container.
            fc.QueryIsFolderInList += new EventHandler<QueryFolderEventArgs>(fc_QueryIsFolderInList);
            fc.Location = new Point(xFolderControl, yNextFolderControl);
            yNextFolderControl += fc.Height + 3;
            navBarGroupControlContainer_Folders.Controls.Add(fc);

            return fc;
        }

        /// <summary>
        /// Creates a phone row in the current mode and sizes it 50 pixels wider and 2 pixels taller
        /// than the first-name editor. It is anchored left and right so it stretches with the pane,
        /// and yNextPhoneControl advances by its height plus 2.
        /// </summary>
        private PhoneNumberControl AddPhoneControl(Color cbgColor)
        {
            PhoneNumberControl pc = new PhoneNumberControl();
            if (isInEditMode)
                pc.SetInEditMode();
            else
                pc.SetInReadOnlyMode(cbgColor);


            pc.NewButtonClicked += new EventHandler(pc_NewButtonClicked);
            pc.DeleteButtonClicked += new EventHandler(pc_DeleteButtonClicked);
            // Dropping text on the new-number control behaves like clicking its new button; see
            // pc_TextDroppedOverNew.
            pc.TextDroppedOverNew += new EventHandler(pc_TextDroppedOverNew);

            pc.Size = new Size(textEditFirstName.Width + 50, textEditFirstName.Height + 2);
            pc.Location = new Point(xPhoneControl, yNextPhoneControl);
            pc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            yNextPhoneControl += pc.Height + 2;
            navBarGroupControlContainer_Phone.Controls.Add(pc);

            return pc;
        }

        /// <summary>
        /// Creates an email row in the current mode below the existing ones and advances
        /// yNextEmailControl by its height plus 3; callers assign the slot with SetFolder.
        /// </summary>
        private EmailEditControl AddEmailControl(Color cbgColor)
        {
            EmailEditControl fc = new EmailEditControl();
            
            if (isInEditMode)
                fc.SetInEditMode();
            else
                fc.SetInReadOnlyMode(cbgColor);
            
            fc.DeleteButtonClicked += new EventHandler(ec_DeleteButtonClicked);
            
            fc.Location = new Point(xEmailControl, yNextEmailControl);
            yNextEmailControl += fc.Height + 3;
            navBarGroupControlContainer_Inet.Controls.Add(fc);

            return fc;
        }

        /// <summary>
        /// Creates the add-email control at the next email position and records it in the_addy.
        /// Callers set its EmailId to the free slot it will fill.
        /// </summary>
        private EmailAddControl AddAddEmailControl(Color cbgColor)
        {
            EmailAddControl ac = new EmailAddControl();

            if (isInEditMode)
                ac.SetInEditMode();
            else
                ac.SetInReadOnlyMode();

            ac.NewButtonClicked += new EventHandler(addy_NewButtonClicked);
            
            ac.Location = new Point(xEmailControl, yNextEmailControl);
            yNextEmailControl += ac.Height + 3;
            navBarGroupControlContainer_Inet.Controls.Add(ac);
            the_addy = ac;

            return ac;
        }

        /// <summary>
        /// Turns the add control into a real email row. The new row takes the add control's slot
        /// id; the slots 1 to 3 still free afterwards decide whether the add control survives.
        /// Example: rows hold 1 and 3 and the add control held 2; the new row takes 2, no slot is
        /// left, so the add control is removed and the_addy becomes null.
        /// </summary>
        void addy_NewButtonClicked(object sender, EventArgs e)
        {
            EmailAddControl addControl = (EmailAddControl)sender;

            EmailEditControl emailControl = AddEmailControl(FindNavBarClientBgColor());
            emailControl.SetFolder(addControl.EmailId, "");
            // SetInEditMode is called even though AddEmailControl already applied the current
            // mode, so a row added by the user is always editable.
            emailControl.SetInEditMode();

            List<int> ids = new List<int>();
            ids.Add(1); ids.Add(2); ids.Add(3);
            foreach (Control ctl in navBarGroupControlContainer_Inet.Controls)
            {
                if (ctl is EmailEditControl)
                    ids.Remove(((EmailEditControl)ctl).EmailId);
            }

            // The lowest free slot goes to the add control for the next click.
            if (ids.Count > 0)
                the_addy.EmailId = ids[0];
            else
            {
                navBarGroupControlContainer_Inet.Controls.Remove(addControl);
                the_addy = null;
            }

            // Restacking closes any gap and moves the add control, if still present, below the
            // last email row.
            ArrangeDynamicControls(navBarGroupControlContainer_Inet, xEmailControl, ref yNextEmailControl, yStartEmailControl);

        }

        /// <summary>
        /// Sets IsInList when any folder row already holds the queried folder id and stops at the
        /// first match; otherwise the flag is left as the caller set it. The foreach cast expects
        /// the folders container to hold only FolderAddRemControl rows.
        /// </summary>
        private void fc_QueryIsFolderInList(object sender, QueryFolderEventArgs e)
        {
            foreach (FolderAddRemControl ctl in navBarGroupControlContainer_Folders.Controls)
            {
                if (ctl.FolderId == e.FolderId)
                {
                    e.IsInList = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Adds an editable folder row and restacks the container from the folder start position.
        /// </summary>
        private void fc_NewButtonClicked(object sender, EventArgs e)
        {
            FolderAddRemControl fc = AddFolderControl();
            fc.SetInEditMode();
            ArrangeDynamicControls(navBarGroupControlContainer_Folders, xFolderControl, ref yNextFolderControl, yStartFolderControl);
        }

        /// <summary>
        /// Removes the sender row and restacks, so the remaining rows close the gap and the
        /// container shrinks.
        /// </summary>
        private void fc_DeleteButtonClicked(object sender, EventArgs e)
        {
            navBarGroupControlContainer_Folders.Controls.Remove((FolderAddRemControl)sender);
            ArrangeDynamicControls(navBarGroupControlContainer_Folders, xFolderControl, ref yNextFolderControl, yStartFolderControl);
        }

        /// <summary>
        /// Adds an editable phone row using the currently sampled background and restacks the phone
        /// container.
        /// </summary>
        void pc_NewButtonClicked(object sender, EventArgs e)
        {
            Color cbgColor = FindNavBarClientBgColor();

            PhoneNumberControl pc = AddPhoneControl(cbgColor);
            pc.SetInEditMode();
            ArrangeDynamicControls(navBarGroupControlContainer_Phone, xPhoneControl, ref yNextPhoneControl, yStartPhoneControl);
        }

        /// <summary>
        /// Treats a text drop on the new-number control as a new-number click.
        /// </summary>
        void pc_TextDroppedOverNew(object sender, EventArgs e)
        {
            pc_NewButtonClicked(sender, e);
        }

        /// <summary>
        /// Removes the sender row and restacks the remaining phone rows.
        /// </summary>
        private void pc_DeleteButtonClicked(object sender, EventArgs e)
        {
            navBarGroupControlContainer_Phone.Controls.Remove((PhoneNumberControl)sender);
            ArrangeDynamicControls(navBarGroupControlContainer_Phone, xPhoneControl, ref yNextPhoneControl, yStartPhoneControl);
        }

        /// <summary>
        /// After an email row is removed, the slots 1 to 3 no longer used by any row are collected
        /// again. The add control is created if it was gone, and gets the lowest free slot.
        /// Example: rows 1, 2 and 3 with no add control, and row 2 is deleted; the free list is
        /// [2], so a new add control is created with EmailId 2.
        /// </summary>
        private void ec_DeleteButtonClicked(object sender, EventArgs e)
        {
            navBarGroupControlContainer_Inet.Controls.Remove((EmailEditControl)sender);

            List<int> ids = new List<int>();
            ids.Add(1); ids.Add(2); ids.Add(3);
            foreach (Control ctl in navBarGroupControlContainer_Inet.Controls)
            {
                if (ctl is EmailEditControl)
                    ids.Remove(((EmailEditControl)ctl).EmailId);
            }
            if (ids.Count > 0 && the_addy == null)
            {
                the_addy = AddAddEmailControl(FindNavBarClientBgColor());
            }
            the_addy.EmailId = ids[0];

            // The restack positions the remaining rows and the add control and sets the container
            // height.
            ArrangeDynamicControls(navBarGroupControlContainer_Inet, xEmailControl, ref yNextEmailControl, yStartEmailControl);
        }

        /// <summary>
        /// Binds the grid to the contacts of the folders that are currently open. Inside this
        /// method initialLoadingFinished is the parameter, not the field of the same name. With
        /// true, the grouping view state is saved before the data source is swapped and restored
        /// afterwards, the active filter is re-applied and custom fields are initialized. With
        /// false, only the new collection is bound.
        /// </summary>
        public override void LoadData(bool initialLoadingFinished)
        {
            base.LoadData(initialLoadingFinished);
            XPCollection<FolderContactItem> col;
            if (initialLoadingFinished)
            {
                // Needs splitViewContactGroupsHelper, which exists only after LoadLayout; it
                // captures the grid state before the new collection resets it.
                splitViewContactGroupsHelper.SaveViewInfo();

                // Retrieving the data "partial";
                col = App.Instance.GetContacts(session,
                                               userLocalConfig.GetOpenFolderIds(typeof(ContactFolder).Name));
                
                // ReferenceEquals avoids CriteriaOperator's overloaded equality when checking for
                // a missing filter.
                if (!object.ReferenceEquals(activeContactsFilter, null))
                    col.Filter = activeContactsFilter;

                gridCtrl.DataSource = col;

                // Restores the saved view state now that the new rows are bound.
                splitViewContactGroupsHelper.LoadViewInfo();


                // and add the custom properties
                InitializeCustomFields();
            }
            else
            {
                col = App.Instance.GetContacts(session,
                                               userLocalConfig.GetOpenFolderIds(typeof(ContactFolder).Name));

                gridCtrl.DataSource = col;

            }
        }

        /// <summary>
        /// Shows one contact, or blanks everything when contact is null. The dynamic containers are
        /// cleared and the layout counters reset first. Each filled container ends with one extra
        /// empty row: a blank folder row, a blank phone row, and an add-email control while a slot
        /// is free. The dirty flags are reset at the end because filling the editors fires their
        /// change events.
        /// </summary>
        public void LoadContact(FolderContactItem contact)
        {
            // The background is sampled once so all dynamic rows created below share the same
            // colour.
            Color cbgColor = FindNavBarClientBgColor();
            navBarGroupControlContainer_Folders.Controls.Clear();
            navBarGroupControlContainer_Phone.Controls.Clear();
            int cnt = navBarGroupControlContainer_Inet.Controls.Count;
            // Walking backwards from the end keeps the remaining indices valid; indices 0 and 1
            // hold the website editor and its caption from the designer, so only dynamic email
            // rows are removed.
            for (int i = cnt - 1; i > 1; i--)
            {
                navBarGroupControlContainer_Inet.Controls.RemoveAt(i);
            }
            the_addy = null;
            yNextFolderControl = this.yStartFolderControl;
            yNextPhoneControl = this.yStartPhoneControl;
            yNextEmailControl = this.yStartEmailControl;

            navBarGroupControlContainercust.Controls.Clear();
            navBarGroupControlSocial.Controls.Clear();
            // The social group stays hidden unless the contact has a Facebook or LinkedIn id,
            // checked near the end of the method.
            nav_social.Visible = false;

            nav_social.Expanded = false;

            if (contact == null)
            {
                label_RO_Name.Text = "";
                label_RO_Title.Text = "";
                label_RO_addbu.Text = "";
                label_RO_addpri.Text = "";
                // With no contact loaded, CancelChanges will look up Guid.Empty and load nothing
                // again.
                loadedContactOid = Guid.Empty;

                comboBoxEditSalute.Text = "";
                comboBoxEditTitle.Text = "";
                textEditFirstName.Text = "";
                textEditLastName.Text = "";

                dateEdit1.EditValue = null;
                comboBoxEditGender.Text = "";
                mruEditLanguage.Text = "";
                mruEditCompany.Text = "";
                mruEditDepartment.Text = "";
                mruEditJobTitle.Text = "";
                // Passing null clears every category check in the chooser.
                categoryChooser1.SetCheckedCategories(null, cbgColor);

                pictureEdit1.Image = null;

                dateEdit1.EditValue = null;

                textEditBAddress.Text = "";
                textEditBPoBox.Text = "";
                mruEditCityBusi.Text = "";
                textEditBPostalCode.Text = "";
                mruEditStateBusy.Text = "";
                mruEditCountryBusi.Text = "";

                textEditPAddress.Text = "";
                textEditPPoBox.Text = "";
                mruEditCityPri.Text = "";
                textEditPPostalCode.Text = "";
                mruEditStatePri.Text = "";
                mruEditCountryPri.Text = "";

                textEditWebsite.Text = "";
                memoEditDesc.Text = "";
            }
            else
            {
                // Builds "First Last", with the space only when a first name exists. Example:
                // first name empty and last name "Smith" gives "Smith".
                label_RO_Name.Text = contact.Firstname + (String.IsNullOrEmpty(contact.Firstname) ? "" : " ") + contact.Lastname;
                label_RO_Title.Text = contact.Title + (String.IsNullOrEmpty(contact.Title) ? "" : " ") + contact.Salutation;
                // SetShippingLabel fills ShippingLabel for the address chosen by its first
                // argument, false for business and true for private, so each label is read right
                // after its call.
                contact.SetShippingLabel(false, CultureInfo.CurrentUICulture, false);
                label_RO_addbu.Text = contact.ShippingLabel;
                contact.SetShippingLabel(true, CultureInfo.CurrentUICulture, false);
                label_RO_addpri.Text = contact.ShippingLabel;
                loadedContactOid = contact.OID;

                comboBoxEditSalute.Text = contact.Salutation;
                comboBoxEditTitle.Text = contact.Title;
                textEditFirstName.Text = contact.Firstname;
                textEditLastName.Text = contact.Lastname;

                // MinValue means no birthday and maps to an empty date editor, the inverse of what
                // SaveChanges stores.
                if (contact.Birthday != DateTime.MinValue)
                    dateEdit1.EditValue = contact.Birthday;
                else
                    dateEdit1.EditValue = null;
                // The enum value is used directly as the item index, so the gender items in the
                // combo must follow the order of FolderContactItem.Genders.
                comboBoxEditGender.SelectedIndex = (int)contact.Gender;
                mruEditLanguage.Text = contact.Language;
                mruEditCompany.Text = contact.CompanyName;
                mruEditDepartment.Text = contact.Department;
                mruEditJobTitle.Text = contact.JobTitle;
                categoryChooser1.SetCheckedCategories(contact, cbgColor);

                pictureEdit1.Image = contact.Picture;

                textEditWebsite.Text = contact.WebPage;

                memoEditDesc.Text = contact.Description;

                // Folders
                FolderAddRemControl fc = null;
                // One filled folder row per folder of the contact, followed by a blank row for
                // adding another; the container height follows the running y.
                foreach (Folder f in contact.Folders)
                {
                    fc = AddFolderControl();
                    fc.SetFolder(f.OID, f.ResourceDisplayName);
                }
                fc = AddFolderControl();
                navBarGroupControlContainer_Folders.Height = yNextFolderControl;

                // Phone numbers
                PhoneNumberControl phoneCtrl = null;
                // Numbers that are empty or have no type are skipped, so they are not shown and
                // are dropped by the next save.
                foreach (PhoneNumber phoneNumber in contact.PhoneNumbers)
                {
                    if (!String.IsNullOrEmpty(phoneNumber.Number) && phoneNumber.PhoneNumberType != null)
                    {
                        phoneCtrl = AddPhoneControl(cbgColor);
                        phoneCtrl.SetNumber(phoneNumber.PhoneNumberType.OID, phoneNumber.Number);
                        phoneCtrl.SetInReadOnlyMode(cbgColor);
                    }
                }
                phoneCtrl = AddPhoneControl(cbgColor);
                // The extra 5 pixels leave a bottom margin below the blank phone row.
                navBarGroupControlContainer_Phone.Height = yNextPhoneControl + 5;

                // Email addresses
                int nextEmail = 1;
                EmailEditControl ema = null;
                // nextEmail ends as the lowest empty slot, or 4 when all are used. Example: Email1
                // and Email3 set, Email2 empty: 1 becomes 2, slot 2 is skipped, slot 3 leaves it
                // at 2, so the add control gets id 2.
                if (!String.IsNullOrEmpty(contact.Email1Address))
                {
                    ema = AddEmailControl(cbgColor);
                    ema.SetFolder(1, contact.Email1Address);
                    nextEmail++;
                }
                if (!String.IsNullOrEmpty(contact.Email2Address))
                {
                    ema = AddEmailControl(cbgColor);
                    ema.SetFolder(2, contact.Email2Address);
                    if (nextEmail == 2)
                        nextEmail++;
                }
                if (!String.IsNullOrEmpty(contact.Email3Address))
                {
                    ema = AddEmailControl(cbgColor);
                    ema.SetFolder(3, contact.Email3Address);
                    if (nextEmail == 3)
                        nextEmail++;
                }
                // With all three addresses set no add control is created and the_addy stays null.
                if (nextEmail <= 3)
                {
                    EmailAddControl eac = AddAddEmailControl(cbgColor);
                    eac.EmailId = nextEmail;
                }
                navBarGroupControlContainer_Inet.Height = yNextEmailControl;

                // Business address
                textEditBAddress.Text = contact.BusinessAddressStreet;
                textEditBPoBox.Text = contact.BusinessAddressPostOfficeBox;
                mruEditCityBusi.Text = contact.BusinessAddressCity;
                textEditBPostalCode.Text = contact.BusinessAddressPostalCode;
                mruEditStateBusy.Text = contact.BusinessAddressState;
                mruEditCountryBusi.Text = contact.BusinessAddressCountry;

                // Private address
                textEditPAddress.Text = contact.HomeAddressStreet;
                textEditPPoBox.Text = contact.HomeAddressPostOfficeBox;
                mruEditCityPri.Text = contact.HomeAddressCity;
                textEditPPostalCode.Text = contact.HomeAddressPostalCode;
                mruEditStatePri.Text = contact.HomeAddressState;
                mruEditCountryPri.Text = contact.HomeAddressCountry;

                // The custom fields control is created for this contact and its load handler is
                // called directly, so its height is known before the container is sized from it.
                customFieldsControl = new CustomFieldsControl(session, contact, true, FolderTypes.ContactFolder);
                customFieldsControl.Dock = DockStyle.None;
                customFieldsControl.Location = new Point(0, 0);
                customFieldsControl.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
                customFieldsControl.BackColor = cbgColor;
                navBarGroupControlContainercust.Controls.Add(customFieldsControl);
                customFieldsControl.CustomFieldsControl_Load(null, null);
                navBarGroupControlContainercust.Height = customFieldsControl.Height;
                // Custom field editors always start read-only here; SetInEditMode later reaches
                // them through the tree walk.
                SetReadOnlyModeForControls(navBarGroupControlContainercust.Controls, cbgColor);

                // A grey placeholder chosen from GenderBestGuess is shown when there is no
                // picture. Setting it fires ImageChanged, which is why imageDirty is reset
                // afterwards.
                if (pictureEdit1.Image == null)
                {
                    if (contact.GenderBestGuess == FolderContactItem.Genders.MALE)
                        pictureEdit1.Image = BLL.Resources.Images.user_male_bw;
                    else
                        pictureEdit1.Image = BLL.Resources.Images.user_female_bw;
                }

                if (!String.IsNullOrEmpty(contact.FacebookId) || !String.IsNullOrEmpty(contact.LinkedinId))
                {
                    nav_social.Visible = true;
                }
            }
            // Both flags are cleared after all editors are filled, because every Text and Image
            // assignment above sets them through the change handlers.
            imageDirty = false;
            contactDirty = false;
            // Re-applying the current mode recomputes which optional fields are visible for the
            // values just loaded.
            SetControlMode(isInEditMode);

            // MRU item lists are appended on every load, skipping values already present.
            LoadMruValues(Controls);
        }

        /// <summary>
        /// Prepares the pane for a new contact: clears it, assigns a fresh key and offers each open
        /// folder the user may create and write in. It adds the blank folder and phone rows and an
        /// add-email control for slot 1. The object is created only by SaveChanges, which does not
        /// find this key and builds a new contact with it.
        /// </summary>
        public void CreateNewContact()
        {
            LoadContact(null);

            // new contact, new OID
            loadedContactOid = Guid.NewGuid();

            XPCollection<Folder> cols = App.Instance.GetContactFoldersWithCreateAndWriteRight(session);
            foreach (Folder folder in cols)
            {
                // Only folders currently open in the user's view are preselected; the extra
                // AddFolderControl call below still adds the blank entry row.
                if (userLocalConfig.IsFolderOpen(folder.OID))
                {
                    FolderAddRemControl fc = AddFolderControl();
                    fc.SetFolder(folder.OID, folder.ResourceDisplayName);
                }
            }
            AddFolderControl();
            navBarGroupControlContainer_Folders.Height = yNextFolderControl;

            Color cbgColor = FindNavBarClientBgColor();

            AddPhoneControl(cbgColor);
            navBarGroupControlContainer_Phone.Height = yNextPhoneControl + 5;

            EmailAddControl eac = AddAddEmailControl(cbgColor);
            eac.EmailId = 1;
            navBarGroupControlContainer_Inet.Height = yNextEmailControl;

            customFieldsControl = new CustomFieldsControl(session, null, true, FolderTypes.ContactFolder);
            customFieldsControl.Dock = DockStyle.None;
            customFieldsControl.Location = new Point(0, 0);
            customFieldsControl.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            customFieldsControl.BackColor = cbgColor;
            navBarGroupControlContainercust.Controls.Add(customFieldsControl);
            customFieldsControl.CustomFieldsControl_Load(null, null);
            navBarGroupControlContainercust.Height = customFieldsControl.Height;
            // As in LoadContact, custom fields start read-only.
            SetReadOnlyModeForControls(navBarGroupControlContainercust.Controls, cbgColor);
        }

        /// <summary>
        /// Validates the form and writes it into the contact with key loadedContactOid, creating
        /// the contact if the key is unknown. It returns true after a commit and false after a
        /// failed check or any exception; exceptions are only traced.
        /// </summary>
        public bool SaveChanges()
        {
            try
            {
                // a name is required
                if (textEditFirstName.Text == "" && textEditLastName.Text == "")
                {
                    // At least one of first and last name is required; the focus goes to the last
                    // empty one, so the last-name editor wins when both are empty.
                    XtraMessageBox.Show(this, 
                                        BLL.Resources.Strings.SPLIT_NONAME, 
                                        BLL.Resources.Strings.SPLIT_NONAMEH, 
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Error);
                    nav_personal.Expanded = true; 
                    if (textEditFirstName.Text == "")
                        ActiveControl = textEditFirstName;
                    if (textEditLastName.Text == "")
                        ActiveControl = textEditLastName;
                    return false;
                }

                // LoadContact and CreateNewContact add one blank row after the assigned folders,
                // so a single row means no folder has been chosen.
                if (navBarGroupControlContainer_Folders.Controls.Count == 1)
                {
                    XtraMessageBox.Show(this, 
                                        BLL.Resources.Strings.SPLIT_CHOOSE_FOLDER, 
                                        BLL.Resources.Strings.SPLIT_CHOOSE_FOLDERH,
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Error);
                    nav_folders.Expanded = true; 
                    return false;
                }

                // All needed info (meaning not empty) is there
                // Start an unit of work
                using (NestedUnitOfWork nuow = session.BeginNestedUnitOfWork())
                {
                    // The nested unit of work works on copies inside the session, so nothing
                    // reaches the parent session until CommitChanges.
                    FolderContactItem contact = nuow.GetObjectByKey<FolderContactItem>(loadedContactOid);
                    if (contact == null)
                    {
                        // Create an contact
                        contact = new FolderContactItem(nuow);
                        contact.OID = loadedContactOid;
                    }
                    // XPO marks deferred deletions in GCRecord; clearing it brings a deleted
                    // contact back before it is overwritten.
                    if (contact.IsDeleted)
                        // revive item
                        contact.SetMemberValue("GCRecord", null);

                    // Save the items
                    contact.Salutation = GetText(comboBoxEditSalute.Text);
                    contact.Title = GetText(comboBoxEditTitle.Text);
                    contact.Firstname = GetText(textEditFirstName.Text);
                    contact.Lastname = GetText(textEditLastName.Text);
                    // An empty date is stored as DateTime.MinValue, which LoadContact turns back
                    // into an empty editor.
                    if (dateEdit1.EditValue != null)
                        contact.Birthday = (DateTime)dateEdit1.EditValue;
                    else
                        contact.Birthday = DateTime.MinValue;
                    // With no gender selected the enum's zero value is stored.
                    if (comboBoxEditGender.SelectedIndex == -1)
                        contact.Gender = 0;
                    else
                        contact.Gender = (FolderContactItem.Genders)comboBoxEditGender.SelectedIndex;
                    contact.Language = GetText(mruEditLanguage.Text);
                    contact.CompanyName = GetText(mruEditCompany.Text);
                    contact.Department = GetText(mruEditDepartment.Text);
                    contact.JobTitle = GetText(mruEditJobTitle.Text);
                    // Categories no longer checked are removed from both sides of the relation.
                    // Walking backwards keeps the indices still to be visited valid while items
                    // are removed.
                    int count = contact.Categories.Count;
                    for (int i = count - 1; i >= 0; i--)
                    {
                        Category itemCat = contact.Categories[i];
                        if (!IsCatInList(categoryChooser1.CheckedCats, itemCat))
                        {
                            contact.Categories.Remove(itemCat);
                            itemCat.FolderItems.Remove(contact);
                        }
                    }
                    foreach (Category selCat in categoryChooser1.CheckedCats)
                    {
                        // Checked categories come from the outer session, so each is fetched into
                        // the nested unit of work before it is linked.
                        Category cat = nuow.GetNestedObject<Category>(selCat);
                        contact.Categories.Add(cat);
                        cat.FolderItems.Add(contact);
                    }

                    // The picture is written only after ImageChanged fired since the last load, so
                    // the placeholder image set by LoadContact is not stored unless the user
                    // changed it.
                    if (imageDirty)
                        contact.Picture = pictureEdit1.Image;
                    contact.Description = GetText(memoEditDesc.Text);
                    contact.WebPage = GetText(textEditWebsite.Text);
                    // Folder links are rebuilt from the rows; rows without a folder id, such as
                    // the blank entry row, are skipped.
                    count = contact.Folders.Count;
                    for (int i = count - 1; i >= 0; i--)
                    {
                        contact.Folders.Remove(contact.Folders[i]);
                    }
                    foreach(Control ctl in navBarGroupControlContainer_Folders.Controls)
                    {
                        if (((FolderAddRemControl)ctl).FolderId != Guid.Empty)
                        {
                            ContactFolder cf = nuow.GetObjectByKey<ContactFolder>(((FolderAddRemControl)ctl).FolderId);
                            contact.Folders.Add(cf);
                        }
                    }

                    // Phone numbers are rebuilt as new objects with fresh OIDs rather than updated
                    // in place; empty rows are skipped.
                    count = contact.PhoneNumbers.Count;
                    for (int i = count - 1; i >= 0; i--)
                    {
                        contact.PhoneNumbers.Remove(contact.PhoneNumbers[i]);
                    }
                    foreach (Control ctl in navBarGroupControlContainer_Phone.Controls)
                    {
                        PhoneNumberControl pctl = (PhoneNumberControl)ctl;
                        if (!pctl.IsEmpty)
                        {
                            PhoneNumber phoneNumber = new PhoneNumber(nuow);
                            phoneNumber.OID = Guid.NewGuid();
                            phoneNumber.Number = pctl.Number;
                            phoneNumber.PhoneNumberType = App.Instance.GetPhoneNumberTypeByOID(nuow, pctl.TypeOID);
                            contact.PhoneNumbers.Add(phoneNumber);
                            phoneNumber.Contact = contact;
                        }
                    }

                    // All three slots are cleared first so a deleted email row leaves its slot
                    // null; each remaining row writes the slot named by its EmailId.
                    contact.Email1Address = null;
                    contact.Email2Address = null;
                    contact.Email3Address = null;

                    foreach (Control ctl in navBarGroupControlContainer_Inet.Controls)
                    {
                        if (ctl is EmailEditControl)
                        {
                            EmailEditControl eec = ((EmailEditControl)ctl);
                            if (eec.EmailId == 1)
                                contact.Email1Address = eec.Email;
                            else if (eec.EmailId == 2)
                                contact.Email2Address = eec.Email;
                            else if (eec.EmailId == 3)
                                contact.Email3Address = eec.Email;
                        }
                    }

                    contact.BusinessAddressStreet = GetText(textEditBAddress.Text);
                    contact.BusinessAddressPostOfficeBox = GetText(textEditBPoBox.Text);
                    contact.BusinessAddressCity = GetText(mruEditCityBusi.Text);
                    contact.BusinessAddressPostalCode = GetText(textEditBPostalCode.Text);
                    contact.BusinessAddressState = GetText(mruEditStateBusy.Text);
                    contact.BusinessAddressCountry = GetText(mruEditCountryBusi.Text);

                    contact.HomeAddressStreet = GetText(textEditPAddress.Text);
                    contact.HomeAddressPostOfficeBox = GetText(textEditPPoBox.Text);
                    contact.HomeAddressCity = GetText(mruEditCityPri.Text);
                    contact.HomeAddressPostalCode = GetText(textEditPPostalCode.Text);
                    contact.HomeAddressState = GetText(mruEditStatePri.Text);
                    contact.HomeAddressCountry = GetText(mruEditCountryPri.Text);

                    // save customfield values
                    customFieldsControl.Save(contact, nuow);

                    // CommitChanges is called only while the unit of work is in a transaction.
                    if (nuow.InTransaction)
                        nuow.CommitChanges();

                    // The summary labels are rebuilt the same way LoadContact builds them, so
                    // read-only mode shows the saved values.
                    label_RO_Name.Text = contact.Firstname + (String.IsNullOrEmpty(contact.Firstname) ? "" : " ") + contact.Lastname;
                    label_RO_Title.Text = contact.Title + (String.IsNullOrEmpty(contact.Title) ? "" : " ") + contact.Salutation;
                    contact.SetShippingLabel(false, CultureInfo.CurrentUICulture, false);
                    label_RO_addbu.Text = contact.ShippingLabel;
                    contact.SetShippingLabel(true, CultureInfo.CurrentUICulture, false);
                    label_RO_addpri.Text = contact.ShippingLabel;

                }

                // Runs after the unit of work is closed and stores each MRU editor's item list
                // under its control name.
                SaveMRUValues(Controls);

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including one from the custom fields save, is traced and reported
                // as false; the commit above is not reached when the exception is thrown before
                // it.
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Info);
                return false;
            }
        }

        /// <summary>
        /// Matches categories by OID, not by reference, because the chooser's categories and the
        /// contact's categories may come from different sessions.
        /// </summary>
        private bool IsCatInList(List<Category> list, Category eCat)
        {
            foreach (Category cat in list)
            {
                if (cat.OID == eCat.OID)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Maps an empty editor text to null so empty fields are stored as null; any other text,
        /// including whitespace, is kept as it is.
        /// </summary>
        private string GetText(string fullTxt)
        {
            if (fullTxt == "") return null;
            return fullTxt;
        }

        /// <summary>
        /// Discards edits by reloading the stored contact from the session. For a new contact that
        /// was never saved the lookup returns null and the pane is blanked.
        /// </summary>
        public void CancelChanges()
        {
            FolderContactItem contact = session.GetObjectByKey<FolderContactItem>(loadedContactOid);
            LoadContact(contact);
        }

        /// <summary>
        /// Reloads the bound collection from the data store after the base reload; nothing more
        /// happens when no contact collection is bound.
        /// </summary>
        public override void ReloadData()
        {
            base.ReloadData();

            XPCollection<FolderContactItem> contacts = gridCtrl.DataSource as XPCollection<FolderContactItem>;
            if (contacts != null)
            {
                contacts.Reload();
            }
        }

        /// <summary>
        /// Adds stored values to each MRU editor's item list, keyed as "ContactView." plus the
        /// control name, skipping values already present so repeated loads do not duplicate items.
        /// </summary>
        private void LoadMruValues(Control.ControlCollection controls)
        {
            foreach (Control ctl in controls)
            {
                if (ctl is MRUEdit)
                {
                    string key = "ContactView." + ctl.Name;
                    foreach (string item in App.Instance.GetMruValues(key))
                    {
                        if (!((MRUEdit)ctl).Properties.Items.Contains(item))
                            ((MRUEdit)ctl).Properties.Items.Add(item);
                    }
                }

                if (ctl.Controls != null)
                    LoadMruValues(ctl.Controls);
            }
        }

        /// <summary>
        /// Stores every MRU editor's complete item list under the same key format LoadMruValues
        /// reads, recursing through the control tree.
        /// </summary>
        private void SaveMRUValues(Control.ControlCollection controls)
        {
            foreach (Control ctl in controls)
            {
                if (ctl is MRUEdit)
                {
                    string key = "ContactView." + ctl.Name;
                    List<string> val = new List<string>();
                    foreach (object item in ((MRUEdit)ctl).Properties.Items)
                    {
                        // Concatenating with "" turns each item into a string and turns a null
                        // item into an empty string.
                        val.Add(item + "");
                    }
                    App.Instance.SaveMruValues(key, val);
                }

                if (ctl.Controls != null)
                    SaveMRUValues(ctl.Controls);
            }
        }

        /// <summary>
        /// Creates the grouping helper from the saved file when one exists, otherwise starts a new
        /// helper and expands all groups. The grid layout XML is restored only when present, so a
        /// first run keeps the designer layout.
        /// </summary>
        public override void LoadLayout(string pathToUserSettingsDir)
        {
            base.LoadLayout(pathToUserSettingsDir);

            if (File.Exists(Path.Combine(pathToUserSettingsDir, "splitViewContactGroups")))
            {
                splitViewContactGroupsHelper = RefreshHelper.FromFile(Path.Combine(pathToUserSettingsDir, "splitViewContactGroups"),
                                                                                   gridViewContacts,
                                                                                   "OID");
                splitViewContactGroupsHelper.LoadViewInfo();
            }
            else
            {
                splitViewContactGroupsHelper = new RefreshHelper(gridViewContacts, "OID");
                gridViewContacts.ExpandAllGroups();
            }

            //  to restore the layout: if there is a saved Xml; if not => default;
            if (File.Exists(Path.Combine(pathToUserSettingsDir, "splitViewContacts.xml")))
            {
                gridViewContacts.RestoreLayoutFromXml(Path.Combine(pathToUserSettingsDir, "splitViewContacts.xml"));
            }


        }

        /// <summary>
        /// Writes the grid layout and the grouping view state to the settings directory; requires
        /// LoadLayout to have created the helper.
        /// </summary>
        public override void SaveLayout(string pathToUserSettingsDir)
        {
            base.SaveLayout(pathToUserSettingsDir);

            gridViewContacts.SaveLayoutToXml(Path.Combine(pathToUserSettingsDir, "splitViewContacts.xml"));
            splitViewContactGroupsHelper.SaveViewInfo();
            splitViewContactGroupsHelper.Save(Path.Combine(pathToUserSettingsDir, "splitViewContactGroups"));
        }

        /// <summary>
        /// Returns null when the focused handle is negative, which in a grouped grid means a group
        /// row, or when the focused row is not a contact.
        /// </summary>
        public override FolderContactItem FocusedContact
        {
            get
            {
                if (gridViewContacts.FocusedRowHandle < 0)
                    return null;

                return gridViewContacts.GetFocusedRow() as FolderContactItem;
            }
        }

        /// <summary>
        /// Selects and focuses the row of the given contact. The collection index is converted to a
        /// row handle because grouping and sorting reorder rows.
        /// </summary>
        public override void SetFocusedContact(FolderContactItem c)
        {
            int index = 0;
            int rowHandle = 0;
            BaseView activeView = gridCtrl.FocusedView;
            XPCollection<FolderContactItem> contacts = activeView.DataSource as XPCollection<FolderContactItem>;

            if (c != null && 
                contacts != null && 
                activeView != null)
            {
                index = contacts.IndexOf(c);
                rowHandle = gridViewContacts.GetRowHandle(index);

                gridViewContacts.ClearSelection();
                gridViewContacts.SelectRow(rowHandle);
                //Turning off the default value;
                gridViewContacts.FocusedRowHandle = 0;
                // Focusing row 0 first makes the final assignment a real change whenever rowHandle
                // is not 0, so FocusedRowChanged fires and the contact is loaded into the pane.
                gridViewContacts.FocusedRowHandle = rowHandle;

                gridViewContacts.RefreshRow(rowHandle);
            }
        }

        /// <summary>
        /// Returns the selected contacts, skipping negative handles of selected group rows. Without
        /// any selection it falls back to the focused row. Errors are traced and whatever was
        /// collected so far is returned.
        /// </summary>
        public override List<FolderContactItem> SelectedContacts
        {
            get
            {
                List<FolderContactItem> list = new List<FolderContactItem>();

                try
                {
                    GridView gridView = gridViewContacts;

                    int[] selectedRows = gridView.GetSelectedRows();
                    if (selectedRows.Length > 0)
                    {
                        foreach (int i in selectedRows)
                        {
                            if (i >= 0)
                            {
                                FolderContactItem conItem = gridView.GetRow(i) as FolderContactItem;
                                if (conItem != null)
                                    list.Add(conItem);
                            }
                        }
                    }
                    else
                    {
                        FolderContactItem conItem = gridView.GetFocusedRow() as FolderContactItem;
                        if (conItem != null)
                            list.Add(conItem);
                    }
                }
                catch (Exception ex)
                {
                    Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Info);
                }

                return list;
            }
        }

        /// <summary>
        /// Freezes grid repaints and collection change events during bulk changes; ResumeChanges
        /// undoes both in reverse order. Both methods expect the grid's DataSource to be an
        /// XPBaseCollection.
        /// </summary>
        protected override void SuspendChanges()
        {
            base.SuspendChanges();

            this.gridCtrl.BeginUpdate();
            ((XPBaseCollection)gridCtrl.DataSource).SuspendChangedEvents();
        }

        protected override void ResumeChanges()
        {
            base.ResumeChanges();

            ((XPBaseCollection)gridCtrl.DataSource).ResumeChangedEvents();
            this.gridCtrl.EndUpdate();
        }

        private void gridViewContacts_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {

        }

        private void gridViewContacts_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handle of the last contact row loaded, used to step back when focus lands on a group
        /// row.
        /// </summary>
        private int prevFocusedRow;
        /// <summary>
        /// Ignored in edit mode so the contact under edit is not replaced. Focus moved onto a group
        /// row is sent back to the previous contact row; otherwise the focused contact is loaded
        /// and its handle remembered.
        /// </summary>
        private void gridViewContacts_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (isInEditMode) { return; }
            if (gridViewContacts.IsGroupRow(e.FocusedRowHandle))
            {
                gridViewContacts.FocusedRowHandle = prevFocusedRow;
                return;
            }
            LoadContact(FocusedContact);
            prevFocusedRow = e.FocusedRowHandle;
        }

        private void labelControlBirthdayInfo_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A left click on a group caption, outside its expand button, toggles that group's
        /// expansion.
        /// </summary>
        private void navBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // This ensures if the group's caption is clicked the group is expanded/collapsed according to the settings
                NavBarControl navBar = sender as NavBarControl;
                NavBarHitInfo info = navBar.CalcHitInfo(new Point(e.X, e.Y));

                if (info.InGroupCaption && !info.InGroupButton)
                {
                    info.Group.Expanded = !info.Group.Expanded;
                }
            }
        }

        private void mruEditStateBusy_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void labelControl8_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// In read-only mode the website editor behaves like a link: a hand cursor on hover and the
        /// default cursor on leave.
        /// </summary>
        private void textEditWebsite_MouseHover(object sender, EventArgs e)
        {
            if (!isInEditMode)
                this.Cursor = Cursors.Hand;
        }

        private void textEditWebsite_MouseLeave(object sender, EventArgs e)
        {
            if (!isInEditMode)
                this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// A click in read-only mode opens the website text through Networking.OpenWebsiteAsync; an
        /// empty text does nothing.
        /// </summary>
        private void textEditWebsite_MouseClick(object sender, MouseEventArgs e)
        {
            if (!isInEditMode && textEditWebsite.Text != "")
                Networking.OpenWebsiteAsync(textEditWebsite.Text);
        }

        private void textEditWebsite_MouseMove(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// A right click on the grid is forwarded to the base view through OnMouseRightClicked.
        /// </summary>
        private void gridCtrl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                OnMouseRightClicked();
            }
        }

        /// <summary>
        /// Marks the picture as changed so SaveChanges writes it.
        /// </summary>
        private void pictureEdit1_ImageChanged(object sender, EventArgs e)
        {
            imageDirty = true;
        }

        private bool imageDirty;
        private bool contactDirty;
        public bool ContactDirty { get { return this.contactDirty; } }
        /// <summary>
        /// Every editor's TextChanged is wired here by the designer, so any edit, including
        /// programmatic text assignment, sets the flag that LoadContact clears.
        /// </summary>
        private void control_TextChanged(object sender, EventArgs e)
        {
            contactDirty = true;
        }

        public event EventHandler<ObserverEventArgs> SocialUserInfosNeeded;

        /// <summary>
        /// On any change of the social group, when the focused contact has a Facebook or LinkedIn
        /// id and the group is expanded, SocialUserInfosNeeded is raised with LiUserId and FbUserId
        /// parameters for the ids present. Exceptions are swallowed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void nav_social_ItemChanged(object sender, EventArgs e)
        {
            try
            {
                if (FocusedContact!=null)
                {
                    this.SocialUserInfo = null;
                    if (!string.IsNullOrEmpty(FocusedContact.FacebookId) || !string.IsNullOrEmpty(FocusedContact.LinkedinId))
                    {
                        if (nav_social.Expanded)
                        {
                            var socialArgs = new ObserverEventArgs();
                            if (!String.IsNullOrEmpty(FocusedContact.LinkedinId))
                                socialArgs.Params.Add("LiUserId", FocusedContact.LinkedinId);
                            if (!String.IsNullOrEmpty(FocusedContact.FacebookId))
                                socialArgs.Params.Add("FbUserId", FocusedContact.FacebookId);
                            if (SocialUserInfosNeeded != null)
                                SocialUserInfosNeeded(this, socialArgs);
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Replaces the social group's content with a user info control for snContact, sizing it 10
        /// pixels narrower than the container and the container 25 pixels shorter than its
        /// recommended height. A null contact leaves the group empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetSocialUserInfo(ActivityFeed.Base.Contact snContact)
        {
            this.navBarGroupControlSocial.Controls.Clear();
            if (snContact != null)
            {
                SocialUserInfo = new ActivityFeed.Forms.UserInfoTabControl(snContact);
                this.navBarGroupControlSocial.Controls.Add(SocialUserInfo);
                SocialUserInfo.Width = this.navBarGroupControlSocial.Width - 10;
                this.navBarGroupControlSocial.Height = SocialUserInfo.RecommendedHeight - 25;
            }
            this.navBarGroupControlSocial.Invalidate();
        }

        /// <summary>
        /// When social features are allowed, draws up to three 16-pixel icons at the right end of
        /// name cells of data rows, filling leftwards in steps of 20. Example: a cell at Left 0
        /// with Width 200 puts the first icon at x = 175; with Facebook and LinkedIn ids, LinkedIn
        /// is drawn at 155.
        /// </summary>
        private void gridViewContacts_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (BLL.App.Instance.CurrentLocalConfig.AllowSocial)
            {
                GridView view = sender as GridView;
                int imgStartX = 0;

                if (e.Column.Name == "gridColumnName" &&
                    e.RowHandle >= 0)
                {
                    // The first icon slot starts 25 pixels from the right edge of the cell.
                    int imagesWidth = e.Bounds.Width - 25;
                    Rectangle imgBounds = new Rectangle(
                        new Point(
                            (e.Bounds.Left + imagesWidth),
                            e.Bounds.Top + 5),
                        new Size(10, 10));
                    // The 16x16 icon box sits 4 pixels above the 10x10 box, so the icon is
                    // vertically centred in the 24-pixel row.
                    Rectangle imgBoundsCentered = new Rectangle(
                           new Point(imgBounds.X,
                                     imgBounds.Y - 4),
                           new Size(16, 16));

                    // check for each ID icon display status
                    BLL.FolderContactItem ct = (BLL.FolderContactItem)view.GetRow(e.RowHandle);
                    // Facebook, when present, always takes the rightmost slot.
                    if (!String.IsNullOrEmpty(ct.FacebookId))
                    {
                        imgStartX = imgBoundsCentered.X;
                        // draw the image unscaled and clipped
                        e.Graphics.DrawImageUnscaledAndClipped(ActivityFeed.Properties.Resources.facebook_16, imgBoundsCentered);
                    }
                    if (!String.IsNullOrEmpty(ct.LinkedinId))
                    {
                        // A zero start means no icon has been drawn yet, so this icon takes the
                        // rightmost slot; otherwise it goes 20 pixels further left.
                        if (imgStartX == 0)
                            imgStartX = imgBoundsCentered.X;
                        else
                            imgStartX -= 20;

                        imgBoundsCentered.X = imgStartX;
                        // draw the image unscaled and clipped
                        e.Graphics.DrawImageUnscaledAndClipped(ActivityFeed.Properties.Resources.linkedIn_16, imgBoundsCentered);

                    }
                    // Twitter follows the same rule, ending left of any icons already drawn.
                    if (!String.IsNullOrEmpty(ct.TwitterId))
                    {
                        if (imgStartX == 0)
                            imgStartX = imgBoundsCentered.X;
                        else
                            imgStartX -= 20;

                        imgBoundsCentered.X = imgStartX;
                        // draw the image unscaled and clipped
                        e.Graphics.DrawImageUnscaledAndClipped(ActivityFeed.Properties.Resources.twitter_16, imgBoundsCentered);
                    }
                }
            }
        }
    }
}
