/*
 * Shows the contacts of the open contact folders in one grid control that switches between a list
 * view and a card view, and keeps both views in step with the user's settings. LoadData builds a
 * contact collection and binds it, LoadLayout restores saved layouts and the expanded-group state,
 * and SaveLayout writes them back. Custom fields become unbound columns in both views, and one
 * shared handler reads and writes their values. Changes to the grouping and view-mode settings
 * arrive through a property-changed handler that regroups the list or swaps the main view.
 * Selection, focus, right-click, double-click and category clicks are passed on through the base
 * class's notification methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Xpo;
using DevExpress.Data;
using DevExpress.Utils.Drawing;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Card.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars.Ribbon;

using BLL;
using BLL.Config;
using BLL.Trace;

using UIControls;
using UIControls.Editors;

using StandardModules;

namespace ContactControls
{
    public partial class ContactGridView : ContactBaseView
    {
        /// <summary>
        /// Builds the designer layout only; data, saved layouts and the settings subscription come
        /// later from InitializeView and LoadData.
        /// </summary>
        public ContactGridView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the first settings folder seen by LoadLayout, so InitializeCustomFields can reload
        /// the layout from it after adding columns; an empty string means no path has been stored
        /// yet.
        /// </summary>
        string pathToUserSettingsDir = "";
        /// <summary>
        /// Time of the last focus change in the list view, read by the category-click check;
        /// starting at MinValue lets the very first click pass that check.
        /// </summary>
        DateTime focusedRowChangeTime = DateTime.MinValue;

        /// <summary>
        /// Sets the view up for use: runs the base initialization, subscribes to settings changes,
        /// restores the saved layouts, then applies a card view mode that is already set.
        /// </summary>
        public override void InitializeView(string pathToUserSettingsDir, RibbonPage ribbonPage)
        {
            base.InitializeView(pathToUserSettingsDir, ribbonPage);
            // From here on, grouping or view-mode changes made elsewhere reach
            // userLocalConfig_PropertyChanged.
            userLocalConfig.PropertyChanged += new PropertyChangedEventHandler(userLocalConfig_PropertyChanged);
            
            // The layout is restored before the view switch below, so the card view's own saved
            // layout is already loaded when it becomes the main view.
            LoadLayout(pathToUserSettingsDir);
            // Switches only while the list view has focus; in list mode, or when another view is
            // focused, the main view stays as it is.
            if (userLocalConfig.ContactViewMode == UserLocalConfig.ContactViewModes.Cards
                && gridControlContacts.FocusedView == gridViewContacts)
            {
                gridControlContacts.MainView = cardViewContacts;
            }
        }

        /// <summary>
        /// Exports whichever view currently has focus, so the file holds a list or cards to match
        /// the screen. The match is exact and case-sensitive: ".pdf" exports, while ".PDF", ".xlsx"
        /// or any other extension writes nothing and raises no error.
        /// </summary>
        public void DoExport(string filename, string extension)
        {
            if (extension == ".pdf")
            {
                gridControlContacts.FocusedView.ExportToPdf(filename);
            }
            else
                if (extension == ".rtf")
                {
                    gridControlContacts.FocusedView.ExportToRtf(filename);
                }
                else
                    if (extension == ".html")
                    {
                        gridControlContacts.FocusedView.ExportToHtml(filename);
                    }
                    else
                        if (extension == ".xls")
                        {
                            gridControlContacts.FocusedView.ExportToXls(filename);
                        }
        }

        /// <summary>
        /// Remembers what the next CollapseExpandAll call will do; it starts empty, and anything
        /// other than "Collapse" means expand.
        /// </summary>
        string collapseAction = "";
        /// <summary>
        /// Toggles all cards between collapsed and expanded. The first call finds collapseAction
        /// empty, so it expands every card and sets the next action to "Collapse". The flag is set
        /// inside the loops, so with zero cards it keeps its value and the next call does the same
        /// thing again.
        /// </summary>
        public void CollapseExpandAll()
        {
            // BeginUpdate and EndUpdate bracket the loop, so the view redraws once rather than
            // once per card.
            cardViewContacts.BeginUpdate();
            if ((collapseAction ?? "") == "Collapse")
            {
                for (int i = 0; i < cardViewContacts.RowCount; i++)
                {
                    cardViewContacts.SetCardCollapsed(i, true);
                    collapseAction = "Expand";
                }
            }
            else
            {
                for (int i = 0; i < cardViewContacts.RowCount; i++)
                {
                    cardViewContacts.SetCardCollapsed(i, false);
                    collapseAction = "Collapse";
                }
            }
            cardViewContacts.EndUpdate();
        }

        /// <summary>
        /// Replaces the designer captions with localized resource strings. Most columns are found
        /// through the view's column collection by the field-name strings the designer set. If any
        /// lookup fails, the exception is logged and every caption after that point keeps its
        /// designer text.
        /// </summary>
        protected override void TranslateDesignerGUI()
        {
            try
            {
                // The designer hides the group panel, so this text shows only if the panel is
                // turned on.
                this.gridViewContacts.GroupPanelText = StandardModules.Resources.gridViewContactsGroupPanelText;
                this.gridColumnCCategories.Caption = StandardModules.Resources.gridColumnCCategoriesCaption;
                this.gridColumnCFolders.Caption = StandardModules.Resources.gridColumnCFoldersCaption;
                this.colPicture.Caption = StandardModules.Resources.colPictureCaption;
                // Keys like "Created" must match the FieldName values in the designer file;
                // renaming a field there breaks this lookup.
                this.gridViewContacts.Columns["Created"].Caption = StandardModules.Resources.gridViewContacts_Created;
                this.gridViewContacts.Columns["LastModified"].Caption = StandardModules.Resources.gridViewContacts_LastModified;
                this.gridViewContacts.Columns["Subject"].Caption = StandardModules.Resources.gridViewContacts_Subject;
                this.gridViewContacts.Columns["Description"].Caption = StandardModules.Resources.gridViewContacts_Description;
                this.gridViewContacts.Columns["GenderString"].Caption = StandardModules.Resources.gridViewContacts_GenderString;
                this.gridViewContacts.Columns["Salutation"].Caption = StandardModules.Resources.gridViewContacts_Salutation;
                this.gridViewContacts.Columns["Title"].Caption = StandardModules.Resources.gridViewContacts_Title;
                this.gridViewContacts.Columns["Firstname"].Caption = StandardModules.Resources.gridViewContacts_Firstname;
                this.gridViewContacts.Columns["Middlename"].Caption = StandardModules.Resources.gridViewContacts_Middlename;
                this.gridViewContacts.Columns["Lastname"].Caption = StandardModules.Resources.gridViewContacts_Lastname;
                this.gridViewContacts.Columns["CompanyName"].Caption = StandardModules.Resources.gridViewContacts_CompanyName;
                this.gridViewContacts.Columns["Department"].Caption = StandardModules.Resources.gridViewContacts_Department;
                this.gridViewContacts.Columns["JobTitle"].Caption = StandardModules.Resources.gridViewContacts_JobTitle;
                this.gridViewContacts.Columns["Email1Address"].Caption = StandardModules.Resources.gridViewContacts_Email1Address;
                this.gridViewContacts.Columns["Email2Address"].Caption = StandardModules.Resources.gridViewContacts_Email2Address;
                this.gridViewContacts.Columns["Email3Address"].Caption = StandardModules.Resources.gridViewContacts_Email3Address;
                this.gridViewContacts.Columns["WebPage"].Caption = StandardModules.Resources.gridViewContacts_WebPage;
                this.gridViewContacts.Columns["Birthday"].Caption = StandardModules.Resources.gridViewContacts_Birthday;
                this.gridViewContacts.Columns["Anniversary"].Caption = StandardModules.Resources.gridViewContacts_Anniversary;
                this.gridViewContacts.Columns["Hobby"].Caption = StandardModules.Resources.gridViewContacts_Hobby;
                this.gridViewContacts.Columns["Language"].Caption = StandardModules.Resources.gridViewContacts_Language;
                this.gridViewContacts.Columns["HomeAddressStreet"].Caption = StandardModules.Resources.gridViewContacts_HomeAddressStreet;
                this.gridViewContacts.Columns["HomeAddressCity"].Caption = StandardModules.Resources.gridViewContacts_HomeAddressCity;
                this.gridViewContacts.Columns["HomeAddressState"].Caption = StandardModules.Resources.gridViewContacts_HomeAddressState;
                this.gridViewContacts.Columns["HomeAddressPostalCode"].Caption = StandardModules.Resources.gridViewContacts_HomeAddressPostalCode;
                this.gridViewContacts.Columns["HomeAddressPostOfficeBox"].Caption = StandardModules.Resources.gridViewContacts_HomeAddressPostOfficeBox;
                this.gridViewContacts.Columns["HomeAddressCountry"].Caption = StandardModules.Resources.gridViewContacts_HomeAddressCountry;
                this.gridViewContacts.Columns["BusinessAddressStreet"].Caption = StandardModules.Resources.gridViewContacts_BusinessAddressStreet;
                this.gridViewContacts.Columns["BusinessAddressCity"].Caption = StandardModules.Resources.gridViewContacts_BusinessAddressCity;
                this.gridViewContacts.Columns["BusinessAddressState"].Caption = StandardModules.Resources.gridViewContacts_BusinessAddressState;
                this.gridViewContacts.Columns["BusinessAddressPostalCode"].Caption = StandardModules.Resources.gridViewContacts_BusinessAddressPostalCode;
                this.gridViewContacts.Columns["BusinessAddressPostOfficeBox"].Caption = StandardModules.Resources.gridViewContacts_BusinessAddressPostOfficeBox;
                this.gridViewContacts.Columns["BusinessAddressCountry"].Caption = StandardModules.Resources.gridViewContacts_BusinessAddressCountry;
                this.gridViewContacts.Columns["BusinessPhone"].Caption = StandardModules.Resources.gridViewContacts_BusinessPhone;
                this.gridViewContacts.Columns["BusinessPhone2"].Caption = StandardModules.Resources.gridViewContacts_BusinessPhone2;
                this.gridViewContacts.Columns["BusinessMobilePhone"].Caption = StandardModules.Resources.gridViewContacts_BusinessMobilePhone;
                this.gridViewContacts.Columns["BusinessFax"].Caption = StandardModules.Resources.gridViewContacts_BusinessFax;
                this.gridViewContacts.Columns["HomePhone"].Caption = StandardModules.Resources.gridViewContacts_HomePhone;
                this.gridViewContacts.Columns["HomePhone2"].Caption = StandardModules.Resources.gridViewContacts_HomePhone2;
                this.gridViewContacts.Columns["HomeMobilePhone"].Caption = StandardModules.Resources.gridViewContacts_HomeMobilePhone;
                this.gridViewContacts.Columns["HomeFax"].Caption = StandardModules.Resources.gridViewContacts_HomeFax;
                this.gridViewContacts.Columns["CarPhone"].Caption = StandardModules.Resources.gridViewContacts_CarPhone;
                this.gridViewContacts.Columns["Pager"].Caption = StandardModules.Resources.gridViewContacts_Pager;
                this.gridViewContacts.Columns["Skype"].Caption = StandardModules.Resources.gridViewContacts_Skype;

                // The card view's picture column is bound to "Picture", not to the
                // "PictureOrDefault" field the list view uses, so it is looked up by that key.
                this.cardViewContacts.Columns["Picture"].Caption = StandardModules.Resources.cardViewContacts_Picture;
                this.cardViewContacts.Columns["GenderString"].Caption = StandardModules.Resources.cardViewContacts_GenderString;
                this.cardViewContacts.Columns["Salutation"].Caption = StandardModules.Resources.cardViewContacts_Salutation;
                this.cardViewContacts.Columns["Title"].Caption = StandardModules.Resources.cardViewContacts_Title;
                this.cardViewContacts.Columns["Firstname"].Caption = StandardModules.Resources.cardViewContacts_Firstname;
                this.cardViewContacts.Columns["Middlename"].Caption = StandardModules.Resources.cardViewContacts_Middlename;
                this.cardViewContacts.Columns["Lastname"].Caption = StandardModules.Resources.cardViewContacts_Lastname;
                this.cardViewContacts.Columns["CompanyName"].Caption = StandardModules.Resources.cardViewContacts_CompanyName;
                this.cardViewContacts.Columns["Department"].Caption = StandardModules.Resources.cardViewContacts_Department;
                this.cardViewContacts.Columns["JobTitle"].Caption = StandardModules.Resources.cardViewContacts_JobTitle;
                this.cardViewContacts.Columns["Email1Address"].Caption = StandardModules.Resources.cardViewContacts_Email1Address;
                this.cardViewContacts.Columns["Email2Address"].Caption = StandardModules.Resources.cardViewContacts_Email2Address;
                this.cardViewContacts.Columns["Email3Address"].Caption = StandardModules.Resources.cardViewContacts_Email3Address;
                this.cardViewContacts.Columns["WebPage"].Caption = StandardModules.Resources.cardViewContacts_WebPage;
                this.cardViewContacts.Columns["Birthday"].Caption = StandardModules.Resources.cardViewContacts_Birthday;
                this.cardViewContacts.Columns["Anniversary"].Caption = StandardModules.Resources.cardViewContacts_Anniversary;
                this.cardViewContacts.Columns["Hobby"].Caption = StandardModules.Resources.cardViewContacts_Hobby;
                this.cardViewContacts.Columns["Language"].Caption = StandardModules.Resources.cardViewContacts_Language;
                this.cardViewContacts.Columns["HomeAddressStreet"].Caption = StandardModules.Resources.cardViewContacts_HomeAddressStreet;
                this.cardViewContacts.Columns["HomeAddressCity"].Caption = StandardModules.Resources.cardViewContacts_HomeAddressCity;
                this.cardViewContacts.Columns["HomeAddressState"].Caption = StandardModules.Resources.cardViewContacts_HomeAddressState;
                this.cardViewContacts.Columns["HomeAddressPostalCode"].Caption = StandardModules.Resources.cardViewContacts_HomeAddressPostalCode;
                this.cardViewContacts.Columns["HomeAddressPostOfficeBox"].Caption = StandardModules.Resources.cardViewContacts_HomeAddressPostOfficeBox;
                this.cardViewContacts.Columns["HomeAddressCountry"].Caption = StandardModules.Resources.cardViewContacts_HomeAddressCountry;
                this.cardViewContacts.Columns["BusinessAddressStreet"].Caption = StandardModules.Resources.cardViewContacts_BusinessAddressStreet;
                this.cardViewContacts.Columns["BusinessAddressCity"].Caption = StandardModules.Resources.cardViewContacts_BusinessAddressCity;
                this.cardViewContacts.Columns["BusinessAddressState"].Caption = StandardModules.Resources.cardViewContacts_BusinessAddressState;
                this.cardViewContacts.Columns["BusinessAddressPostalCode"].Caption = StandardModules.Resources.cardViewContacts_BusinessAddressPostalCode;
                this.cardViewContacts.Columns["BusinessAddressPostOfficeBox"].Caption = StandardModules.Resources.cardViewContacts_BusinessAddressPostOfficeBox;
                this.cardViewContacts.Columns["BusinessAddressCountry"].Caption = StandardModules.Resources.cardViewContacts_BusinessAddressCountry;
                this.cardViewContacts.Columns["BusinessPhone"].Caption = StandardModules.Resources.cardViewContacts_BusinessPhone;
                this.cardViewContacts.Columns["BusinessPhone2"].Caption = StandardModules.Resources.cardViewContacts_BusinessPhone2;
                this.cardViewContacts.Columns["BusinessMobilePhone"].Caption = StandardModules.Resources.cardViewContacts_BusinessMobilePhone;
                this.cardViewContacts.Columns["BusinessFax"].Caption = StandardModules.Resources.cardViewContacts_BusinessFax;
                this.cardViewContacts.Columns["HomePhone"].Caption = StandardModules.Resources.cardViewContacts_HomePhone;
                this.cardViewContacts.Columns["HomePhone2"].Caption = StandardModules.Resources.cardViewContacts_HomePhone2;
                this.cardViewContacts.Columns["HomeMobilePhone"].Caption = StandardModules.Resources.cardViewContacts_HomeMobilePhone;
                this.cardViewContacts.Columns["HomeFax"].Caption = StandardModules.Resources.cardViewContacts_HomeFax;
                this.cardViewContacts.Columns["CarPhone"].Caption = StandardModules.Resources.cardViewContacts_CarPhone;
                this.cardViewContacts.Columns["Pager"].Caption = StandardModules.Resources.cardViewContacts_Pager;
                this.cardViewContacts.Columns["Skype"].Caption = StandardModules.Resources.cardViewContacts_Skype;
            }
            catch (Exception e) { Tracer.WriteLine(e.ToString()); }
        }

        /// <summary>
        /// Makes sure each custom contact field has a matching unbound column in both views, and
        /// hides tagged columns whose field no longer exists. Columns are matched by Name, which
        /// AddCustomColumn sets to the field's FieldName, so repeated calls reuse existing columns
        /// instead of adding duplicates. Any exception is logged and ends the update at that point.
        /// </summary>
        public override void InitializeCustomFields()
        {
            base.InitializeCustomFields();
            try
            {
                // Tracks only list-view additions; it decides whether the saved layout is applied
                // again below.
                bool colAdded = false;

                XPCollection<CustomField> custFields = App.Instance.GetCustomFields(session, FolderTypes.ContactFolder);
                GridColumn gridCol;
                foreach (CustomField cust in custFields)
                {
                    // ColumnByName looks up the Name property, not FieldName; custom columns are
                    // given that name when AddCustomColumn runs.
                    gridCol = gridViewContacts.Columns.ColumnByName(cust.FieldName);

                    if (gridCol == null)
                    {
                        gridCol = gridViewContacts.Columns.Add();
                        colAdded = true;
                    }

                    // Runs for existing columns too, so a field whose type changed gets its
                    // unbound type updated.
                    AddCustomColumn(cust, gridCol);

                    gridCol = cardViewContacts.Columns.ColumnByName(cust.FieldName);

                    if (gridCol == null)
                    {
                        gridCol = cardViewContacts.Columns.Add();
                    }

                    AddCustomColumn(cust, gridCol);
                }

                // Columns whose field has gone are hidden, not removed, so a saved layout that
                // names them can still be restored.
                bool remove;
                foreach (GridColumn gridColumn in gridViewContacts.Columns)
                {
                    // Only columns tagged with a CustomField are checked; designer columns have no
                    // such tag and are never hidden here.
                    if (gridColumn.Tag is CustomField)
                    {
                        remove = true;
                        foreach (CustomField cust in custFields)
                        {
                            if (cust.FieldName == gridColumn.Name)
                            {
                                remove = false;
                                break;
                            }
                        }
                        if (remove)
                        {
                            gridColumn.Visible = false;
                        }
                    }
                }

                // New columns did not exist when the layout was first restored; loading it again
                // lets saved widths and positions apply to them. This relies on the path stored by
                // an earlier LoadLayout call.
                if (colAdded)
                {
                    LoadLayout(pathToUserSettingsDir);
                }

                foreach (GridColumn gridColumn in cardViewContacts.Columns)
                {
                    if (gridColumn.Tag is CustomField)
                    {
                        remove = true;
                        foreach (CustomField cust in custFields)
                        {
                            if (cust.FieldName == gridColumn.Name)
                            {
                                remove = false;
                                break;
                            }
                        }
                        if (remove)
                        {
                            gridColumn.Visible = false;
                        }
                    }
                }

            }
            catch (Exception e) { Tracer.WriteLine(e.ToString()); }
        }

        /// <summary>
        /// Prepares a column for one custom field: name and caption both take the field name, and
        /// the Tag holds the CustomField so the unbound-data handler and the hiding loops can find
        /// it. String, decimal and bool map to their unbound types; any other field type, an int
        /// for example, falls through to DateTime.
        /// </summary>
        private static void AddCustomColumn(CustomField cust, GridColumn gridCol)
        {
            gridCol.Name = cust.FieldName;
            gridCol.Caption = cust.FieldName;
            gridCol.Tag = cust;

            if (cust.FieldType == typeof(string))
            {
                gridCol.UnboundType = DevExpress.Data.UnboundColumnType.String;
            }
            else
            {
                if (cust.FieldType == typeof(decimal))
                {
                    gridCol.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
                }
                else
                {
                    if (cust.FieldType == typeof(bool))
                    {
                        gridCol.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
                    }
                    else
                    {
                        gridCol.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the contact on the focused row of the current main view. A negative handle means
        /// no data row is focused (for example a group row in the list), and then the result is
        /// null, as it is for a row that is not a FolderContactItem.
        /// </summary>
        public override FolderContactItem FocusedContact
        {
            get
            {
                if (gridControlContacts.MainView is GridView)
                {
                    if (gridViewContacts.FocusedRowHandle < 0)
                        return null;
                    else
                        return gridViewContacts.GetFocusedRow() as FolderContactItem;
                }
                else
                {
                    if (cardViewContacts.FocusedRowHandle < 0)
                        return null;
                    else
                        return cardViewContacts.GetFocusedRow() as FolderContactItem;
                }
            }
        }

        /// <summary>
        /// Moves focus to the given contact in the focused view. Its position in the bound
        /// collection is turned into a row handle, because sorting and grouping make on-screen
        /// handles differ from collection indexes. Nothing happens when the contact is null or the
        /// view is not bound to a FolderContactItem collection.
        /// </summary>
        public override void SetFocusedContact(FolderContactItem c)
        {
            int indexInDataSource = 0;
            int indexInDataView = 0;
            BaseView baseView = gridControlContacts.FocusedView;
            XPCollection<FolderContactItem> col = baseView.DataSource as XPCollection<FolderContactItem>;
            if (c != null && col != null && baseView != null)
            {
                // IndexOf returns -1 for a contact not in the collection; that value is passed to
                // GetRowHandle unchanged.
                indexInDataSource = col.IndexOf(c);
                // The exact type test sends any view that is not a plain GridView to the card-view
                // branch.
                if (baseView.GetType() == typeof(GridView))
                {
                    GridView rawView = gridViewContacts;
                    indexInDataView = rawView.GetRowHandle(indexInDataSource);
                    // Clearing first leaves the target as the only selected row in this
                    // multi-select view.
                    rawView.ClearSelection();
                    rawView.SelectRow(indexInDataView);
                    // Focusing row 0 first means the next assignment changes focus whenever the
                    // target is not row 0, so focus-change handling runs even if the target was
                    // already focused.
                    rawView.FocusedRowHandle = 0;
                    rawView.FocusedRowHandle = indexInDataView;
                    // Repaints the row at once so it shows its new selected and focused
                    // appearance.
                    rawView.RefreshRow(indexInDataView);
                }
                else
                {
                    CardView rawView = cardViewContacts;
                    indexInDataView = rawView.GetRowHandle(indexInDataSource);
                    rawView.FocusedRowHandle = indexInDataView;
                }
            }
        }

        /// <summary>
        /// Collects the contacts the user has selected in the current main view. Negative handles
        /// (group rows) and rows that are not FolderContactItem are skipped. With nothing selected
        /// it falls back to the focused contact, so one focused row still counts as a selection. On
        /// an exception the error is logged and the contacts gathered so far are returned.
        /// </summary>
        public override List<FolderContactItem> SelectedContacts
        {
            get
            {
                List<FolderContactItem> scontacts = new List<FolderContactItem>();
                try
                {
                    if (gridControlContacts.MainView is GridView)
                    {
                        GridView gridView = gridControlContacts.MainView as GridView;
                        int[] rowHandles = gridView.GetSelectedRows();
                        if (rowHandles.Length > 0)
                        {
                            FolderContactItem fci;
                            foreach (int rowHandle in rowHandles)
                            {
                                if (rowHandle >= 0)
                                {
                                    fci = gridView.GetRow(rowHandle) as FolderContactItem;
                                    if (fci != null)
                                    {
                                        scontacts.Add(fci);
                                    }
                                }
                            }
                        }
                        else
                        {
                            FolderContactItem fci = gridView.GetFocusedRow() as FolderContactItem;
                            if (fci != null)
                                scontacts.Add(fci);
                        }
                    }
                    else
                    {
                        // A main view that is neither a GridView nor a CardView leaves the list
                        // empty.
                        if (gridControlContacts.MainView is CardView)
                        {
                            CardView cardView = gridControlContacts.MainView as CardView;
                            int[] rowHandles = cardView.GetSelectedRows();
                            if (rowHandles.Length > 0)
                            {
                                FolderContactItem fci;
                                foreach (int rowHandle in rowHandles)
                                {
                                    if (rowHandle >= 0)
                                    {
                                        fci = cardView.GetRow(rowHandle) as FolderContactItem;
                                        if (fci != null)
                                        {
                                            scontacts.Add(fci);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                FolderContactItem fci = cardView.GetFocusedRow() as FolderContactItem;
                                if (fci != null)
                                    scontacts.Add(fci);
                            }
                        }
                    }
                }
                catch (Exception ex) { Tracer.WriteLine(ex.ToString()); }
                return scontacts;
            }
        }

        /// <summary>
        /// Pauses grid repainting and the bound collection's change notifications until
        /// ResumeChanges runs. The cast assumes the data source is an XPBaseCollection; with no
        /// data source bound, the call throws.
        /// </summary>
        protected override void SuspendChanges()
        {
            base.SuspendChanges();
            gridControlContacts.BeginUpdate();
            ((XPBaseCollection)gridControlContacts.DataSource).SuspendChangedEvents();
        }

        /// <summary>
        /// Undoes SuspendChanges in reverse order: notifications resume first, then EndUpdate
        /// repaints once with all the changes.
        /// </summary>
        protected override void ResumeChanges()
        {
            base.ResumeChanges();
            ((XPBaseCollection)gridControlContacts.DataSource).ResumeChangedEvents();
            gridControlContacts.EndUpdate();
        }

        /// <summary>
        /// Runs the base handling first, then applies the criteria directly to the bound
        /// collection. With no collection bound, only the base part runs; a collection bound later
        /// gets the active filter from the DataSourceChanged handler.
        /// </summary>
        public override void SetFilter(CriteriaOperator criteriaOperator)
        {
            base.SetFilter(criteriaOperator);
            XPCollection<FolderContactItem> col = gridControlContacts.DataSource as XPCollection<FolderContactItem>;
            if (col == null)
                return;
            col.Filter = criteriaOperator;
        }

        /// <summary>
        /// Setting Filter to null shows the collection's full contents again.
        /// </summary>
        public override void ClearFilter()
        {
            base.ClearFilter();
            XPCollection<FolderContactItem> col = gridControlContacts.DataSource as XPCollection<FolderContactItem>;
            if (col == null)
                return;
            col.Filter = null;
        }

        /// <summary>
        /// Reloads the bound collection from the data store, keeping its current filter; does
        /// nothing when no contact collection is bound.
        /// </summary>
        public override void ReloadData()
        {
            XPCollection<FolderContactItem> col = gridControlContacts.DataSource as XPCollection<FolderContactItem>;
            if (col != null)
            {
                col.Reload();
            }
        }

        /// <summary>
        /// Restores the saved layouts from the given folder. Each file is optional: with none
        /// present, the designer layout stays and all groups are expanded. The first non-empty path
        /// is remembered for later reloads by InitializeCustomFields.
        /// </summary>
        public override void LoadLayout(string pathToUserSettingsDir)
        {
            if (this.pathToUserSettingsDir == "")
            {
                this.pathToUserSettingsDir = pathToUserSettingsDir;
            }

            base.LoadLayout(pathToUserSettingsDir);

            // The groups file holds the expanded-group state, keyed by the "OID" field; the helper
            // created here is used by sorting, grouping changes, view switches, data loads and
            // SaveLayout.
            if (System.IO.File.Exists(System.IO.Path.Combine(pathToUserSettingsDir, "gridViewContactGroups")))
            {
                gridViewContactGroupsHelper = RefreshHelper.FromFile(System.IO.Path.Combine(pathToUserSettingsDir, "gridViewContactGroups"),
                    gridViewContacts, "OID");
                gridViewContactGroupsHelper.LoadViewInfo();
            }
            else
            {
                gridViewContactGroupsHelper = new RefreshHelper(gridViewContacts, "OID");
                // With no saved state, every group starts expanded rather than collapsed.
                gridViewContacts.ExpandAllGroups();
            }

            if (System.IO.File.Exists(System.IO.Path.Combine(pathToUserSettingsDir, "gridViewContacts.xml")))
            {
                gridViewContacts.RestoreLayoutFromXml(System.IO.Path.Combine(pathToUserSettingsDir, "gridViewContacts.xml"));
            }

            if (System.IO.File.Exists(System.IO.Path.Combine(pathToUserSettingsDir, "cardViewContacts.xml")))
            {
                cardViewContacts.RestoreLayoutFromXml(System.IO.Path.Combine(pathToUserSettingsDir, "cardViewContacts.xml"));
                // The categories column is forced to non-editable and read-only only when the card
                // layout file exists.
                if (gridColumnCCategories.OptionsColumn.AllowEdit)
                {
                    gridColumnCCategories.OptionsColumn.AllowEdit = false;
                }
                if (!gridColumnCCategories.OptionsColumn.ReadOnly)
                {
                    gridColumnCCategories.OptionsColumn.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Writes both view layouts and the group state to the folder that LoadLayout reads. It
        /// needs the group helper that LoadLayout creates, so LoadLayout must have run first.
        /// </summary>
        public override void SaveLayout(string pathToUserSettingsDir)
        {
            base.SaveLayout(pathToUserSettingsDir);
            gridViewContacts.SaveLayoutToXml(System.IO.Path.Combine(pathToUserSettingsDir, "gridViewContacts.xml"));
            cardViewContacts.SaveLayoutToXml(System.IO.Path.Combine(pathToUserSettingsDir, "cardViewContacts.xml"));

            // Takes a fresh snapshot of the expanded groups before writing them, so the file
            // matches the screen at save time.
            gridViewContactGroupsHelper.SaveViewInfo();
            gridViewContactGroupsHelper.Save(System.IO.Path.Combine(pathToUserSettingsDir, "gridViewContactGroups"));
        }

        /// <summary>
        /// Binds the contacts of the currently open contact folders. The first branch keeps the
        /// expanded groups across the rebind, applies the active filter and then adds the
        /// custom-field columns. The second branch only binds the collection.
        /// </summary>
        public override void LoadData(bool initialLoadingFinished)
        {
            base.LoadData(initialLoadingFinished);
            if (initialLoadingFinished)
            {
                // The snapshot is taken before the data source is replaced, because rebinding
                // rebuilds the groups.
                gridViewContactGroupsHelper.SaveViewInfo();
                XPCollection<FolderContactItem> col = App.Instance.GetContacts(session, userLocalConfig.GetOpenFolderIds(typeof(ContactFolder).Name));
                // ReferenceEquals avoids CriteriaOperator's overloaded equality when checking for
                // null.
                if (!object.ReferenceEquals(this.activeContactsFilter, null))
                {
                    col.Filter = this.activeContactsFilter;
                }
                gridControlContacts.DataSource = col;
                gridViewContactGroupsHelper.LoadViewInfo();
                // Custom columns are set up after binding, so their unbound data is read from the
                // new rows.
                this.InitializeCustomFields();
            }
            else
            {
                XPCollection<FolderContactItem> col = App.Instance.GetContacts(session, userLocalConfig.GetOpenFolderIds(typeof(ContactFolder).Name));
                this.gridControlContacts.DataSource = col;
            }
        }

        #region event handlers

        /// <summary>
        /// Wired to the card view's FocusedRowChanged; card focus changes report a selection change
        /// but, unlike the list view, do not update focusedRowChangeTime.
        /// </summary>
        private void gridControlContacts_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            OnSelectionChanged();
        }

        /// <summary>
        /// Raises the right-click notification only when the pointer is on a data row in the list,
        /// or on a field value or caption in a card. Right-clicks on headers, group panels or empty
        /// space are ignored. The hit test uses the current cursor position converted to grid
        /// coordinates.
        /// </summary>
        private void gridControlContacts_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            if (gridControlContacts.MainView is GridView)
            {
                GridView gridView = gridViewContacts;
                Point pt = gridView.GridControl.PointToClient(Control.MousePosition);
                GridHitInfo info = gridView.CalcHitInfo(pt);
                if (info.HitTest == GridHitTest.Row)
                {
                    this.OnMouseRightClicked();
                }
            }
            else
            {
                CardView cardView = cardViewContacts;
                Point pt = cardView.GridControl.PointToClient(Control.MousePosition);
                CardHitInfo info = cardView.CalcHitInfo(pt);
                if (info.HitTest == CardHitTest.FieldValue || info.HitTest == CardHitTest.CardCaption)
                {
                    this.OnMouseRightClicked();
                }
            }
        }

        /// <summary>
        /// Opens the edit dialog for the focused contact; a double-click with no focused contact,
        /// such as on a group row, does nothing.
        /// </summary>
        private void gridControlContacts_DoubleClick(object sender, EventArgs e)
        {
            if (this.FocusedContact != null)
            {
                OnEditContactDialog(new ContactEventArgs(this.FocusedContact));
            }
        }

        /// <summary>
        /// Applies the active filter to every newly bound contact collection, including one bound
        /// by LoadData's second branch. When the new source is null or not a FolderContactItem
        /// collection, the assignment throws and the empty catch ignores it.
        /// </summary>
        private void gridControlContacts_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                XPCollection<FolderContactItem> col = gridControlContacts.DataSource as XPCollection<FolderContactItem>;
                col.Filter = this.activeContactsFilter;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Switching between the list and the card view changes the focused contact, so it is
        /// reported as a selection change.
        /// </summary>
        private void gridControlContacts_FocusedViewChanged(object sender, ViewFocusEventArgs e)
        {
            try
            {
                OnSelectionChanged();
            }
            catch (Exception ex) { Tracer.WriteLine(ex.ToString()); }
        }

        /// <summary>
        /// Adds 14 pixels to each list row's computed height; with the picture editor's custom
        /// height of 50, a picture row gets about 64 pixels.
        /// </summary>
        private void gridViewContacts_CalcRowHeight(object sender, RowHeightEventArgs e)
        {
            e.RowHeight += 14;
        }

        /// <summary>
        /// Draws group rows with the view's appearance background and the standard group painter,
        /// then marks them handled to skip the default drawing. Any row info that is not a group
        /// row keeps the default drawing.
        /// </summary>
        private void gridViewContacts_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            try
            {
                GridGroupRowInfo info = e.Info as GridGroupRowInfo;
                if (info == null)
                {
                    return;
                }
                e.Appearance.DrawBackground(e.Cache, e.Bounds);

                e.Painter.DrawObject(info);

                e.Handled = true;
            }
            catch (Exception ex) { Tracer.WriteLine(ex.ToString()); }
        }

        /// <summary>
        /// Applies the selected-row look to the focused row's footer cells, but only when that row
        /// is also selected.
        /// </summary>
        private void gridViewContacts_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            if (gridViewContacts.FocusedRowHandle == e.RowHandle && gridViewContacts.IsRowSelected(e.RowHandle))
            {
                e.Appearance.Combine(gridViewContacts.PaintAppearance.SelectedRow);
            }
        }

        /// <summary>
        /// The designer turns off focused-row and focused-cell appearance, so this gives the
        /// focused row the selected look only while it is part of the selection. Focused but
        /// unselected rows stay plain.
        /// </summary>
        private void gridViewContacts_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (gridViewContacts.FocusedRowHandle == e.RowHandle && gridViewContacts.IsRowSelected(e.RowHandle))
            {
                e.Appearance.Combine(gridViewContacts.PaintAppearance.SelectedRow);
            }
        }

        /// <summary>
        /// Sorting rebuilds the groups, so the expanded state is saved before the sort and restored
        /// by the EndSorting handler. The null check covers sorts that happen before LoadLayout has
        /// created the helper.
        /// </summary>
        private void gridViewContacts_StartSorting(object sender, EventArgs e)
        {
            if (gridViewContactGroupsHelper != null)
            {
                gridViewContactGroupsHelper.SaveViewInfo();
            }
        }

        private void gridViewContacts_EndSorting(object sender, EventArgs e)
        {
            if (gridViewContactGroupsHelper != null)
            {
                gridViewContactGroupsHelper.LoadViewInfo();
            }
        }

        /// <summary>
        /// Marks every key event handled while Ctrl is held, so the view does not act on any Ctrl
        /// combination; other keys pass through.
        /// </summary>
        private void gridViewContacts_KeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = e.Control;
        }

        private void gridViewContacts_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = e.Control;
        }

        private void gridViewContacts_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            CustomUnboundColumndata(e);
        }

        /// <summary>
        /// Reads and writes custom-field values for the unbound columns of both views. A column
        /// takes part only if its Tag is a CustomField and its row is a FolderContactItem. Each
        /// call searches the field's CustomValues for the entry linked to this row, so the cost
        /// grows with the number of stored values.
        /// </summary>
        private void CustomUnboundColumndata(CustomColumnDataEventArgs e)
        {
            if (e.Column.Tag != null)
            {
                CustomField cust = e.Column.Tag as CustomField;
                if (cust != null)
                {
                    FolderItem row = e.Column.View.GetRow(e.RowHandle) as FolderContactItem;
                    if (row != null)
                    {
                        if (e.IsGetData)
                        {
                            // On read, the first matching entry supplies the value; with no match,
                            // e.Value is left unset and the cell shows empty.
                            foreach (CustomValue cusVal in cust.CustomValues)
                            {
                                if (cusVal.FolderItem == row)
                                {
                                    e.Value = cusVal.Value;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // On write, an existing entry is updated in place; with none, a new
                            // entry is created in this view's session.
                            bool found = false;
                            foreach (CustomValue cusVal in cust.CustomValues)
                            {
                                if (cusVal.FolderItem == row)
                                {
                                    found = true;
                                    cusVal.Value = e.Value;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                CustomValue newVal = new CustomValue(session);
                                newVal.Value = e.Value;
                                newVal.FolderItem = row;
                                newVal.CustomField = cust;
                                // The new entry is linked to both the row and the field and then
                                // saved, so later reads find it.
                                cust.CustomValues.Add(newVal);
                                newVal.Save();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Captions each card as "Lastname, Firstname"; a contact with last name X and first name Y
        /// gets "X, Y". A null part becomes an empty string, leaving for example ", Y".
        /// </summary>
        private void cardViewContacts_CustomDrawCardCaption(object sender, CardCaptionCustomDrawEventArgs e)
        {
            object row = cardViewContacts.GetRow(e.RowHandle);
            if (row is FolderContactItem)
            {
                FolderContactItem fci = row as FolderContactItem;
                e.CardCaption = fci.Lastname + ", " + fci.Firstname;
            }
        }

        /// <summary>
        /// Same Ctrl rule as the list view, so both views treat key combinations alike.
        /// </summary>
        private void cardViewContacts_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = e.Control;
        }

        private void cardViewContacts_KeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = e.Control;
        }

        /// <summary>
        /// Uses the same handler as the list view; both views' custom columns carry the same
        /// CustomField tags.
        /// </summary>
        private void cardViewContacts_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            CustomUnboundColumndata(e);
        }

        /// <summary>
        /// A left-click on the categories column opens the category popup only if focus last
        /// changed more than 200 ms earlier. A click that itself moves focus to a new row lands
        /// inside that window and does not open it. For example, a focus change at t and a click at
        /// t + 150 ms do nothing, while a second click at t + 500 ms opens the popup.
        /// </summary>
        private void gridViewContacts_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Column == gridColumnCCategories && e.Button == MouseButtons.Left)
            {
                if ((DateTime.Now - this.focusedRowChangeTime).TotalMilliseconds > 200)
                {
                    OnCategoryPopupRequested();
                }
            }
        }

        private void gridViewContacts_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The timestamp must be set before the notification so the click check in RowCellClick
            // sees it.
            focusedRowChangeTime = DateTime.Now;
            OnSelectionChanged();
        }

        /// <summary>
        /// Reacts to two settings. Grouping puts exactly one of the company, folder or category
        /// columns at group index 0 and ungroups the other two; any other value ungroups all three.
        /// The group helper is pointed at the matching field so saved expanded groups follow the
        /// new grouping. View mode swaps the main view, and any other property is ignored.
        /// </summary>
        private void userLocalConfig_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ContactGrouping")
            {
                switch (userLocalConfig.ContactGrouping)
                {
                    case UserLocalConfig.ContactGroupings.Companies:
                        {
                            gridViewContactGroupsHelper.GroupColumnField = "CompanyName";
                            this.colCompanyName.GroupIndex = 0;
                            this.gridColumnCCategories.GroupIndex = -1;
                            this.gridColumnCFolders.GroupIndex = -1;
                        }
                        break;
                    case UserLocalConfig.ContactGroupings.Folders:
                        {
                            gridViewContactGroupsHelper.GroupColumnField = "FolderIdStrings";
                            this.colCompanyName.GroupIndex = -1;
                            this.gridColumnCCategories.GroupIndex = -1;
                            this.gridColumnCFolders.GroupIndex = 0;
                        }
                        break;
                    case UserLocalConfig.ContactGroupings.Categories:
                        {
                            gridViewContactGroupsHelper.GroupColumnField = "CategoryIDsCSV";
                            this.colCompanyName.GroupIndex = -1;
                            this.gridColumnCCategories.GroupIndex = 0;
                            this.gridColumnCFolders.GroupIndex = -1;
                        }
                        break;
                    default:
                        {
                            gridViewContactGroupsHelper.GroupColumnField = "";
                            this.colCompanyName.GroupIndex = -1;
                            this.gridColumnCCategories.GroupIndex = -1;
                            this.gridColumnCFolders.GroupIndex = -1;
                        }
                        break;
                }
            }
            else if (e.PropertyName == "ContactViewMode")
            {
                if (userLocalConfig.ContactViewMode == UserLocalConfig.ContactViewModes.Cards)
                {
                    // The group state is saved while the list view is still the main view, and the
                    // List branch restores it after switching back, so expanded groups survive a
                    // visit to card mode.
                    gridViewContactGroupsHelper.SaveViewInfo();
                    gridControlContacts.MainView = this.cardViewContacts;
                }
                else if (userLocalConfig.ContactViewMode == UserLocalConfig.ContactViewModes.List)
                {
                    gridControlContacts.MainView = this.gridViewContacts;
                    gridViewContactGroupsHelper.LoadViewInfo();
                }
            }
        }

        #endregion

        /// <summary>
        /// Supplies the application session whenever the category editor asks for one, since the
        /// designer leaves its Session null.
        /// </summary>
        private void repositoryItemCategoryPopupEdit2_SessionRequired(object sender, SessionEventArgs e)
        {
            e.Session = App.Instance.GetAppSession();
        }

        /// <summary>
        /// Same as above for the folder editor, whose Session is also null in the designer.
        /// </summary>
        private void repositoryItemFolderPopupEdit2_SessionRequired(object sender, SessionEventArgs e)
        {
            e.Session = App.Instance.GetAppSession();
        }

    }
}
