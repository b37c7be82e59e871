/*
 * Shows the tasks of the currently open task folders either in a DevExpress grid or in the gfa1
 * control, and builds the ribbon page, context menu and sub-menus that act on them. The host calls
 * InitializeModule and then LoadData. The first LoadData binds the data and restores the saved
 * layout; UnloadModule saves the layout only on program exit. The check boxes, radio group and
 * view buttons only write to userLocalConfig, whose PropertyChanged and folder events then switch
 * views, regroup or reload. Task changes are saved through the module session or nested units of
 * work, while dialogs, search, page setup and clipboard work go to the host through events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using StandardModules;
using DevExpress.XtraGrid.Views.Printing;
using System.Drawing.Imaging;
using UIControls;
using Gartarel;
using DevExpress.XtraPrinting;
using BLL.Trace;
using System.Runtime.CompilerServices;
using ChartsForTasks;
using Gartarel.Reports;
using UIControls.Editors;

namespace StandardModules
{
    public partial class ModuleTasks : XtraUserControl, ModuleBase.IRibbonPage
    {
        public DevExpress.XtraPrinting.PrintingSystem MainViewPrintingSystem;

        /// <summary>
        /// Set by InitializeModule. Its Ribbon.Manager owns every bar item and popup menu created
        /// in InitializeFuntions, so that method must run after this is assigned.
        /// </summary>
        RibbonPage ribbonPage;
        /// <summary>
        /// The application session that every task query, direct save and nested unit of work
        /// starts from. It is also handed to the category and folder popup editors when they ask
        /// for one.
        /// </summary>
        Session session;
        /// <summary>
        /// Per-user settings holding the view mode, grouping and finished/cancelled filters.
        /// Controls write into it and its PropertyChanged event drives the display, so these states
        /// live here rather than in the controls.
        /// </summary>
        BLL.Config.UserLocalConfig userLocalConfig;
        /// <summary>
        /// Created by LoadLayout during the first LoadData and null until then. The sorting
        /// handlers test it for null; SaveLayout, the grouping branch of the config handler and
        /// later LoadData calls use it directly and rely on the first load having run.
        /// </summary>
        UIControls.RefreshHelper gridViewTasksGroupsHelper;
        /// <summary>
        /// Stored by InitializeModule and read by the first LoadData when it calls LoadLayout.
        /// </summary>
        string pathToUserSettingsDir;
        /// <summary>
        /// False until the first LoadData has bound data and restored the layout. Later loads take
        /// the reload branch, which keeps the helper's view info and applies the live search.
        /// </summary>
        bool initialLoadingFinished;

        /// <summary>
        /// Time of the last focused-row change, compared in gridViewTasks_RowCellClick. Starting at
        /// MinValue means the first click after start is never treated as the click that just
        /// focused a row.
        /// </summary>
        DateTime focusedRowChangeTime = DateTime.MinValue;
        /// <summary>
        /// Session and configuration are fetched before InitializeComponent, so they exist before
        /// any designer-wired handler can run. Ribbon items and data are set up later by
        /// InitializeModule and LoadData.
        /// </summary>
        public ModuleTasks()
        {
            session = BLL.App.Instance.GetAppSession();
            userLocalConfig = BLL.App.Instance.GetUserLocalConfig(session);
            
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Changes made by this control's own check boxes, radio group and view buttons come
            // back through this handler, which applies them to the views.
            userLocalConfig.PropertyChanged += new PropertyChangedEventHandler(userLocalConfig_PropertyChanged);
            // Opening or closing a folder changes the set of open task folder IDs that LoadData
            // queries, so both folder events trigger a reload.
            userLocalConfig.FolderOpened += new EventHandler<BLL.Config.FolderEventArgs>(userLocalConfig_FolderOpened);
            userLocalConfig.FolderClosed += new EventHandler<BLL.Config.FolderEventArgs>(userLocalConfig_FolderClosed);
        }
      

        #region Strings

        // Strings should be loaded using ResourceManager or similar ressource-file handling mechanism from .Net, but
        // DevExpress controls which expect to set strings at designtime prevent us from using .Net's builtin mechanisms
        // and demands a lot more manual programming.

        Dictionary<string, string> moduleStrings;

        /// <summary>
        /// Fills moduleStrings for the ribbon and menus. Cultures starting with "de" get German
        /// texts and every other culture gets English. Keys containing TTT_ feed a SuperTip title
        /// and TT_ its body, as InitializeFuntions uses them. Both branches must define the same
        /// keys, because InitializeFuntions and DisplayName index the dictionary directly and a
        /// missing key throws KeyNotFoundException.
        /// </summary>
        void InitializeStrings(string culture)
        {
            // A new dictionary on each call, so calling again with another culture replaces the
            // texts; reusing the old one would make Add throw on the first duplicate key.
            moduleStrings = new Dictionary<string, string>();

            if (culture.StartsWith("de"))
            {
                moduleStrings.Add("MOD_DISPLAY_NAME", "Aufgaben");

                moduleStrings.Add("MOD_GROUP_TASKS", "Aufgabe");
                moduleStrings.Add("MOD_FUNC_NEWTASK", "Neue Aufgabe");
                moduleStrings.Add("MOD_FUNC_TTT_NEWTASK", "Einen neue Aufgabe anlegen");
                moduleStrings.Add("MOD_FUNC_TT_NEWTASK", "Öffnet einen neuen Aufgabendialog");

                moduleStrings.Add("MOD_FUNC_EDITTASK", "Bearbeiten");
                moduleStrings.Add("MOD_FUNC_TTT_EDITTASK", "Aufgabe bearbeiten");
                moduleStrings.Add("MOD_FUNC_TT_EDITTASK", "Öffnet den Aufgabendialog");

                moduleStrings.Add("MOD_FUNC_FINISHTASK", "Fertigstellen");
                moduleStrings.Add("MOD_FUNC_TTT_FINISHTASK", "Aufgabe Fertigstellen");
                moduleStrings.Add("MOD_FUNC_TT_FINISHTASK", "Markiert die ausgewählte Aufgabe als abgeschlossen");

                moduleStrings.Add("MOD_FUNC_DELTASK", "Löschen");
                moduleStrings.Add("MOD_FUNC_TTT_DELTASK", "Aufgabe löschen");
                moduleStrings.Add("MOD_FUNC_TT_DELTASK", "Löscht die ausgewählte Aufgabe");
                
                moduleStrings.Add("MOD_GROUP_VIEW", "Ansicht");
                moduleStrings.Add("MOD_FUNC_SINGLE", "Einzeilig");
                moduleStrings.Add("MOD_FUNC_TTT_SINGLE", "Zur einzeiligen Ansicht wechseln");
                moduleStrings.Add("MOD_FUNC_TT_SINGLE", "Zeigt jede Aufgabe in einer Tabellenzeile an");

                moduleStrings.Add("MOD_FUNC_MULTI", "Mehrzeilig");
                moduleStrings.Add("MOD_FUNC_TTT_MULTI", "Zur mehrzeiligen Ansicht wechseln");
                moduleStrings.Add("MOD_FUNC_TT_MULTI", "Die Beschreibungen der Aufgaben werden zusätzlich eingeblendet.");

                moduleStrings.Add("MOD_FUNC_TIMELINE", "Zeitleiste");
                moduleStrings.Add("MOD_FUNC_TTT_TIMELINE", "Aufgaben in Zeitleiste darstellen");
                moduleStrings.Add("MOD_FUNC_TT_TIMELINE", "Aufgaben mit Zeitangaben werden entlang einer Zeitachse angeordnet.");

                moduleStrings.Add("MOD_GROUP_SEARCH", "Suchen");
                moduleStrings.Add("MOD_FUNC_SEARCH", "Suchen");
                moduleStrings.Add("MOD_FUNC_TTT_SEARCH", "Such-Dialog öffnen");
                moduleStrings.Add("MOD_FUNC_TT_SEARCH", "Nach Einträgen suchen");

                moduleStrings.Add("MOD_GROUP_PRINT", "Drucken");
                moduleStrings.Add("MOD_FUNC_PAGESET", "Seite einrichten");
                moduleStrings.Add("MOD_FUNC_TTT_PAGESET", "Seiten-Einstellungen");
                moduleStrings.Add("MOD_FUNC_TT_PAGESET", "Zeigt den Dialog für Seiten-Einstellungen");
                moduleStrings.Add("MOD_FUNC_PRINT", "Drucken...");
                moduleStrings.Add("MOD_FUNC_TTT_PRINT", "Drucken");
                moduleStrings.Add("MOD_FUNC_TT_PRINT", "Kontakt-Ausdruck in verschiedenen Formaten");
                moduleStrings.Add("MOD_FUNC_PRINT_SHORT", "Listen-Format");
                moduleStrings.Add("MOD_FUNC_PRINT_FULL", "Detailliertes Format");

                moduleStrings.Add("MOD_GROUP_CLIPBOARD", "Ablage");
                moduleStrings.Add("MOD_FUNC_CUT", "Ausschneiden");
                moduleStrings.Add("MOD_FUNC_TTT_CUT", "Einträge Ausschneiden");
                moduleStrings.Add("MOD_FUNC_TT_CUT", "Schneidet alle ausgewählten Einträge aus und legt sie in der Zwischenablage ab");

                moduleStrings.Add("MOD_FUNC_COPY", "Kopieren");
                moduleStrings.Add("MOD_FUNC_TTT_COPY", "Einträge Kopieren");
                moduleStrings.Add("MOD_FUNC_TT_COPY", "Legt alle ausgewählten Einträge in der Zwischenablage ab");

                moduleStrings.Add("MOD_FUNC_PASTE", "Einfügen");
                moduleStrings.Add("MOD_FUNC_TTT_PASTE", "Einträge Einfügen");
                moduleStrings.Add("MOD_FUNC_TT_PASTE", "Fügt Einträge aus der Zwischenablage in die Liste ein.");

                // Captions of the folder sub-menus that InitializeFuntions builds for the task
                // context menu.
                moduleStrings.Add("MOD_FUNC_ADD_TO_FOLDER", "Ausgewählte Aufgabe hinzufügen zu:");
                moduleStrings.Add("MOD_FUNC_ADD_TO", "Hinzufügen zu...");
                moduleStrings.Add("MOD_FUNC_REM_FROM_FOLDER", "Ausgewählte Aufgaben löschen aus:");
                moduleStrings.Add("MOD_FUNC_REM_FROM", "Löschen aus...");
                moduleStrings.Add("MOD_FUNC_CATEGORIZE", "Kategorisieren...");
                moduleStrings.Add("MOD_FUNC_CAT_REMALL", "Alle Kategorien löschen");
            }
            else
            {
                moduleStrings.Add("MOD_DISPLAY_NAME", "Tasks");

                moduleStrings.Add("MOD_GROUP_TASKS", "Task");
                moduleStrings.Add("MOD_FUNC_NEWTASK", "New Task");
                moduleStrings.Add("MOD_FUNC_TTT_NEWTASK", "Create a new task");
                moduleStrings.Add("MOD_FUNC_TT_NEWTASK", "Open the task dialog");

                moduleStrings.Add("MOD_FUNC_EDITTASK", "Edit");
                moduleStrings.Add("MOD_FUNC_TTT_EDITTASK", "Edit task");
                moduleStrings.Add("MOD_FUNC_TT_EDITTASK", "Open the task dialog");

                moduleStrings.Add("MOD_FUNC_FINISHTASK", "Finish");
                moduleStrings.Add("MOD_FUNC_TTT_FINISHTASK", "Finish Task");
                moduleStrings.Add("MOD_FUNC_TT_FINISHTASK", "Marks the selected task as finished");

                moduleStrings.Add("MOD_FUNC_DELTASK", "Delete");
                moduleStrings.Add("MOD_FUNC_TTT_DELTASK", "Delete task");
                moduleStrings.Add("MOD_FUNC_TT_DELTASK", "Delete the selected task");
                
                moduleStrings.Add("MOD_GROUP_VIEW", "View");
                moduleStrings.Add("MOD_FUNC_SINGLE", "Single Line");
                moduleStrings.Add("MOD_FUNC_TTT_SINGLE", "Switch to single line view");
                moduleStrings.Add("MOD_FUNC_TT_SINGLE", "Shows one row per task");

                moduleStrings.Add("MOD_FUNC_MULTI", "Multiple Lines");
                moduleStrings.Add("MOD_FUNC_TTT_MULTI", "Switch to multiple lines view");
                moduleStrings.Add("MOD_FUNC_TT_MULTI", "Tasks descriptions will be displayed additionally.");

                moduleStrings.Add("MOD_FUNC_TIMELINE", "Timeline");
                moduleStrings.Add("MOD_FUNC_TTT_TIMELINE", "Show tasks in timeline view");
                moduleStrings.Add("MOD_FUNC_TT_TIMELINE", "Tasks with timing information will be displayed along a time axis.");
                
                moduleStrings.Add("MOD_GROUP_SEARCH", "Search");
                moduleStrings.Add("MOD_FUNC_SEARCH", "Search");
                moduleStrings.Add("MOD_FUNC_TTT_SEARCH", "Open the search dialog");
                moduleStrings.Add("MOD_FUNC_TT_SEARCH", "Search for entries");

                moduleStrings.Add("MOD_GROUP_PRINT", "Print");
                moduleStrings.Add("MOD_FUNC_PAGESET", "Page setup");
                moduleStrings.Add("MOD_FUNC_TTT_PAGESET", "Page setup");
                moduleStrings.Add("MOD_FUNC_TT_PAGESET", "Shows the dialog for setting up the print page");
                moduleStrings.Add("MOD_FUNC_PRINT", "Print...");
                moduleStrings.Add("MOD_FUNC_TTT_PRINT", "Print");
                moduleStrings.Add("MOD_FUNC_TT_PRINT", "Print a contact in different formats");
                moduleStrings.Add("MOD_FUNC_PRINT_SHORT", "Short Format");
                moduleStrings.Add("MOD_FUNC_PRINT_FULL", "Detailed Format");

                moduleStrings.Add("MOD_GROUP_CLIPBOARD", "Clipboard");
                moduleStrings.Add("MOD_FUNC_CUT", "Cut");
                moduleStrings.Add("MOD_FUNC_TTT_CUT", "Cut");
                moduleStrings.Add("MOD_FUNC_TT_CUT", "Cutting out entries and add them to the clipboard.");

                moduleStrings.Add("MOD_FUNC_COPY", "Copy");
                moduleStrings.Add("MOD_FUNC_TTT_COPY", "Copy entries");
                moduleStrings.Add("MOD_FUNC_TT_COPY", "Add selected entries to the clipboard.");

                moduleStrings.Add("MOD_FUNC_PASTE", "Paste");
                moduleStrings.Add("MOD_FUNC_TTT_PASTE", "Paste entries");
                moduleStrings.Add("MOD_FUNC_TT_PASTE", "Adds the entries from the clipboard to the current list.");

                moduleStrings.Add("MOD_FUNC_ADD_TO_FOLDER", "Add selected task(s) to:");
                moduleStrings.Add("MOD_FUNC_ADD_TO", "Add to...");
                moduleStrings.Add("MOD_FUNC_REM_FROM_FOLDER", "Remove selected tasks(s) from:");
                moduleStrings.Add("MOD_FUNC_REM_FROM", "Remove from...");
                moduleStrings.Add("MOD_FUNC_CATEGORIZE", "Categorize...");
                moduleStrings.Add("MOD_FUNC_CAT_REMALL", "Remove all categories");
            }
            
        }

        
        /// <summary>
        /// Overwrites designer captions and control texts for the culture. Columns are looked up
        /// with the view's string indexer, which matches by field name. The Instancy lookup only
        /// works because that column's FieldName equals its control name. Categories and Folders
        /// are set through their fields, since the Categories column shares the OID field name with
        /// the Id column. Any exception is traced and stops the remaining assignments.
        /// </summary>
        void TranslateDesignerGUI(string culture)
        {
            try
            {
                if (culture.StartsWith("de"))
                {
                    gridViewTasks.Columns["Subject"].Caption = "Betreff";
                    gridViewTasks.Columns["Description"].Caption = "Beschreibung";
                    gridViewTasks.Columns["Priority"].Caption = "Priorität";
                    gridViewTasks.Columns["Deadline"].Caption = "Fälligkeit";
                    gridViewTasks.Columns["Finished"].Caption = "Abgeschlossen";
                    gridColumnTCancelled.Caption = "Abgebrochen";
                    gridViewTasks.Columns["Progress"].Caption = "Fortschritt";
                    gridViewTasks.Columns["gridColumnTInstancy"].Caption = "Dringlichkeit";
                    gridColumnTCategories.Caption = "Kategorien";
                    gridColumnTFolders.Caption = "Ordner";
                    gridColumnTEffortPlan.Caption = "Geplanter Aufwand";
                    gridColumnTEffortReal.Caption = "Tatsächlicher Aufwand";
                    gridColumnTStart.Caption = "Start";

                    checkEditShowFinishedTasks.Text = "Abgeschlossene";
                    checkEditShowCancelledTasks.Text = "Abgebrochene";
                    radioGroupTaskGrouping.Properties.Items[0].Description = "Nicht Gruppieren";
                    radioGroupTaskGrouping.Properties.Items[1].Description = "Dringlichkeit";
                    radioGroupTaskGrouping.Properties.Items[2].Description = "Ordner";
                    radioGroupTaskGrouping.Properties.Items[3].Description = "Kategorie";
                    textEditLiveSearch.Properties.NullValuePrompt = "Schnellsuche";
                    textEditLiveSearch.Properties.Buttons[0].ToolTip = "Filter löschen";
                }
                else
                {
                    // The English branch sets only some captions, so columns not listed keep their
                    // designer text. For example, Start stays "Starting" while Deadline becomes
                    // "Due Date" instead of "Ending".
                    gridViewTasks.Columns["Subject"].Caption = "Subject";
                    gridViewTasks.Columns["Description"].Caption = "Description";
                    gridViewTasks.Columns["Priority"].Caption = "Priority";
                    gridViewTasks.Columns["Deadline"].Caption = "Due Date";
                    gridViewTasks.Columns["Progress"].Caption = "Progress";
                    gridViewTasks.Columns["Finished"].Caption = "Finished";
                    gridViewTasks.Columns["gridColumnTInstancy"].Caption = "Instancy";
                    gridColumnTCategories.Caption = "Categories";
                    gridColumnTFolders.Caption = "Folders";
                    textEditLiveSearch.Properties.Buttons[0].ToolTip = "Clear filter";
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region Functions related to the GUI

        /// <summary>
        /// Drop-down under the print button holding the short and detailed report items.
        /// </summary>
        PopupMenu popupMenuPrint;
        /// <summary>
        /// Categorize sub-menu. Its first link (remove all categories) is permanent, and the
        /// category links after it are rebuilt in every BeforePopup.
        /// </summary>
        PopupMenu popupMenuCategories;
        /// <summary>
        /// Context menu shown on right-click in the grid. It links the same bar items as the
        /// ribbon, so their enabled states match in both places.
        /// </summary>
        PopupMenu popupMenuTask;
        /// <summary>
        /// Edit, finish and delete start disabled and are switched by UpdateButtonStates as focus
        /// and selection change.
        /// </summary>
        BarButtonItem bbi_edit_task;
        BarButtonItem bbi_new_task;
        BarButtonItem bbi_finish_task;
        BarButtonItem bbi_delete_task;

        BarButtonItem bbi_print;
        BarButtonItem bbi_print_short;
        BarButtonItem bbi_print_full;
        
        BarButtonItem bbi_SingleLine;
        BarButtonItem bbi_MultiLine;
        BarButtonItem bbi_TimeLine;
        
        BarButtonItem bbi_search;
        BarButtonItem bbi_pageset;
        
        BarButtonItem bbi_cut;
        BarButtonItem bbi_copy;
        BarButtonItem bbi_paste;

        /// <summary>
        /// Builds the ribbon groups, the print drop-down and the task context menu with its add-to,
        /// remove-from and categorize sub-menus. It then pushes the stored grouping and filters
        /// into the controls and shows the stored view mode. It needs ribbonPage and moduleStrings
        /// to be set first. The folder lists for the sub-menus are read only once here, so later
        /// folder or right changes are not reflected until the module is initialized again.
        /// </summary>
        void InitializeFuntions()
        {
            popupMenuTask = new PopupMenu(ribbonPage.Ribbon.Manager);

            popupMenuPrint = new PopupMenu(ribbonPage.Ribbon.Manager);

            RibbonPageGroup ribbonPageGroup_tasks = new RibbonPageGroup();
            ribbonPageGroup_tasks.Text = moduleStrings["MOD_GROUP_TASKS"];
            ribbonPage.Groups.Add(ribbonPageGroup_tasks);
            
            bbi_new_task = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_NEWTASK"]);
            bbi_new_task.Glyph = BLL.Resources.Images.docadd_16;
            bbi_new_task.LargeGlyph = BLL.Resources.Images.docadd_32;
            bbi_new_task.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_new_task.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_NEWTASK"]);
            bbi_new_task.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_NEWTASK"]);
            bbi_new_task.ItemClick += new ItemClickEventHandler(bbi_new_task_ItemClick);
            ribbonPageGroup_tasks.ItemLinks.Add(bbi_new_task);

            bbi_edit_task = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_EDITTASK"]);
            bbi_edit_task.Enabled = false;
            bbi_edit_task.Glyph = BLL.Resources.Images.copyprev_16;
            bbi_edit_task.LargeGlyph = BLL.Resources.Images.copyprev_32;
            bbi_edit_task.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_edit_task.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_EDITTASK"]);
            bbi_edit_task.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_EDITTASK"]);
            bbi_edit_task.ItemClick += new ItemClickEventHandler(bbi_edit_task_ItemClick);
            ribbonPageGroup_tasks.ItemLinks.Add(bbi_edit_task);

            bbi_finish_task = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_FINISHTASK"]);
            bbi_finish_task.Enabled = false;
            bbi_finish_task.Glyph = BLL.Resources.Images.docok_16;
            bbi_finish_task.LargeGlyph = BLL.Resources.Images.docok_32;
            bbi_finish_task.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_finish_task.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_FINISHTASK"]);
            bbi_finish_task.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_FINISHTASK"]);
            bbi_finish_task.ItemClick += new ItemClickEventHandler(bbi_finish_task_ItemClick);
            ribbonPageGroup_tasks.ItemLinks.Add(bbi_finish_task);
            
            bbi_delete_task = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_DELTASK"]);
            bbi_delete_task.Enabled = false;
            bbi_delete_task.Glyph = BLL.Resources.Images.docdel_16;
            bbi_delete_task.LargeGlyph = BLL.Resources.Images.docdel_32;
            bbi_delete_task.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_delete_task.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_DELTASK"]);
            bbi_delete_task.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_DELTASK"]);
            bbi_delete_task.ItemClick += new ItemClickEventHandler(bbi_delete_task_ItemClick);
            // The second argument starts a new link group, which draws a separator before the
            // delete button.
            ribbonPageGroup_tasks.ItemLinks.Add(bbi_delete_task, true);

            RibbonPageGroup ribbonPageGroup_view = new RibbonPageGroup();
            ribbonPageGroup_view.Text = moduleStrings["MOD_GROUP_VIEW"];
            ribbonPage.Groups.Add(ribbonPageGroup_view);

            bbi_SingleLine = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_SINGLE"]);
            bbi_SingleLine.ButtonStyle = BarButtonStyle.Check;
            // Check-style view buttons. Only the one matching the stored mode starts down, and
            // userLocalConfig_PropertyChanged keeps the three in step afterwards.
            bbi_SingleLine.Down = userLocalConfig.TaskGridViewMode == BLL.Config.UserLocalConfig.TaskGridViewModes.SingleLine;
            bbi_SingleLine.Glyph = BLL.Resources.Images.docok_16;
            bbi_SingleLine.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_SingleLine.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_SINGLE"]);
            bbi_SingleLine.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_SINGLE"]);
            bbi_SingleLine.ItemClick += new ItemClickEventHandler(bbi_SingleLine_ItemClick);
            ribbonPageGroup_view.ItemLinks.Add(bbi_SingleLine);

            bbi_MultiLine = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_MULTI"]);
            bbi_MultiLine.ButtonStyle = BarButtonStyle.Check;
            bbi_MultiLine.Down = userLocalConfig.TaskGridViewMode == BLL.Config.UserLocalConfig.TaskGridViewModes.MultipleLines;
            bbi_MultiLine.Glyph = BLL.Resources.Images.copyprev_16;
            bbi_MultiLine.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_MultiLine.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_MULTI"]);
            bbi_MultiLine.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_MULTI"]);
            bbi_MultiLine.ItemClick += new ItemClickEventHandler(bbi_MultiLine_ItemClick);
            ribbonPageGroup_view.ItemLinks.Add(bbi_MultiLine);

            bbi_TimeLine = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_TIMELINE"]);
            bbi_TimeLine.ButtonStyle = BarButtonStyle.Check;
            bbi_TimeLine.Down = userLocalConfig.TaskGridViewMode == BLL.Config.UserLocalConfig.TaskGridViewModes.TimeLine;
            bbi_TimeLine.Glyph = BLL.Resources.Images.TimelineView16x16;
            bbi_TimeLine.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_TimeLine.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_TIMELINE"]);
            bbi_TimeLine.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_TIMELINE"]);
            bbi_TimeLine.ItemClick += new ItemClickEventHandler(bbi_TimeLine_ItemClick);
            ribbonPageGroup_view.ItemLinks.Add(bbi_TimeLine);

            RibbonPageGroup ribbonPageGroup_search = new RibbonPageGroup();
            ribbonPageGroup_search.Text = moduleStrings["MOD_GROUP_SEARCH"];
            ribbonPage.Groups.Add(ribbonPageGroup_search);

            bbi_search = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_SEARCH"]);
            bbi_search.LargeGlyph = BLL.Resources.Images.zoom_32;
            bbi_search.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_search.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_SEARCH"]);
            bbi_search.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_SEARCH"]);
            bbi_search.ItemClick += new ItemClickEventHandler(bbi_search_ItemClick);
            ribbonPageGroup_search.ItemLinks.Add(bbi_search);

            RibbonPageGroup ribbonPageGroup_print = new RibbonPageGroup();
            ribbonPageGroup_print.Text = moduleStrings["MOD_GROUP_PRINT"];
            ribbonPage.Groups.Add(ribbonPageGroup_print);

            bbi_pageset = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_PAGESET"]);
            bbi_pageset.LargeGlyph = BLL.Resources.Images.printok_32;
            bbi_pageset.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_pageset.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_PAGESET"]);
            bbi_pageset.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_PAGESET"]);
            bbi_pageset.ItemClick += new ItemClickEventHandler(bbi_pageset_ItemClick);
            ribbonPageGroup_print.ItemLinks.Add(bbi_pageset);

            // The short and detailed print items are only linked into the print drop-down, not
            // into a ribbon group.
            bbi_print_short = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_PRINT_SHORT"]);
            bbi_print_short.ItemClick += new ItemClickEventHandler(bbi_print_short_ItemClick);

            bbi_print_full = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_PRINT_FULL"]);
            bbi_print_full.ItemClick += new ItemClickEventHandler(bbi_print_full_ItemClick);

            bbi_print = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_PRINT"]);
            // DropDown style: clicking the button body runs bbi_print_ItemClick (detailed report),
            // and the arrow opens popupMenuPrint.
            bbi_print.ButtonStyle = BarButtonStyle.DropDown;
            bbi_print.DropDownControl = popupMenuPrint;
            bbi_print.LargeGlyph = BLL.Resources.Images.PRINTER_32;
            bbi_print.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_print.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_PRINT"]);
            bbi_print.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_PRINT"]);
            bbi_print.ItemClick += new ItemClickEventHandler(bbi_print_ItemClick);
            ribbonPageGroup_print.ItemLinks.Add(bbi_print);

            RibbonPageGroup ribbonPageGroup_clipboard = new RibbonPageGroup();
            ribbonPageGroup_clipboard.Text = moduleStrings["MOD_GROUP_CLIPBOARD"];
            ribbonPage.Groups.Add(ribbonPageGroup_clipboard);

            bbi_cut = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_CUT"]);
            bbi_cut.LargeGlyph = BLL.Resources.Images.scissors_32;
            bbi_cut.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_cut.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_CUT"]);
            bbi_cut.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_CUT"]);
            bbi_cut.ItemClick += new ItemClickEventHandler(bbi_cut_ItemClick);
            ribbonPageGroup_clipboard.ItemLinks.Add(bbi_cut);

            bbi_copy = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_COPY"]);
            bbi_copy.LargeGlyph = BLL.Resources.Images.NOTEPAD_32;
            bbi_copy.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_copy.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_COPY"]);
            bbi_copy.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_COPY"]);
            bbi_copy.ItemClick += new ItemClickEventHandler(bbi_copy_ItemClick);
            ribbonPageGroup_clipboard.ItemLinks.Add(bbi_copy);

            bbi_paste = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_PASTE"]);
            bbi_paste.LargeGlyph = BLL.Resources.Images.PASTE_32;
            bbi_paste.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_paste.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_PASTE"]);
            bbi_paste.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_PASTE"]);
            bbi_paste.ItemClick += new ItemClickEventHandler(bbi_paste_ItemClick);
            ribbonPageGroup_clipboard.ItemLinks.Add(bbi_paste);

            popupMenuPrint.AddItems(new BarItem[] { bbi_print_short, bbi_print_full });

            popupMenuTask.ItemLinks.Add(bbi_new_task);
            popupMenuTask.ItemLinks.Add(bbi_edit_task);
            popupMenuTask.ItemLinks.Add(bbi_finish_task);
            popupMenuTask.ItemLinks.Add(bbi_delete_task, true);
            popupMenuTask.ItemLinks.Add(bbi_print, true);

            // Add To... PopUpMenu

            PopupMenu popupMenuAddTo = new PopupMenu(ribbonPage.Ribbon.Manager);
            popupMenuAddTo.MenuCaption = moduleStrings["MOD_FUNC_ADD_TO_FOLDER"];
            popupMenuAddTo.ShowCaption = true;

            // Lists only folders the user may create content in and write to. Each item keeps its
            // folder in Tag for bbi_copy_folder_ItemClick.
            XPCollection<BLL.Folder> folders = BLL.App.Instance.GetTaskFoldersWithCreateAndWriteRight(session);
            BarButtonItem bbi_folder;
            foreach (BLL.Folder folder in folders)
            {
                bbi_folder = new BarButtonItem(ribbonPage.Ribbon.Manager, folder.ResourceDisplayName);
                bbi_folder.ItemClick += new ItemClickEventHandler(bbi_copy_folder_ItemClick);
                bbi_folder.Tag = folder;
                popupMenuAddTo.ItemLinks.Add(bbi_folder);
            }

            BarButtonItem bbi_add_to = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_ADD_TO"]);
            bbi_add_to.DropDownControl = popupMenuAddTo;
            bbi_add_to.ButtonStyle = BarButtonStyle.DropDown;
            popupMenuTask.ItemLinks.Add(bbi_add_to, true);


            // Remove From ... PopupMenu

            PopupMenu popupMenuRemoveFrom = new PopupMenu(ribbonPage.Ribbon.Manager);
            popupMenuRemoveFrom.MenuCaption = moduleStrings["MOD_FUNC_REM_FROM_FOLDER"];
            popupMenuRemoveFrom.ShowCaption = true;
            
            // Folders with remove right. The handler reads the folder back from the item's Tag.
            folders = BLL.App.Instance.GetTaskFoldersWithRemoveRight(session);
            foreach (BLL.Folder folder in folders)
            {
                BarButtonItem bbi_folder_rem = new BarButtonItem(ribbonPage.Ribbon.Manager, folder.ResourceDisplayName);
                bbi_folder_rem.ItemClick += new ItemClickEventHandler(bbi_move_folder_ItemClick);
                bbi_folder_rem.Tag = folder;
                popupMenuRemoveFrom.ItemLinks.Add(bbi_folder_rem);
            }

            BarButtonItem bbi_remove_from = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_REM_FROM"]);
            bbi_remove_from.DropDownControl = popupMenuRemoveFrom;
            bbi_remove_from.ButtonStyle = BarButtonStyle.DropDown;
            popupMenuTask.ItemLinks.Add(bbi_remove_from);

            // Categorize...

            popupMenuCategories = new PopupMenu(ribbonPage.Ribbon.Manager);
            // Category links depend on the current selection, so they are built when the menu
            // opens rather than here.
            popupMenuCategories.BeforePopup += new System.ComponentModel.CancelEventHandler(popupMenuCategories_BeforePopup);

            BarButtonItem bbi_removeAllCats = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_CAT_REMALL"]);
            bbi_removeAllCats.ItemClick += new ItemClickEventHandler(bbi_removeAllCats_ItemClick);

            popupMenuCategories.ItemLinks.Add(bbi_removeAllCats);

            BarButtonItem bbi_categorize = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_CATEGORIZE"]);
            bbi_categorize.DropDownControl = popupMenuCategories;
            bbi_categorize.ButtonStyle = BarButtonStyle.DropDown;
            bbi_categorize.Glyph = BLL.Resources.Images.email_categorize_16;
            popupMenuTask.ItemLinks.Add(bbi_categorize);

            // These assignments raise the controls' change events, which write the same values
            // back to userLocalConfig. The cast relies on the radio items (No Grouping, Instancy,
            // Folder, Category) being in the enum's numeric order;
            // radioGroupTaskGrouping_SelectedIndexChanged casts the other way.
            radioGroupTaskGrouping.SelectedIndex = (int)userLocalConfig.TaskGrouping;
            checkEditShowFinishedTasks.Checked = userLocalConfig.TaskFilterShowFinished;
            checkEditShowCancelledTasks.Checked = userLocalConfig.TaskFilterShowCancelled;

            // Brings the grid or the timeline control to the front according to the stored mode,
            // and refreshes the button states.
            if (userLocalConfig.TaskGridViewMode == BLL.Config.UserLocalConfig.TaskGridViewModes.TimeLine)
                SwitchToTimeLine();
            else
                SwitchToGridView();
        }



        /// <summary>
        /// Matches unbound columns to the task-folder custom fields. Each field reuses the column
        /// whose Name equals its FieldName, or gets a newly added column. Columns tagged with a
        /// field that no longer exists are hidden, not removed. The method runs at initialization
        /// and after every reload; errors are traced.
        /// </summary>
        public void InitializeCustomFields()
        {
            try
            {
                XPCollection<BLL.CustomField> customFields = BLL.App.Instance.GetCustomFields(session, BLL.FolderTypes.TaskFolder);
                GridColumn column_field;
                foreach (BLL.CustomField field in customFields)
                {
                    column_field = gridViewTasks.Columns.ColumnByName(field.FieldName);
                    if (column_field == null)
                        column_field = gridViewTasks.Columns.Add();

                    // AddCustomColumn sets the column Name to the field name, so the next call
                    // finds the column by name instead of adding a duplicate.
                    AddCustomColumn(field, column_field);
                }

                bool foundField;
                // Only columns whose Tag holds a CustomField are checked; designer columns have no
                // such tag and are never hidden here.
                foreach (GridColumn column in gridViewTasks.Columns)
                    if (column.Tag is BLL.CustomField)
                    {
                        foundField = false;
                        foreach (BLL.CustomField field in customFields)
                            if (field.FieldName == column.Name)
                            {
                                foundField = true;
                                break;
                            }

                        if (!foundField)
                            column.Visible = false;
                    }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Names, captions and tags the column after the field, then picks the unbound type.
        /// string, decimal and bool map directly, and every other field type falls back to
        /// DateTime. The Tag is what gridViewTasks_CustomUnboundColumnData uses to route values to
        /// the field.
        /// </summary>
        static void AddCustomColumn(BLL.CustomField cust, GridColumn gridCol)
        {
            gridCol.Name = cust.FieldName;
            gridCol.Caption = cust.FieldName;
            gridCol.Tag = cust;

            if (cust.FieldType == typeof(string))
                gridCol.UnboundType = DevExpress.Data.UnboundColumnType.String;
            else if (cust.FieldType == typeof(decimal))
                gridCol.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            else if (cust.FieldType == typeof(bool))
                gridCol.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            else
                gridCol.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
        }

        /// <summary>
        /// Grouping only applies to the grid, so the radio group is shown here and hidden for the
        /// timeline. In the designer the grid and gfa1 occupy the same bounds, so BringToFront
        /// decides which one is visible.
        /// </summary>
        void SwitchToGridView()
        {
            radioGroupTaskGrouping.Visible = true;
            gridControlTasks.BringToFront();
            UpdateButtonStates();
        }

        void SwitchToTimeLine()
        {
            radioGroupTaskGrouping.Visible = false;
            gfa1.BringToFront();
            UpdateButtonStates();
        }

        /// <summary>
        /// Edit needs a focused task. Finish and delete accept a focused task or a non-empty
        /// selection. Print needs a selection because both reports bind to SelectedTasks. Called on
        /// view switches and on focus and selection changes in either view.
        /// </summary>
        private void UpdateButtonStates()
        {
            bbi_edit_task.Enabled = FocusedTask != null;
            bbi_finish_task.Enabled = FocusedTask != null || (SelectedTasks != null && SelectedTasks.Count > 0);
            bbi_delete_task.Enabled = FocusedTask != null || (SelectedTasks != null && SelectedTasks.Count > 0);
            bbi_print.Enabled = (SelectedTasks != null && SelectedTasks.Count > 0);
        }

        /// <summary>
        /// In timeline mode the gfa1 control's FocusedObject is used, otherwise the grid's focused
        /// row. A negative handle (no row or a group row) gives null, and the as-cast gives null
        /// for any object that is not a FolderTaskItem.
        /// </summary>
        public BLL.FolderTaskItem FocusedTask
        {
            get
            {
                if (userLocalConfig.TaskGridViewMode == BLL.Config.UserLocalConfig.TaskGridViewModes.TimeLine)
                    return gfa1.FocusedObject as BLL.FolderTaskItem;
                if (gridViewTasks.FocusedRowHandle < 0)
                    return null;
                return gridViewTasks.GetFocusedRow() as BLL.FolderTaskItem;
            }
        }

        /// <summary>
        /// Builds a new list on every read, so callers that read it twice get two lists. In
        /// timeline mode the list holds at most the focused object. Otherwise it holds every
        /// selected grid row with a non-negative handle, which leaves out group rows. An empty list
        /// means nothing is selected.
        /// </summary>
        public List<BLL.FolderTaskItem> SelectedTasks
        {
            get
            {
                List<BLL.FolderTaskItem> tasks = new List<BLL.FolderTaskItem>();

                if (userLocalConfig.TaskGridViewMode == BLL.Config.UserLocalConfig.TaskGridViewModes.TimeLine)
                {
                    if (gfa1.FocusedObject is BLL.FolderTaskItem)
                        tasks.Add(gfa1.FocusedObject as BLL.FolderTaskItem);
                }
                else
                {
                    foreach (int index in gridViewTasks.GetSelectedRows())
                        if (index >= 0)
                            tasks.Add((BLL.FolderTaskItem)gridViewTasks.GetRow(index));
                }
                return tasks;
            }
        }

        #endregion

        #region Event Handlers

        void userLocalConfig_FolderClosed(object sender, BLL.Config.FolderEventArgs e)
        {
            LoadData();
        }

        void userLocalConfig_FolderOpened(object sender, BLL.Config.FolderEventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Applies configuration changes. A view-mode change swaps grid and timeline and sets the
        /// three check buttons. Finished and cancelled filter changes reload from the database.
        /// Grouping changes rearrange the grid columns.
        /// </summary>
        void userLocalConfig_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TaskGridViewMode")
            {
                if (userLocalConfig.TaskGridViewMode == BLL.Config.UserLocalConfig.TaskGridViewModes.TimeLine)
                    SwitchToTimeLine();
                else
                    SwitchToGridView();

                // In MultipleLines mode the description appears as a row preview and its column is
                // hidden; in SingleLine mode the column is shown and the preview is off. This way
                // the text never appears twice.
                gridViewTasks.OptionsView.ShowPreview = userLocalConfig.TaskGridViewMode == BLL.Config.UserLocalConfig.TaskGridViewModes.MultipleLines;
                gridColumnTDesc.Visible = userLocalConfig.TaskGridViewMode == BLL.Config.UserLocalConfig.TaskGridViewModes.SingleLine;
                bbi_SingleLine.Down = userLocalConfig.TaskGridViewMode == BLL.Config.UserLocalConfig.TaskGridViewModes.SingleLine;
                bbi_MultiLine.Down = userLocalConfig.TaskGridViewMode == BLL.Config.UserLocalConfig.TaskGridViewModes.MultipleLines;
                bbi_TimeLine.Down = userLocalConfig.TaskGridViewMode == BLL.Config.UserLocalConfig.TaskGridViewModes.TimeLine;
            }
            else if (e.PropertyName == "TaskFilterShowFinished")
            {
                LoadData();
            }
            else if (e.PropertyName == "TaskFilterShowCancelled")
            {
                LoadData();
            }
            else if (e.PropertyName == "TaskGrouping")
            {
                // Exactly one of the three grouping columns gets GroupIndex 0 and the others -1,
                // or all get -1 for no grouping. The helper's GroupColumnField is set to the
                // matching field name. gridViewTasksGroupsHelper is used without a null test here.
                switch (userLocalConfig.TaskGrouping)
                {
                    case BLL.Config.UserLocalConfig.TaskGroupings.Instancy:
                        gridViewTasksGroupsHelper.GroupColumnField = "InstancyName";
                        gridColumnTInstancy.GroupIndex = 0;
                        // Instancy grouping also makes Instancy the first sort, descending. With
                        // the custom comparer, tasks with the higher numeric Instancy come first.
                        gridColumnTInstancy.SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                        gridColumnTInstancy.SortIndex = 0;
                        gridColumnTCategories.GroupIndex = -1;
                        gridColumnTFolders.GroupIndex = -1;
                        break;
                    case BLL.Config.UserLocalConfig.TaskGroupings.Folder:
                        gridViewTasksGroupsHelper.GroupColumnField = "FolderIdStrings";
                        gridColumnTInstancy.GroupIndex = -1;
                        gridColumnTCategories.GroupIndex = -1;
                        gridColumnTFolders.GroupIndex = 0;
                        break;
                    case BLL.Config.UserLocalConfig.TaskGroupings.Category:
                        gridViewTasksGroupsHelper.GroupColumnField = "CategoryIDsCSV";
                        gridColumnTInstancy.GroupIndex = -1;
                        gridColumnTCategories.GroupIndex = 0;
                        gridColumnTFolders.GroupIndex = -1;
                        break;
                    default:
                        gridViewTasksGroupsHelper.GroupColumnField = "";
                        gridColumnTInstancy.GroupIndex = -1;
                        gridColumnTCategories.GroupIndex = -1;
                        gridColumnTFolders.GroupIndex = -1;
                        break;
                }
            }
        }

       

        /// <summary>
        /// Rebuilds the category links each time the menu opens, so the check marks match the
        /// current selection. A category shows as down only if every selected task links it. With
        /// an empty selection no task fails the test, so every category shows as down.
        /// </summary>
        void popupMenuCategories_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                PopupMenu popupMenu = sender as PopupMenu;
                // delete all items but the first (remove all categories)
                for (int i = popupMenu.ItemLinks.Count - 1; i > 0; i--)
                    popupMenu.ItemLinks.RemoveAt(i);

                // fill in categories
                XPCollection<BLL.Category> cats = BLL.App.Instance.GetCategories(session, false);
                foreach (BLL.Category cat in cats)
                {
                    // check if category is linked to all selected tasks
                    bool linkedToAll = true;
                    foreach (BLL.FolderTaskItem task in SelectedTasks)
                        if (task.Categories.Lookup(cat.OID) == null)
                        {
                            linkedToAll = false;
                            break;
                        }

                    BarButtonItem bbi_cat = new BarButtonItem(ribbonPage.Ribbon.Manager, cat.Name);
                    bbi_cat.Glyph = cat.PictureOrColor;
                    bbi_cat.ButtonStyle = BarButtonStyle.Check;
                    bbi_cat.Down = linkedToAll;
                    bbi_cat.ItemClick += new ItemClickEventHandler(bbi_category_ItemClick);
                    bbi_cat.Tag = cat;
                    // The second argument is true only for the first category added, when only the
                    // remove-all link is present. This puts a single separator between that link
                    // and the category list.
                    popupMenu.ItemLinks.Add(bbi_cat, popupMenu.ItemLinks.Count == 1); // add a separator before the category list
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Adds or removes the clicked category on every selected task. The sender is the
        /// BarManager, so the clicked item comes from PressedLink. Down is read as the state after
        /// the click: down links the category and up unlinks it. Changes are made on nested copies
        /// and reach the session only when CommitChanges runs.
        /// </summary>
        void bbi_category_ItemClick(object sender, ItemClickEventArgs e)
        {
            // make a nested UOW, so GetNestedObjects in if works
            using (NestedUnitOfWork nuow = session.BeginNestedUnitOfWork())
            {
                BarButtonItem bbi = (BarButtonItem)((BarManager)sender).PressedLink.Item;
                BLL.Category c = bbi.Tag as BLL.Category;

                if (c != null)
                {
                    // Objects must be brought into the nested unit of work before they are linked
                    // there, because XPO refuses collections that mix objects from different
                    // sessions.
                    c = nuow.GetNestedObject<BLL.Category>(c);
                    BLL.FolderTaskItem task;
                    foreach (BLL.FolderTaskItem selTask in SelectedTasks)
                    {
                        task = nuow.GetNestedObject<BLL.FolderTaskItem>(selTask);

                        if (!bbi.Down)
                            task.Categories.Remove(c);
                        else
                            task.Categories.Add(c);
                    }
                }

                if (nuow.InTransaction)
                    nuow.CommitChanges();
            }
        }

     

        /// <summary>
        /// Unlinks every category from each selected task inside a nested unit of work, committed
        /// at the end.
        /// </summary>
        void bbi_removeAllCats_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // make a nested UOW, so GetNestedObjects in if works
            using (NestedUnitOfWork nuow = session.BeginNestedUnitOfWork())
            {
                BLL.FolderTaskItem task;

                foreach (BLL.FolderTaskItem selTask in SelectedTasks)
                {
                    task = nuow.GetNestedObject<BLL.FolderTaskItem>(selTask);

                    // Turning off DeleteObjectOnRemove keeps the Category objects themselves, so
                    // only the links are removed. The loop runs backwards so removals do not shift
                    // the entries still to visit.
                    task.Categories.DeleteObjectOnRemove = false;
                    for (int i = task.Categories.Count - 1; i >= 0; i--)
                        task.Categories.Remove(task.Categories[i]);
                }

                if (nuow.InTransaction)
                    nuow.CommitChanges();
            }
        }

        /// <summary>
        /// Deletes each selected task, then reloads the grid. SelectedTasks is read once to start
        /// the loop, so the deletions do not change the list being iterated.
        /// </summary>
        void bbi_delete_task_ItemClick(object sender, ItemClickEventArgs e)
        {
            foreach (BLL.FolderTaskItem task in this.SelectedTasks)
                task.Delete(true);

            LoadData();
        }


        /// <summary>
        /// Each task is saved on its own. When Show finished is off, the following reload drops
        /// these tasks from the list.
        /// </summary>
        void bbi_finish_task_ItemClick(object sender, ItemClickEventArgs e)
        {
            foreach (BLL.FolderTaskItem task in this.SelectedTasks)
            {
                task.Finished = true;
                task.Save();
            }

            LoadData();
        }

        /// <summary>
        /// With a focused task the host's edit dialog is raised, and without one the create dialog
        /// is raised instead. Event handlers run synchronously, so LoadData afterwards sees
        /// whatever the dialog saved. Nothing happens when no edit handler is attached.
        /// </summary>
        void bbi_edit_task_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (EditTaskDialog != null)
            { 
                if (FocusedTask != null)
                    EditTaskDialog(this, new TaskEventArgs(FocusedTask));
                else
                    CreateTaskDialog(this, new TaskEventArgs(null));
                LoadData();
            }
        }

        /// <summary>
        /// Raises CreateTaskDialog with no task and reloads after the host's handler returns;
        /// nothing happens without a subscriber.
        /// </summary>
        void bbi_new_task_ItemClick(object sender, ItemClickEventArgs e)
        {
            
            if (CreateTaskDialog != null)
            {
                CreateTaskDialog(this, new TaskEventArgs(null));                
                LoadData();
            }
        }

        /// <summary>
        /// The view buttons only set the configuration; userLocalConfig_PropertyChanged performs
        /// the switch and updates the check states.
        /// </summary>
        void bbi_MultiLine_ItemClick(object sender, ItemClickEventArgs e)
        {
            userLocalConfig.TaskGridViewMode = BLL.Config.UserLocalConfig.TaskGridViewModes.MultipleLines;
        }

        void bbi_TimeLine_ItemClick(object sender, ItemClickEventArgs e)
        {
            userLocalConfig.TaskGridViewMode = BLL.Config.UserLocalConfig.TaskGridViewModes.TimeLine;
        }
        
        void bbi_SingleLine_ItemClick(object sender, ItemClickEventArgs e)
        {
            userLocalConfig.TaskGridViewMode = BLL.Config.UserLocalConfig.TaskGridViewModes.SingleLine;
        }

        /// <summary>
        /// Search, page setup and the clipboard actions below are handed to the host through events
        /// and do nothing without a subscriber.
        /// </summary>
        void bbi_search_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (OpenSearchDialog != null)
                OpenSearchDialog(this, new EventArgs());
        }

        void bbi_pageset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (OpenPageSetupDialog != null)
                OpenPageSetupDialog(this, new EventArgs());
        }

        /// <summary>
        /// The button body prints the detailed report; the short format is only reachable from the
        /// drop-down.
        /// </summary>
        void bbi_print_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Show full version by default
            bbi_print_full_ItemClick(sender, e);
        }

        /// <summary>
        /// Returns without a report on an empty selection. Otherwise it binds the selected tasks as
        /// the report's data source and opens a preview dialog.
        /// </summary>
        void bbi_print_short_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (SelectedTasks == null || SelectedTasks.Count == 0)
                return;

            Gartarel.Reports.TaskReportSimple report = new TaskReportSimple();
            report.DataSource = SelectedTasks;
            report.ShowPreviewDialog();
        }

        void bbi_print_full_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (SelectedTasks == null || SelectedTasks.Count == 0)
                return;

            Gartarel.Reports.TaskReportDetail report = new TaskReportDetail();
            report.DataSource = SelectedTasks;
            report.ShowPreviewDialog();
        }
        
        void bbi_paste_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Paste != null)
                Paste(this, new EventArgs());
        }

        void bbi_copy_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Copy != null)
                Copy(this, new EventArgs());
        }

        void bbi_cut_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Cut != null)
                Cut(this, new EventArgs());
        }

        /// <summary>
        /// Adds each selected task to the folder held in the menu item's Tag. The as-cast gives
        /// null for a folder that is not a TaskFolder, and both that and a missing create right end
        /// the handler. The grid is not reloaded here.
        /// </summary>
        void bbi_copy_folder_ItemClick(object sender, ItemClickEventArgs e)
        {
            BLL.TaskFolder folder = e.Item.Tag as BLL.TaskFolder;

            if (folder == null || !folder.CanCreateContent)
                return;

            using (NestedUnitOfWork uow = session.BeginNestedUnitOfWork())
            {
                folder = uow.GetNestedObject<BLL.TaskFolder>(folder);

                BLL.FolderTaskItem nestedTask;
                foreach (BLL.FolderTaskItem task in this.SelectedTasks)
                {
                    nestedTask = uow.GetNestedObject<BLL.FolderTaskItem>(task);

                    folder.Items.Add(nestedTask);
                }

                uow.CommitChanges();
            }
        }

        /// <summary>
        /// Removes the selected tasks from the folder held in the Tag, inside a nested unit of work
        /// that is committed at the end. A folder that is not a TaskFolder, or one without remove
        /// right, ends the handler.
        /// </summary>
        void bbi_move_folder_ItemClick(object sender, ItemClickEventArgs e)
        {
            BLL.TaskFolder folder = e.Item.Tag as BLL.TaskFolder;

            if (folder == null || !folder.CanRemoveContent)
                return;

            using (NestedUnitOfWork uow = session.BeginNestedUnitOfWork())
            {
                folder = uow.GetNestedObject<BLL.TaskFolder>(folder);

                BLL.FolderTaskItem nestedTask;
                foreach (BLL.FolderTaskItem task in this.SelectedTasks)
                {
                    // Tasks whose Folders count is exactly one are skipped, so a task listed in a
                    // single folder keeps that link.
                    if (task.Folders.Count != 1)
                    {
                        nestedTask = uow.GetNestedObject<BLL.FolderTaskItem>(task);

                        folder.Items.Remove(nestedTask);
                    }
                }

                uow.CommitChanges();
            }
        }

        /// <summary>
        /// Timeline focus changes update the ribbon buttons the same way grid focus changes do.
        /// </summary>
        void gfa1_FocusedObjectChanged(object sender, EventArgs e)
        {
            UpdateButtonStates();
        }

        /// <summary>
        /// A double-click in the timeline or the grid raises the host's edit dialog for the focused
        /// task. Unlike the ribbon edit button, no reload follows.
        /// </summary>
        void gfa1_ObjectDoubleClicked(object sender, EventArgs e)
        {
            if (FocusedTask != null && EditTaskDialog != null)
                EditTaskDialog(this, new TaskEventArgs(FocusedTask));
        }

        void gridControlTasks_DoubleClick(object sender, EventArgs e)
        {
            if (FocusedTask != null && EditTaskDialog != null)
                EditTaskDialog(this, new TaskEventArgs(FocusedTask));
        }

        /// <summary>
        /// Writes to configuration only; the PropertyChanged handler then reloads with the new
        /// filter.
        /// </summary>
        void checkEditShowFinishedTasks_CheckedChanged(object sender, EventArgs e)
        {
            userLocalConfig.TaskFilterShowFinished = checkEditShowFinishedTasks.Checked;
        }

        void checkEditShowCancelledTasks_CheckedChanged(object sender, EventArgs e)
        {
            userLocalConfig.TaskFilterShowCancelled = checkEditShowCancelledTasks.Checked;
        }

        /// <summary>
        /// An emptied box is set to null, so it shows its prompt text, and the clear button
        /// (Buttons[0]) is hidden; any text shows the button. Every change reloads, so the filter
        /// follows typing.
        /// </summary>
        void textEditLiveSearch_TextChanged(object sender, EventArgs e)
        {
            string searchText = textEditLiveSearch.Text;
            if (searchText == "")
            {
                textEditLiveSearch.Text = null;
                textEditLiveSearch.Properties.Buttons[0].Visible = false;
            }
            else
                textEditLiveSearch.Properties.Buttons[0].Visible = true;

            LoadData();
        }

        /// <summary>
        /// Clearing the text raises TextChanged, which hides the button and reloads without a
        /// search filter.
        /// </summary>
        void textEditLiveSearch_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            textEditLiveSearch.Text = null;
        }

        /// <summary>
        /// The radio index is cast straight to the enum, so the item order defines the mapping.
        /// </summary>
        void radioGroupTaskGrouping_SelectedIndexChanged(object sender, EventArgs e)
        {
            userLocalConfig.TaskGrouping = (BLL.Config.UserLocalConfig.TaskGroupings)radioGroupTaskGrouping.SelectedIndex;
        }

        /// <summary>
        /// Adds 14 pixels to every computed row height; a row calculated at 18 pixels becomes 32.
        /// </summary>
        void gridViewTasks_CalcRowHeight(object sender, RowHeightEventArgs e)
        {
            e.RowHeight += 14;
        }

        /// <summary>
        /// Orders the unbound Instancy column by the numeric value of each task's Instancy instead
        /// of by its image. List-source indices index straight into the bound XPCollection, so this
        /// expects LoadData to have bound one. Values 2 and 1 give a result of 1, which places the
        /// first task after the second when ascending.
        /// </summary>
        void gridViewTasks_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            try
            {
                if (e.Column == gridColumnTInstancy)
                {
                    XPCollection<BLL.FolderTaskItem> tasks = (XPCollection<BLL.FolderTaskItem>)gridControlTasks.DataSource;
                    BLL.FolderTaskItem task1 = tasks[e.ListSourceRowIndex1];
                    BLL.FolderTaskItem task2 = tasks[e.ListSourceRowIndex2];
                    e.Result = ((int)task1.Instancy).CompareTo((int)task2.Instancy);
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Supplies values for unbound columns. The Instancy column receives the image built by
        /// GetInstancyImageAndText for the current column width, a 20-pixel height and the row
        /// font. Custom-field columns, recognised by their Tag, read and write BLL.CustomValue
        /// records.
        /// </summary>
        void gridViewTasks_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            try
            {
                if (e.Column == gridColumnTInstancy)
                {
                    BLL.FolderTaskItem task = ((XPCollection<BLL.FolderTaskItem>)gridControlTasks.DataSource)[e.ListSourceRowIndex];
                    e.Value = task.GetInstancyImageAndText(e.Column.Width, 20, gridViewTasks.Appearance.Row.Font, Color.Transparent);
                }
                else if (e.Column.Tag != null)
                {
                    BLL.CustomField field = e.Column.Tag as BLL.CustomField;
                    if (field == null)
                        return;

                    BLL.FolderItem item = e.Column.View.GetRow(e.RowHandle) as BLL.FolderTaskItem;
                    if (item == null)
                        return;

                    // Get: scans the field's values for this task's entry. When there is none,
                    // e.Value is left as the grid supplied it.
                    if (e.IsGetData)
                    {
                        foreach (BLL.CustomValue value in field.CustomValues)
                            if (value.FolderItem == item)
                            {
                                e.Value = value.Value;
                                break;
                            }
                    }
                    else
                    {
                        // Set: updates the existing entry, or creates, attaches and saves a new
                        // CustomValue in the module session when none exists.
                        bool found = false;
                        foreach (BLL.CustomValue value in field.CustomValues)
                            if (value.FolderItem == item)
                            {
                                found = true;
                                value.Value = e.Value;
                                break;
                            }

                        if (!found)
                        {
                            BLL.CustomValue newValue = new BLL.CustomValue(session);
                            newValue.Value = e.Value;
                            newValue.FolderItem = item;
                            newValue.CustomField = field;
                            field.CustomValues.Add(newValue);
                            newValue.Save();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Groups with the same numeric comparison used for sorting, so tasks with equal Instancy
        /// share a group even though the column's values are images.
        /// </summary>
        void gridViewTasks_CustomColumnGroup(object sender, CustomColumnSortEventArgs e)
        {
            try
            {
                if (e.Column == gridColumnTInstancy)
                {
                    XPCollection<BLL.FolderTaskItem> tasks = (XPCollection<BLL.FolderTaskItem>)gridControlTasks.DataSource;
                    BLL.FolderTaskItem task1 = tasks[e.ListSourceRowIndex1];
                    BLL.FolderTaskItem task2 = tasks[e.ListSourceRowIndex2];
                    e.Result = ((int)task1.Instancy).CompareTo((int)task2.Instancy);
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Draws group rows itself: first the background, then for Instancy groups the image in
        /// place of text, then the default painter. Other group rows get only the background and
        /// default drawing. Setting Handled stops the grid from drawing the row again.
        /// </summary>
        void gridViewTasks_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            try
            {
                GridGroupRowInfo info = e.Info as GridGroupRowInfo;
                if (info == null)
                    return;

                info.Paint.FillRectangle(e.Graphics, e.Appearance.GetBackBrush(e.Cache), e.Bounds);

                if (info.Column == gridColumnTInstancy && info.EditValue != null && info.EditValue is Image)
                {
                    Image image = (Image)info.EditValue;
                    // Clearing GroupText keeps the default painter from printing text over the
                    // image.
                    info.GroupText = "";
                    // x is 5 pixels right of the expand button, and y centres the image on the
                    // button. For a button bottom of 30, a height of 20 and an image height of 16:
                    // 30 - 10 - 8 = 12.
                    e.Graphics.DrawImage(image, info.ButtonBounds.Right + 5, info.ButtonBounds.Bottom - info.ButtonBounds.Height / 2 - image.Height / 2);
                }

                e.Painter.DrawObject(info);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Instancy cells show the task's InstancyName as text, looked up only for non-negative
        /// list-source indices. Both effort columns show their minute values as weeks, days or
        /// hours.
        /// </summary>
        void gridViewTasks_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            try
            {
                if (e.Column == gridColumnTInstancy && e.ListSourceRowIndex >= 0)
                {
                    BLL.FolderTaskItem task = ((XPCollection<BLL.FolderTaskItem>)gridControlTasks.DataSource)[e.ListSourceRowIndex];
                    e.DisplayText = task.InstancyName;
                }
                else if (e.Column == gridColumnTEffortPlan)
                    e.DisplayText = GetDurationDisplayText(e);
                else if (e.Column == gridColumnTEffortReal)
                    e.DisplayText = GetDurationDisplayText(e);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Treats the value as minutes and truncates it to whole hours, then picks the largest unit
        /// that divides evenly: weeks if 168 hours do, days if 24 do, otherwise hours. For example
        /// 2880 gives 48 hours, shown as 2 days; 10080 gives 168 hours, shown as 1 week; 150 gives
        /// 2 hours. Null gives an empty string. The cast needs the value boxed as an int.
        /// </summary>
        static string GetDurationDisplayText(CustomColumnDisplayTextEventArgs e)
        {
            string text = "";
            if (e.Value == null)
                return text;

            int hours = (int)e.Value / 60;
            if (hours % 168 == 0)
                text = (hours / 24 / 7) + " " + BLL.Resources.Strings.WEEKS;
            else if (hours % 24 == 0)
                text = (hours / 24) + " " + BLL.Resources.Strings.DAYS;
            else
                text = hours + " " + BLL.Resources.Strings.HOURS;

            return text;
        }

        /// <summary>
        /// Alternates the preview background by row handle: white for even handles and WhiteSmoke
        /// for odd ones. Only the background is drawn and Handled is not set, so the grid still
        /// draws the preview text.
        /// </summary>
        void gridViewTasks_CustomDrawRowPreview(object sender, RowObjectCustomDrawEventArgs e)
        {
            if (e.RowHandle % 2 == 0)
                e.Appearance.BackColor = Color.White;
            else
                e.Appearance.BackColor = Color.WhiteSmoke;

            e.Appearance.DrawBackground(e.Cache, e.Bounds);
        }

        /// <summary>
        /// The designer turns off the focused-row and focused-cell appearances. This lays the
        /// selected-row appearance over the focused row's cells when that row is also selected, so
        /// it does not look unselected.
        /// </summary>
        void gridViewTasks_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (gridViewTasks.FocusedRowHandle == e.RowHandle && gridViewTasks.IsRowSelected(e.RowHandle))
                e.Appearance.Combine(gridViewTasks.PaintAppearance.SelectedRow);
        }

        /// <summary>
        /// SaveViewInfo before and LoadViewInfo after the sort bracket the reordering of rows. Both
        /// handlers do nothing while the helper does not yet exist.
        /// </summary>
        void gridViewTasks_StartSorting(object sender, EventArgs e)
        {
            if (gridViewTasksGroupsHelper != null)
                gridViewTasksGroupsHelper.SaveViewInfo();
        }

        void gridViewTasks_EndSorting(object sender, EventArgs e)
        {
            if (gridViewTasksGroupsHelper != null)
                gridViewTasksGroupsHelper.LoadViewInfo();
        }

        /// <summary>
        /// A left click on the Categories cell opens the categorize menu at the cursor. It does not
        /// open if the focused row changed within the last 200 ms, so the click that merely focuses
        /// a row is ignored.
        /// </summary>
        void gridViewTasks_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Column == gridColumnTCategories && e.Button == MouseButtons.Left)
            {
                // don't open the popup on the click that just focused the row
                if ((DateTime.Now - focusedRowChangeTime).TotalMilliseconds > 200)
                    popupMenuCategories.ShowPopup(Cursor.Position);
            }
        }

        /// <summary>
        /// Records when focus moved, for the 200 ms check in gridViewTasks_RowCellClick.
        /// </summary>
        void gridViewTasks_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            focusedRowChangeTime = DateTime.Now;
            UpdateButtonStates();
        }

        void gridViewTasks_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateButtonStates();
        }

        /// <summary>
        /// Right-click opens the task context menu only when a task has focus. The mouse position
        /// is converted from grid to screen coordinates.
        /// </summary>
        void gridViewTasks_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && FocusedTask != null)
                popupMenuTask.ShowPopup(gridControlTasks.PointToScreen(e.Location));
        }

        /// <summary>
        /// Marks every key event with Ctrl held as handled, so the grid skips its own handling of
        /// Ctrl combinations. KeyUp below does the same.
        /// </summary>
        void gridViewTasks_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = e.Control;
        }

        void gridViewTasks_KeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = e.Control;
        }

        /// <summary>
        /// Runs when a stored layout from another version is restored. It puts the Deadline column
        /// back to DateTime with the "g" format (short date and short time) if the stored layout
        /// changed that.
        /// </summary>
        void gridViewTasks_LayoutUpgrade(object sender, DevExpress.Utils.LayoutUpgadeEventArgs e)
        {
            try
            {
                if (gridColumnTDeadline.DisplayFormat.FormatType != DevExpress.Utils.FormatType.DateTime)
                {
                    gridColumnTDeadline.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    gridColumnTDeadline.DisplayFormat.FormatString = "g";
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// A change in the Finished column is written to the focused task and saved at once, not
        /// when the row is left. It assumes the changing row is the focused one; failures are
        /// traced.
        /// </summary>
        void gridViewTasks_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.Name == "gridColumnTFinished")
            {
                try
                {
                    FocusedTask.SetMemberValue("Finished", e.Value);
                    FocusedTask.Save();
                }
                catch (Exception ex)
                {
                    Tracer.WriteLine(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Saves progress when the mouse is released on the in-place track bar, so a drag saves
        /// only once. The sender is the editor control, and its Value lies in the designer's range
        /// of 0 to 100.
        /// </summary>
        void repositoryItemTrackBarTProgress_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                FocusedTask.SetMemberValue("Progress", ((TrackBarControl)sender).Value);
                FocusedTask.Save();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// The popup editors ask for a session when they need one; both receive the module's shared
        /// session.
        /// </summary>
        void repositoryItemCategoryPopupEdit1_SessionRequired(object sender, SessionEventArgs e)
        {
            e.Session = session;
        }

        void repositoryItemFolderPopupEdit1_SessionRequired(object sender, SessionEventArgs e)
        {
            e.Session = session;
        }

        #endregion Event Handlers

        #region IRibbonPage

        /// <summary>
        /// A fixed identifier that does not depend on culture. DisplayName is translated and needs
        /// InitializeStrings to have run.
        /// </summary>
        public string ModuleName
        {
            get { return "ModuleTasks"; }
        }

        public string DisplayName
        {
            get { return moduleStrings["MOD_DISPLAY_NAME"]; }
        }

        /// <summary>
        /// Order matters: ribbonPage must be set before InitializeFuntions creates items on its
        /// manager, and strings must exist before their captions are read. The settings path is
        /// stored last, so LoadData, whose first run reads it in LoadLayout, must be called after
        /// this method.
        /// </summary>
        public void InitializeModule(string culture, RibbonPage ribbonPage, string pathToUserSettingsDir)
        {
            this.ribbonPage = ribbonPage;
            InitializeStrings(culture);
            InitializeFuntions();
            InitializeCustomFields();
            TranslateDesignerGUI(culture);
            this.pathToUserSettingsDir = pathToUserSettingsDir;
        }

        /// <summary>
        /// Creates the groups helper, from the saved file when it exists (then restoring its view
        /// info), otherwise fresh with the GroupColumnField for the configured grouping and all
        /// groups expanded. It then restores the grid layout XML if present. Called by the first
        /// LoadData after the data is bound.
        /// </summary>
        public void LoadLayout(string pathToUserSettingsDir)
        {
            string groupsFile = Path.Combine(pathToUserSettingsDir, "gridViewTasksGroups");
            if (File.Exists(groupsFile))
            {
                gridViewTasksGroupsHelper = UIControls.RefreshHelper.FromFile(groupsFile, gridViewTasks, "OID");
                gridViewTasksGroupsHelper.LoadViewInfo();
            }
            else
            {
                gridViewTasksGroupsHelper = new UIControls.RefreshHelper(gridViewTasks, "OID");
                switch (userLocalConfig.TaskGrouping)
                {
                    case BLL.Config.UserLocalConfig.TaskGroupings.Instancy:
                        gridViewTasksGroupsHelper.GroupColumnField = "InstancyName";
                        break;
                    case BLL.Config.UserLocalConfig.TaskGroupings.Folder:
                        gridViewTasksGroupsHelper.GroupColumnField = "FolderIdStrings";
                        break;
                    case BLL.Config.UserLocalConfig.TaskGroupings.Category:
                        gridViewTasksGroupsHelper.GroupColumnField = "CategoryIDsCSV";
                        break;
                    default:
                        gridViewTasksGroupsHelper.GroupColumnField = "";
                        break;
                }
                gridViewTasks.ExpandAllGroups();
            }

            string layoutFile = Path.Combine(pathToUserSettingsDir, "gridViewTasks.xml");
            if (File.Exists(layoutFile))
            {
                gridViewTasks.RestoreLayoutFromXml(layoutFile);

                // the categories column must stay read-only, whatever the stored layout says
                if (gridColumnTCategories.OptionsColumn.AllowEdit)
                    gridColumnTCategories.OptionsColumn.AllowEdit = false;
                if (!gridColumnTCategories.OptionsColumn.ReadOnly)
                    gridColumnTCategories.OptionsColumn.ReadOnly = true;
            }
        }

        /// <summary>
        /// Writes the grid layout and the helper state into the settings directory. The helper is
        /// used without a null test, so LoadData must have run at least once.
        /// </summary>
        public void SaveLayout(string pathToUserSettingsDir)
        {
            gridViewTasks.SaveLayoutToXml(Path.Combine(pathToUserSettingsDir, "gridViewTasks.xml"));
            gridViewTasksGroupsHelper.SaveViewInfo();
            gridViewTasksGroupsHelper.Save(Path.Combine(pathToUserSettingsDir, "gridViewTasksGroups"));
        }

        /// <summary>
        /// The first call binds the tasks of the open task folders under the finished and cancelled
        /// filters, gives the same collection to gfa1 and restores the layout. Later calls bracket
        /// the rebind with the helper's SaveViewInfo and LoadViewInfo, apply the live search and
        /// rebuild the custom-field columns. Exceptions are traced.
        /// </summary>
        public void LoadData()
        {
            try
            {
                if (initialLoadingFinished)
                {
                    gridViewTasksGroupsHelper.SaveViewInfo();

                    XPCollection<BLL.FolderTaskItem> tasks = BLL.App.Instance.GetTasks(session, userLocalConfig.GetOpenFolderIds(typeof(BLL.TaskFolder).Name), userLocalConfig.TaskFilterShowFinished, userLocalConfig.TaskFilterShowCancelled);

                    // The text is null after a clear, so it is normalised to an empty string
                    // before the checks.
                    string searchText = textEditLiveSearch.Text ?? "";
                    if (searchText != "")
                    {
                        // Wraps the text in % wildcards unless they are already present: "abc"
                        // becomes "%abc%" and "%abc" becomes "%abc%". The result matches Subject
                        // or Description through LIKE.
                        if (!searchText.StartsWith("%"))
                            searchText = "%" + searchText;
                        if (!searchText.EndsWith("%"))
                            searchText += "%";

                        BinaryOperator subjectFilter = new BinaryOperator("Subject", searchText, BinaryOperatorType.Like);
                        BinaryOperator descriptionFilter = new BinaryOperator("Description", searchText, BinaryOperatorType.Like);
                        tasks.Filter = new GroupOperator(GroupOperatorType.Or, new CriteriaOperator[] { subjectFilter, descriptionFilter });
                    }
                    else
                        tasks.Filter = null;

                    // The same collection goes to the grid and gfa1, so both views show the same
                    // filtered tasks.
                    gridControlTasks.DataSource = tasks;
                    gfa1.LoadData(tasks);
                    gridViewTasksGroupsHelper.LoadViewInfo();
                    InitializeCustomFields();
                }
                else
                {
                    // The first load does not read the live-search text, so any search applies
                    // only from the next reload.
                    XPCollection<BLL.FolderTaskItem> tasks = BLL.App.Instance.GetTasks(session, userLocalConfig.GetOpenFolderIds(typeof(BLL.TaskFolder).Name), userLocalConfig.TaskFilterShowFinished, userLocalConfig.TaskFilterShowCancelled);
                    gridControlTasks.DataSource = tasks;
                    gfa1.LoadData(tasks);
                    // The layout is restored only after data is bound. The flag is set afterwards,
                    // so every later call takes the reload branch.
                    LoadLayout(pathToUserSettingsDir);
                    initialLoadingFinished = true;
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// The layout is saved only when the program exits, not when the module is merely unloaded.
        /// </summary>
        public void UnloadModule(bool programExit)
        {
            if (programExit)
                SaveLayout(pathToUserSettingsDir);
        }

        public void ApplyLookAndFeelChanges()
        {
            gfa1.UpdatePaintElementsFromSkin();
        }

        #endregion IRibbonPage

        #region Events

        /// <summary>
        /// Raised for the host to show dialogs and to perform search, page setup and clipboard
        /// work. The module passes itself as sender and, for the task dialogs, the task or null for
        /// a new one.
        /// </summary>
        public event EventHandler<TaskEventArgs> CreateTaskDialog;
        public event EventHandler<TaskEventArgs> EditTaskDialog;
        public event EventHandler OpenSearchDialog;
        public event EventHandler OpenPageSetupDialog;
        public event EventHandler Cut;
        public event EventHandler Copy;
        public event EventHandler Paste;

        #endregion Events
    }
}
