/*
 * Shows notes as floating NoteForm controls inside this user control, one per note in the user's
 * open note folders. It also builds its own ribbon groups and popup menus for creating,
 * categorizing, filing, deleting, printing and clipboard actions. The host must call
 * InitializeModule before LoadData: the ribbon buttons need the ribbon page and the localized
 * strings, and LoadData needs popupMenuCats. LoadData matches the noteForms dictionary against the
 * notes query, and runs again whenever a folder is opened or closed in the user's local config.
 * FocusedNote is the shared selection: it decides which buttons are enabled, and folder filing,
 * categorizing, deleting and printing all act on it. Note positions and sizes are kept in a
 * NotesContainerLayout, which is read from and written to a "notesContainer" file in the user
 * settings directory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraPrintingLinks;

using DevExpress.Xpo;

using UIControls;

namespace StandardModules
{
	/// <summary>
	/// Implements the host's IRibbonPage contract: ModuleName, DisplayName, InitializeModule,
	/// LoadLayout, SaveLayout, LoadData and UnloadModule. All note display and editing happens
	/// through child NoteForm controls added to this control.
	/// </summary>
	public class ModuleNotes : DevExpress.XtraEditors.XtraUserControl, ModuleBase.IRibbonPage
    {
        /// <summary>
        /// Filled by InitializeStrings and null until InitializeModule runs, so reading DisplayName
        /// before that throws a NullReferenceException.
        /// </summary>
        System.Collections.Generic.Dictionary<string, string> moduleStrings = null;

        /// <summary>
        /// Every BarButtonItem and PopupMenu in this class is created against this page's
        /// Ribbon.Manager, so it must be set before InitializeFuntions runs.
        /// </summary>
        DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage = null;        //uebergeben beim initialisieren des moduls -> wird einmalig im InitializeGui des Formulars uebergeben.

        /// <summary>
        /// One XPO session fetched in the constructor. Every lookup, save, delete and nested unit
        /// of work in this class goes through it, so all note objects handled here belong to it.
        /// </summary>
        DevExpress.Xpo.Session session;

        /// <summary>
        /// Starts empty and is replaced by LoadLayout when a saved file exists. AddNoteForm reads
        /// entries from it by note OID, and nf_LocationChanged writes entries into it.
        /// </summary>
        NotesContainerLayout layout = new NotesContainerLayout();

        /// <summary>
        /// Stored by InitializeModule so that UnloadModule can save the layout to the same
        /// directory it was loaded from.
        /// </summary>
        string pathToUserSettingsDir;

        /// <summary>
        /// Supplies the ids of the open note folders to LoadData, and raises the FolderOpened and
        /// FolderClosed events that trigger a reload.
        /// </summary>
        BLL.Config.UserLocalConfig userLocalConfig;

        /// <summary>
        /// Used only by bbi_new_ItemClick to find a note folder owned by this user.
        /// </summary>
        BLL.User actingUser;

        /// <summary>
        /// All of these buttons are created in InitializeFuntions and are null before that. Setting
        /// FocusedNote to a non-null value before InitializeModule therefore throws.
        /// </summary>
        DevExpress.XtraBars.BarButtonItem bbi_new = null;               //Button für neue Notiz
        DevExpress.XtraBars.BarButtonItem bbi_categorize = null;        //Button für Kategorisierung
        DevExpress.XtraBars.BarButtonItem bbi_delete = null;            //Button zum Löschen der aktuellen Notiz    
        DevExpress.XtraBars.BarButtonItem bbi_search = null;            //Button Suchen
        DevExpress.XtraBars.BarButtonItem bbi_pageset = null;           //Button Seite einrichten
        DevExpress.XtraBars.BarButtonItem bbi_print = null;             //Button Drucken
        DevExpress.XtraBars.BarButtonItem bbi_cut = null;               //Button Ausschneiden
        DevExpress.XtraBars.BarButtonItem bbi_copy = null;              //Button Kopieren
        DevExpress.XtraBars.BarButtonItem bbi_paste = null;             //Button Einfügen
        DevExpress.XtraBars.BarButtonItem bbi_folders = null;           //Button Ordner

        /// <summary>
        /// Context menu shown by a note form's menu button. It links the same button instances as
        /// the ribbon, so enabling or disabling a button changes both places.
        /// </summary>
        DevExpress.XtraBars.PopupMenu popupMenuNote = null;             //Kontextmenu
        /// <summary>
        /// Filled by LoadCategories with one entry per category. It serves as the drop-down of the
        /// categorize button.
        /// </summary>
        DevExpress.XtraBars.PopupMenu popupMenuCats = null;             //Kontextmenu zum Auswählen der Kategorien
        /// <summary>
        /// Emptied and rebuilt on every BeforePopup, so its check marks always reflect the current
        /// focused note.
        /// </summary>
        DevExpress.XtraBars.PopupMenu popupMenuFolders = null;

        /// <summary>
        /// Maps a note's OID to the form that shows it. Dictionary.Add throws on a duplicate key,
        /// so each note has at most one form, and LoadData checks ContainsKey before calling
        /// AddNoteForm.
        /// </summary>
        System.Collections.Generic.Dictionary<Guid, NoteForm> noteForms = new Dictionary<Guid,NoteForm>();

        /// <summary>
        /// Backing field for FocusedNote. Assign through the property, so that button states and
        /// form activity stay in step.
        /// </summary>
        BLL.FolderNoteItem focusedNote = null;

        /// <summary>
        /// InitializeComponent does not assign this, so the null check in Dispose leaves it alone.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These five events let the host do the search, page setup and clipboard work. The module
        /// raises them with itself as sender and empty EventArgs; with no subscriber the button
        /// click does nothing.
        /// </summary>
        public event EventHandler OpenSearchDialog;
        public event EventHandler OpenPageSetupDialog;
        public event EventHandler Cut;
        public event EventHandler Copy;
        public event EventHandler Paste;

        /// <summary>
        /// The session, config and acting user are fetched first because the config object must
        /// exist before its events can be subscribed.
        /// </summary>
        public ModuleNotes()
        {
            session = BLL.App.Instance.GetAppSession();
            userLocalConfig = BLL.App.Instance.GetUserLocalConfig(session);
            actingUser = BLL.App.Instance.GetActingUser(session);

            InitializeComponent();

            // From here on, every folder open or close in the local config triggers a full
            // LoadData.
            userLocalConfig.FolderOpened += new EventHandler<BLL.Config.FolderEventArgs>(userLocalConfig_FolderOpened);
            userLocalConfig.FolderClosed += new EventHandler<BLL.Config.FolderEventArgs>(userLocalConfig_FolderClosed);
        }

        /// <summary>
        /// Builds a new dictionary on every call. Any culture beginning with "de", such as "de-DE"
        /// or "de-CH", gets German captions; every other culture, such as "en-US", gets English.
        /// Both branches add the same keys, so the lookups in InitializeFuntions succeed for any
        /// culture. Keys with TTT become a tooltip title and keys with TT the tooltip body. A null
        /// culture throws from StartsWith.
        /// </summary>
        private void InitializeStrings(string culture)
        {
            moduleStrings = new Dictionary<string, string>();

            if (culture.StartsWith("de"))
            {
                moduleStrings.Add("MOD_DISPLAY_NAME", "Notizen");
                moduleStrings.Add("MOD_GROUP_NOTES", "Notiz");
                moduleStrings.Add("MOD_FUNC_NEWNOTE", "Neue Notiz");
                moduleStrings.Add("MOD_FUNC_TTT_NEWNOTE", "Eine neue Notiz anlegen");
                moduleStrings.Add("MOD_FUNC_TT_NEWNOTE", "Öffnet einen neuen Notizendialog");
                moduleStrings.Add("MOD_FUNC_CATNOTE", "Kategorisieren");
                moduleStrings.Add("MOD_FUNC_TTT_CATNOTE", "Notiz kategorisieren");
                moduleStrings.Add("MOD_FUNC_TT_CATNOTE", "Weist der Notiz eine Kategorie zu");
                moduleStrings.Add("MOD_FUNC_DELNOTE", "Löschen");
                moduleStrings.Add("MOD_FUNC_TTT_DELNOTE", "Notiz löschen");
                moduleStrings.Add("MOD_FUNC_TT_DELNOTE", "Löscht die ausgewählte Notiz");
                moduleStrings.Add("MOD_FUNC_FOLDERS", "Ordner");
                moduleStrings.Add("MOD_FUNC_TTT_FOLDERS", "Notiz in Ordner ablegen");
                moduleStrings.Add("MOD_FUNC_TT_FOLDERS", "Bestimmt in welchem Ordner die Notiz abgelegt werden soll.");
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
            }
            else
            {
                moduleStrings.Add("MOD_DISPLAY_NAME", "Notes");
                moduleStrings.Add("MOD_GROUP_NOTES", "Note");
                moduleStrings.Add("MOD_FUNC_NEWNOTE", "New Note");
                moduleStrings.Add("MOD_FUNC_TTT_NEWNOTE", "Create a new note");
                moduleStrings.Add("MOD_FUNC_TT_NEWNOTE", "Open the note dialog");
                moduleStrings.Add("MOD_FUNC_CATNOTE", "Categorize");
                moduleStrings.Add("MOD_FUNC_TTT_CATNOTE", "Categorize note");
                moduleStrings.Add("MOD_FUNC_TT_CATNOTE", "Assigns a categorie to the note");
                moduleStrings.Add("MOD_FUNC_DELNOTE", "Delete");
                moduleStrings.Add("MOD_FUNC_TTT_DELNOTE", "Delete note");
                moduleStrings.Add("MOD_FUNC_TT_DELNOTE", "Delete the selected note");
                moduleStrings.Add("MOD_FUNC_FOLDERS", "Folder(s)");
                moduleStrings.Add("MOD_FUNC_TTT_FOLDERS", "Move note to folders");
                moduleStrings.Add("MOD_FUNC_TT_FOLDERS", "Determine where the note should be stored.");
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
            }
        }

        private void TranslateDesignerGUI(string culture)
        {
            try
            {
                culture.StartsWith("de");
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
        }

        #region Private Events
        /// <summary>
        /// Needs ribbonPage and moduleStrings to be set. Builds four ribbon groups (note, search,
        /// print, clipboard) and the context menu. Copy, cut, categorize, folders and delete start
        /// disabled and are switched only by the FocusedNote setter. New, search, page setup, print
        /// and paste stay enabled regardless of focus.
        /// </summary>
        private void InitializeFuntions()
        {
            popupMenuNote = new DevExpress.XtraBars.PopupMenu(ribbonPage.Ribbon.Manager);
            popupMenuCats = new DevExpress.XtraBars.PopupMenu(ribbonPage.Ribbon.Manager);
            popupMenuFolders = new DevExpress.XtraBars.PopupMenu(ribbonPage.Ribbon.Manager);
            // Rebuilding on BeforePopup, rather than once here, means the folder list and its
            // check states are computed fresh each time the menu opens.
            popupMenuFolders.BeforePopup += new System.ComponentModel.CancelEventHandler(popupMenuFolders_BeforePopup);

            //Gruppe Notizen
            DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupNotes = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroupNotes.Text = moduleStrings["MOD_GROUP_NOTES"];
            ribbonPage.Groups.Add(ribbonPageGroupNotes);

            //Notiz hinzufügen
            bbi_new = new DevExpress.XtraBars.BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_NEWNOTE"]);
            bbi_new.Glyph = BLL.Resources.Images.notepadadd_16;
            bbi_new.LargeGlyph = BLL.Resources.Images.notepadadd_32;
            bbi_new.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_new.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_NEWNOTE"]);
            bbi_new.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_NEWNOTE"]);            
            bbi_new.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbi_new_ItemClick);
            ribbonPageGroupNotes.ItemLinks.Add(bbi_new);

            //Kategorisieren
            bbi_categorize = new DevExpress.XtraBars.BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_CATNOTE"]);
            // A drop-down button whose arrow opens popupMenuCats. Its main part opens the same
            // menu at the cursor through bbi_categorize_ItemClick.
            bbi_categorize.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            bbi_categorize.DropDownControl = popupMenuCats;
            bbi_categorize.Enabled = false;
            bbi_categorize.Glyph = BLL.Resources.Images.notepadprev_16;
            bbi_categorize.LargeGlyph = BLL.Resources.Images.notepadprev_32;
            bbi_categorize.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_categorize.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_CATNOTE"]);
            bbi_categorize.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_CATNOTE"]);
            bbi_categorize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbi_categorize_ItemClick);
            // The second argument starts a new visual group, so a separator is drawn before this
            // link.
            ribbonPageGroupNotes.ItemLinks.Add(bbi_categorize, true);

            //Ordner zuordnen
            bbi_folders = new DevExpress.XtraBars.BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_FOLDERS"]);
            bbi_folders.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            // No ItemClick handler is attached; all filing happens through the items of
            // popupMenuFolders.
            bbi_folders.DropDownControl = popupMenuFolders;
            bbi_folders.Enabled = false;
            bbi_folders.Glyph = BLL.Resources.Images.foldersave_16;
            bbi_folders.LargeGlyph = BLL.Resources.Images.foldersave_32;
            bbi_folders.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_folders.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_FOLDERS"]);
            bbi_folders.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_FOLDERS"]);
            ribbonPageGroupNotes.ItemLinks.Add(bbi_folders);

            //Notiz löschen
            bbi_delete = new DevExpress.XtraBars.BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_DELNOTE"]);
            bbi_delete.Enabled = false;
            bbi_delete.Glyph = BLL.Resources.Images.notepaddel_16;
            bbi_delete.LargeGlyph = BLL.Resources.Images.notepaddel_32;
            bbi_delete.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_delete.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_DELNOTE"]);
            bbi_delete.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_DELNOTE"]);
            bbi_delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbi_delete_ItemClick);
            ribbonPageGroupNotes.ItemLinks.Add(bbi_delete, true);
            #region Gruppe Suchen

            //Gruppe Suchen...
            DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSearch = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroupSearch.Text = moduleStrings["MOD_GROUP_SEARCH"];
            ribbonPage.Groups.Add(ribbonPageGroupSearch);

            bbi_search = new DevExpress.XtraBars.BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_SEARCH"]);
            bbi_search.LargeGlyph = BLL.Resources.Images.zoom_32;
            bbi_search.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_search.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_SEARCH"]);
            bbi_search.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_SEARCH"]);
            bbi_search.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbi_search_ItemClick);
            ribbonPageGroupSearch.ItemLinks.Add(bbi_search);

            #endregion

            #region Gruppe Drucken

            //Gruppe Drucken...
            DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupPrint = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroupPrint.Text = moduleStrings["MOD_GROUP_PRINT"];
            ribbonPage.Groups.Add(ribbonPageGroupPrint);

            bbi_pageset = new DevExpress.XtraBars.BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_PAGESET"]);
            bbi_pageset.LargeGlyph = BLL.Resources.Images.printok_32;
            bbi_pageset.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_pageset.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_PAGESET"]);
            bbi_pageset.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_PAGESET"]);
            bbi_pageset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbi_pageset_ItemClick);
            ribbonPageGroupPrint.ItemLinks.Add(bbi_pageset);

            bbi_print = new DevExpress.XtraBars.BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_PRINT"]);
            bbi_print.LargeGlyph = BLL.Resources.Images.PRINTER_32;
            bbi_print.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_print.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_PRINT"]);
            bbi_print.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_PRINT"]);
            bbi_print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbi_print_ItemClick);
            ribbonPageGroupPrint.ItemLinks.Add(bbi_print);

            #endregion

            #region Gruppe Ablage...
            //Gruppe Ablage...
            DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupClipboard = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroupClipboard.Text = moduleStrings["MOD_GROUP_CLIPBOARD"];
            ribbonPage.Groups.Add(ribbonPageGroupClipboard);

            bbi_cut = new DevExpress.XtraBars.BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_CUT"]);
            bbi_cut.LargeGlyph = BLL.Resources.Images.scissors_32;
            bbi_cut.Enabled = false;
            bbi_cut.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_cut.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_CUT"]);
            bbi_cut.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_CUT"]);            
            bbi_cut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbi_cut_ItemClick);
            ribbonPageGroupClipboard.ItemLinks.Add(bbi_cut);

            bbi_copy = new DevExpress.XtraBars.BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_COPY"]);
            bbi_copy.LargeGlyph = BLL.Resources.Images.NOTEPAD_32;
            bbi_copy.Enabled = false;
            bbi_copy.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_copy.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_COPY"]);
            bbi_copy.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_COPY"]);            
            bbi_copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbi_copy_ItemClick);
            ribbonPageGroupClipboard.ItemLinks.Add(bbi_copy);

            // Unlike cut and copy, paste does not depend on a focused note and is never disabled.
            bbi_paste = new DevExpress.XtraBars.BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_PASTE"]);
            bbi_paste.LargeGlyph = BLL.Resources.Images.PASTE_32;
            bbi_paste.SuperTip = new DevExpress.Utils.SuperToolTip();
            bbi_paste.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_PASTE"]);
            bbi_paste.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_PASTE"]);
            bbi_paste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbi_paste_ItemClick);
            ribbonPageGroupClipboard.ItemLinks.Add(bbi_paste);
            
            #endregion

            //Kontextmenu befüllen....
            popupMenuNote.ItemLinks.Add(bbi_new);
            popupMenuNote.ItemLinks.Add(bbi_categorize);
            popupMenuNote.ItemLinks.Add(bbi_folders);
            popupMenuNote.ItemLinks.Add(bbi_delete, true);
        }

        /// <summary>
        /// 		wird aufgerufen wenn das Menü "Ordner" ausgeklappt wird.
        /// </summary>
        /// <param name="sender">
        /// 		Sender ist das Parent-Element in dem die Ordner als Untermenü angezeigt werden sollen.
        /// 	</param>
        /// <param name="e">
        /// 		eventargs
        /// 		ermöglicht es das Event abzubrechen oder weiter zu verarbeiten
        /// 	</param>
        void popupMenuFolders_BeforePopup(object sender, CancelEventArgs e)
        {
            try
            {
                // The local variable shadows the field; sender is the menu that is about to open.
                DevExpress.XtraBars.PopupMenu popupMenuFolders = (DevExpress.XtraBars.PopupMenu)sender;

                //bisherige Ordner im Untermenü entfernen....
                for (int i = popupMenuFolders.ItemLinks.Count - 1; i >= 0; i--)
                {
                    // Links are removed from the last index down, so the indexes still to be
                    // visited stay valid.
                    popupMenuFolders.ItemLinks.RemoveAt(i);
                }
                

                // Only folders in which the user holds both create and write rights are offered.
                DevExpress.Xpo.XPCollection<BLL.Folder> nfc = BLL.App.Instance.GetNoteFoldersWithCreateAndWriteRight(session);                

                foreach (BLL.Folder folder in nfc)
                {
                    // A folder is checked only if every selected note is already in it; one
                    // missing note unchecks it. Example: the focused note is in A and B, and the
                    // list is A, B, C, so A and B are checked and C is not. With no focused note,
                    // the inner loop never runs and every folder shows checked.
                    bool folderDown = true;

                    foreach (BLL.FolderNoteItem note in SelectedNotes)
                    {
                        if (note.Folders.Lookup(folder.OID) == null)
                        {
                            folderDown = false;
                            break;
                        }
                    }

                    // A new item is created for each folder on every open. The Tag carries the
                    // folder so that bbi_folder_ItemClick can get it back.
                    DevExpress.XtraBars.BarButtonItem bbi = new DevExpress.XtraBars.BarButtonItem(ribbonPage.Ribbon.Manager, folder.ResourceDisplayName);

                    bbi.Glyph = folder.GetThumbnailImage(16);
                    // As a check button, its Down state toggles on click. The click handler reads
                    // Down as the requested membership: down adds the note, up removes it.
                    bbi.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
                    bbi.Down = folderDown;
                    bbi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbi_folder_ItemClick);

                    bbi.Tag = folder;
                    popupMenuFolders.ItemLinks.Add(bbi);
                }
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// Applies the toggled folder membership to every selected note inside a nested unit of
        /// work. A using block that ends without a commit discards the unit's changes.
        /// </summary>
        void bbi_folder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (DevExpress.Xpo.NestedUnitOfWork unitOfWork = session.BeginNestedUnitOfWork())
            {
                // The sender here is the BarManager, not the item, so the clicked item is taken
                // from its PressedLink.
                DevExpress.XtraBars.BarButtonItem sbbi = (DevExpress.XtraBars.BarButtonItem)((DevExpress.XtraBars.BarManager)sender).PressedLink.Item;

                BLL.Folder folder = sbbi.Tag as BLL.Folder;
                if (folder != null)
                {
                    // GetNestedObject maps the session's objects into the unit of work, so the
                    // changes below are tracked there and not directly in the session.
                    folder = unitOfWork.GetNestedObject<BLL.Folder>(folder);
                    foreach (BLL.FolderNoteItem fni in SelectedNotes)
                    {
                        BLL.FolderNoteItem tmpFni = unitOfWork.GetNestedObject<BLL.FolderNoteItem>(fni);
                        if (!sbbi.Down)
                        {
                            // Note folder collections hold NoteFolder items, so the Folder taken
                            // from the tag is cast before it is removed or added.
                            tmpFni.Folders.Remove((BLL.NoteFolder)folder);
                        }
                        else
                        {

                            tmpFni.Folders.Add((BLL.NoteFolder)folder);
                        }
                    }
                }

                // Commits into the parent session only when the unit of work reports an open
                // transaction.
                if (unitOfWork.InTransaction)
                {
                    unitOfWork.CommitChanges();
                }
            }
        }     

        /// <summary>
        /// Setting a different value first deactivates the old note's form, if it still has one,
        /// then updates the buttons. Assigning the current value does nothing. With a note set,
        /// copy is on, categorize and folders follow CanWriteContent, and cut and delete follow
        /// CanRemoveContent. Example: a note with write but no remove right enables copy,
        /// categorize and folders, and disables cut and delete.
        /// </summary>
        public BLL.FolderNoteItem FocusedNote
        {
            get
            {
                return focusedNote;
            }
            set
            {
                if (value != focusedNote)
                {
                    // The old note's form may already be gone, for example after LoadData removed
                    // it, so its key is checked before it is used.
                    if (focusedNote != null && noteForms.ContainsKey(focusedNote.OID))
                    {
                        NoteForm nfm = noteForms[focusedNote.OID];
                        nfm.IsActive = false;
                    }
                    focusedNote = value;

                    
                    if (focusedNote != null)
                    {
                        bbi_copy.Enabled = true;

                        bool writeContent = focusedNote.CanWriteContent;
                        bool removeContent = focusedNote.CanRemoveContent;

                        bbi_categorize.Enabled = writeContent;
                        bbi_folders.Enabled = writeContent;
                        bbi_cut.Enabled = removeContent;
                        bbi_delete.Enabled = removeContent;

                        // The new note's form is read without a check: a focused note must have an
                        // entry in noteForms, or this throws KeyNotFoundException.
                        NoteForm noteForm = noteForms[focusedNote.OID];
                        noteForm.DeleteEnabled = focusedNote.CanRemoveContent;
                        noteForm.EditEnabled = focusedNote.CanWriteContent;
                    }
                    else
                    {
                        bbi_copy.Enabled = false;

                        bbi_categorize.Enabled = false;
                        bbi_folders.Enabled = false;
                        bbi_cut.Enabled = false;
                        bbi_delete.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new list on every read, holding zero notes or just the focused one. The folder
        /// menu and the folder click handler iterate over it.
        /// </summary>
        public List<BLL.FolderNoteItem> SelectedNotes
        {
            get
            {
                List<BLL.FolderNoteItem> selectedNotes = new List<BLL.FolderNoteItem>();
                
                if (FocusedNote!=null)
                {
                    selectedNotes.Add(FocusedNote);
                }
                
                return selectedNotes;
            }
        }

        /// <summary>
        /// Creates the form for a note and registers it under the note's OID (Add throws if one
        /// exists). It wires the form's five events, fills in the text and rights, places the form
        /// from the saved layout or a default, and adds it as a child control. Returns the form so
        /// the caller can set its color or activate it.
        /// </summary>
        private NoteForm AddNoteForm(BLL.FolderNoteItem note)
        {
            
            NoteForm nf = new NoteForm(note.OID, this);
            noteForms.Add(note.OID, nf);
            
            nf.FormClosed += new EventHandler(nf_FormClosed);
            nf.ContentChanged += new EventHandler(nf_ContentChanged);
            nf.LocationChanged += new EventHandler(nf_LocationChanged);
            nf.MenuButtonClicked += new EventHandler(nf_MenuButtonClicked);
            nf.Activated += new EventHandler(nf_Activated);

            //Inhalt setzen
            nf.ContentText = note.Description;
            nf.DeleteEnabled = note.CanRemoveContent;
            nf.EditEnabled = note.CanWriteContent;



            // A saved entry is pulled back into view. Example: on an 800-pixel-wide control, a
            // saved X of 950 becomes 799, and a negative X becomes 0. The upper clamps are skipped
            // while Width or Height is still 0. A saved size smaller than the form's MinimumSize
            // is raised to it.
            NoteViewInfo nvi = layout.GetNoteViewInfo(note.OID);
            if (nvi != null)
            {
                if (nvi.Location.X < 0)
                    nvi.Location=new Point(0,nvi.Location.Y);
                else if (nvi.Location.X > this.Width && this.Width>0)
                    nvi.Location = new Point(this.Width - 1, nvi.Location.Y);

                if (nvi.Location.Y < 0)
                    nvi.Location = new Point(nvi.Location.X, 0);
                else if (nvi.Location.Y > this.Height && this.Height > 0)
                    nvi.Location = new Point(nvi.Location.X,  this.Height- 1);


                if (nvi.Size.Width < nf.MinimumSize.Width)
                    nvi.Size = new Size(nf.MinimumSize.Width, nvi.Size.Height);
                if (nvi.Size.Height < nf.MinimumSize.Height)
                    nvi.Size = new Size(nvi.Size.Width, nf.MinimumSize.Height);
            }
            else
            {
                // With no saved entry, the form opens at (10, 10) with a size of 230 by 280.
                nvi = new NoteViewInfo();
                nvi.Location = new Point(10, 10);
                nvi.NoteId = note.OID;
                nvi.Size = new Size(230, 280);
            }

            nf.Location = nvi.Location;
            nf.Size = nvi.Size;

            //Formular anzeigen
            this.Controls.Add(nf);
            return nf;
        }

        /// <summary>
        /// The reverse of AddNoteForm. It unhooks the five events, removes and disposes the form,
        /// drops the dictionary entry and returns the OID it was given. An OID that is not in
        /// noteForms throws KeyNotFoundException.
        /// </summary>
        private Guid RemoveNoteForm(Guid oid)
        {
            NoteForm nf = noteForms[oid];

            // Unsubscribing with a new delegate works because delegates compare equal when their
            // target and method match.
            nf.FormClosed -= new EventHandler(nf_FormClosed);
            nf.ContentChanged -= new EventHandler(nf_ContentChanged);
            nf.LocationChanged -= new EventHandler(nf_LocationChanged);
            nf.MenuButtonClicked -= new EventHandler(nf_MenuButtonClicked);
            nf.Activated -= new EventHandler(nf_Activated);

            this.Controls.Remove(nf);
            nf.Dispose();

            noteForms.Remove(oid);
            return oid;
        }


        /// <summary>
        /// Focus is cleared first, while the form is still in noteForms, so the setter can
        /// deactivate it and disable the buttons. Only then is the persistent note deleted and the
        /// form taken off the control and out of the dictionary.
        /// </summary>
        private void DeleteNote(NoteForm nf, BLL.FolderNoteItem note)
        {
            FocusedNote = null;
            note.Delete();
            this.Controls.Remove(nf);
            noteForms.Remove(nf.Oid);
        }

        /// <summary>
        /// aktualisiert die Kategorien im Kontext-Menü der Notizen
        /// </summary>
        void LoadCategories()
        {
            try
            {
                // Clears the menu, then adds one item per category with its color picture as the
                // glyph and the Category in the Tag, for catItem_ItemPress. An exception is traced
                // and leaves the menu with whatever was added before it.
                popupMenuCats.ItemLinks.Clear();

                DevExpress.Xpo.XPCollection<BLL.Category> catCollection = BLL.App.Instance.GetCategories(session, false);

                foreach (BLL.Category cat in catCollection)
                {
                    DevExpress.XtraBars.BarButtonItem bbicat = new DevExpress.XtraBars.BarButtonItem(ribbonPage.Ribbon.Manager, cat.Name);
                    bbicat.Glyph = cat.GetColorPicture();
                    bbicat.Tag = cat;
                    bbicat.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(catItem_ItemPress);
                    popupMenuCats.ItemLinks.Add(bbicat);
                }
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
        }

        #endregion

        #region IRibbonPage Member

        public string ModuleName
        {
            // A fixed identifier that does not depend on culture, unlike DisplayName.
            get { return "ModuleNotes"; }
        }

        public string DisplayName
        {
            get
            {
                return moduleStrings["MOD_DISPLAY_NAME"];

            }
        }

        /// <summary>
        /// Order matters. The ribbon page must be stored before InitializeFuntions uses its
        /// Manager, and the strings must exist before any button reads its caption. The layout is
        /// loaded at the end, so that later AddNoteForm calls can restore saved positions.
        /// </summary>
        public void InitializeModule(string culture, DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage, string pathToUserSettingsDir)
        {
            this.ribbonPage = ribbonPage;
            InitializeStrings(culture);
            InitializeFuntions();
            TranslateDesignerGUI(culture);

            this.pathToUserSettingsDir = pathToUserSettingsDir;
            LoadLayout(this.pathToUserSettingsDir);            
        }

        public void LoadLayout(string pathToUserSettingsDir)
        {            
            // When no file exists, the current layout is kept, which is the empty one created with
            // the field.
            if (System.IO.File.Exists(System.IO.Path.Combine(pathToUserSettingsDir, "notesContainer")))
            {
                layout = NotesContainerLayout.Load(System.IO.Path.Combine(pathToUserSettingsDir, "notesContainer"));
            }
        }

        public void SaveLayout(string pathToUserSettingsDir)
        {
            // Always writes the whole layout to the same file name that LoadLayout reads,
            // replacing it.
            layout.Save(System.IO.Path.Combine(pathToUserSettingsDir, "notesContainer"));
        }


        /// <summary>
        /// Queries the notes in the open folders, using the key "NoteFolder" from
        /// typeof(BLL.NoteFolder).Name. For each note it reuses or creates a form, then sets its
        /// color and text. Forms whose notes were not returned are then removed, and the categories
        /// and the display are refreshed. Any exception is traced and leaves the forms as far as
        /// the loop got.
        /// </summary>
        public void LoadData()
        {
            

            try
            {
                //Notizen holen...
                DevExpress.Xpo.XPCollection<BLL.FolderNoteItem> nfic = BLL.App.Instance.GetNotes(
                    session, userLocalConfig.GetOpenFolderIds(typeof(BLL.NoteFolder).Name));

                NoteForm nf = null;
                foreach (BLL.FolderNoteItem fni in nfic)
                {
                    if (noteForms.ContainsKey(fni.OID))
                    {
                        nf = noteForms[fni.OID];
                    }
                    else
                    {
                        nf = AddNoteForm(fni);
                    }

                    // Only the first category colors a note; a note without categories is
                    // WhiteSmoke.
                    if (fni.Categories.Count > 0)
                    {
                        nf.BaseColor = fni.Categories[0].Color;
                    }
                    else
                    {
                        nf.BaseColor = System.Drawing.Color.WhiteSmoke;
                    }

                    // The text is reassigned for reused forms too, so edits made elsewhere in the
                    // session show up.
                    nf.ContentText = fni.Description;
                }

                //Entfernen nicht vorhandener Notizen....
                Guid[] keys = new Guid[noteForms.Keys.Count];
                noteForms.Keys.CopyTo(keys, 0);

                foreach (Guid oid in keys)
                {
                    // Example: forms exist for notes A, B and C, and the query returns A and C, so
                    // only B's form is removed.
                    if (nfic.Lookup(oid) == null)
                    {
                        RemoveNoteForm(oid);
                    }
                }

                LoadCategories();
                this.Refresh();
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
        }

        public void UnloadModule(bool programExit)
        {
            // The layout is saved only on program exit; on any other unload, positions stay in
            // memory.
            if (programExit)
            {
                SaveLayout(pathToUserSettingsDir);
            }
        }

        #endregion



        #region Note Events

        /// <summary>
        /// Closing a note's form deletes the note itself through DeleteNote, not just its view. A
        /// failure, such as a note missing from the session, is traced.
        /// </summary>
        void nf_FormClosed(object sender, EventArgs e)
        {
            try
            {
                NoteForm nf = (NoteForm)sender;
                BLL.FolderNoteItem fni = session.GetObjectByKey<BLL.FolderNoteItem>(nf.Oid);
                DeleteNote(nf, fni);
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// Each change is written to Description and saved at once. It is skipped when the note
        /// cannot be found or is already deleted, as it is after DeleteNote.
        /// </summary>
        void nf_ContentChanged(object sender, EventArgs e)
        {
            NoteForm nf = (NoteForm)sender;
            BLL.FolderNoteItem fni = session.GetObjectByKey<BLL.FolderNoteItem>(nf.Oid);

            if (fni == null || fni.IsDeleted)
                return;

            fni.Description = nf.ContentText;
            fni.Save();
        }

        /// <summary>
        /// Records the form's current location and size under its OID. The layout reaches disk only
        /// through SaveLayout.
        /// </summary>
        void nf_LocationChanged(object sender, EventArgs e)
        {
            NoteForm nf = (NoteForm)sender;
            NoteViewInfo nvi = new NoteViewInfo();
            nvi.NoteId = nf.Oid;
            nvi.Location = nf.Location;
            nvi.Size = nf.Size;            
            layout.SetNoteViewInfo(nvi);
        }

        /// <summary>
        /// Makes the activated form's note the focused one, which also deactivates the previous
        /// form. An OID not found in the session leaves the focus unchanged.
        /// </summary>
        void nf_Activated(object sender, EventArgs e)
        {
            NoteForm nf = (NoteForm)sender;
            BLL.FolderNoteItem fni = session.GetObjectByKey<BLL.FolderNoteItem>(nf.Oid);

            if (fni != null)
            {
                FocusedNote = fni;
            }
        }

        void nf_MenuButtonClicked(object sender, EventArgs e)
        {
            // The menu opens at the mouse position, and its entries act on FocusedNote, not on the
            // sender form.
            popupMenuNote.ShowPopup(Cursor.Position);
        }

        /// <summary>
        /// Replaces all categories of the focused note with the chosen one, so a note ends with
        /// exactly one category. It saves the note and recolors its form. A missing tag or no
        /// focused note leaves everything unchanged.
        /// </summary>
        void catItem_ItemPress(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                BLL.Category cat = e.Item.Tag as BLL.Category;
                if (cat == null)
                {
                    return;
                }
                if (FocusedNote == null)
                {
                    return;
                }

                if (FocusedNote.Categories.Count > 0)
                {
                    // The loop runs Count times and always removes index 0, so every category
                    // goes. Example: three categories means three removals of whichever is first
                    // at that moment.
                    for (int i = FocusedNote.Categories.Count - 1; i >= 0; i--)
                    {
                        FocusedNote.Categories.Remove(FocusedNote.Categories[0]);
                    }
                }

                FocusedNote.Categories.Add(cat);
                FocusedNote.Save();

                // The focused note's form is expected to exist; a missing key throws, and the
                // catch traces it.
                NoteForm nf = noteForms[FocusedNote.OID];
                nf.BaseColor = cat.Color;
                nf.Refresh();
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
        }
        #endregion

        /// <summary>
        /// Closing or opening a folder both lead to a full LoadData, which adds and removes forms
        /// to match the new folder set.
        /// </summary>
        void userLocalConfig_FolderClosed(object sender, BLL.Config.FolderEventArgs e)
        {
            LoadData();
        }
        void userLocalConfig_FolderOpened(object sender, BLL.Config.FolderEventArgs e)
        {
            LoadData();
        }

        private void bbi_categorize_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the same category menu at the cursor that the button's arrow opens.
            popupMenuCats.ShowPopup(Cursor.Position);
        }

        /// <summary>
        /// Paste, copy and cut do no work here. They only raise the matching public event for the
        /// host to handle.
        /// </summary>
        private void bbi_paste_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Paste != null)
            {
                Paste(this, new EventArgs());
            }
        }

        private void bbi_copy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Copy != null)
            {
                Copy(this, new EventArgs());
            }

        }

        private void bbi_cut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Cut != null)
            {
                Cut(this, new EventArgs());
            }
        }

        private void bbi_print_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only the focused note is printed. With no focus the list stays empty and no preview
            // opens.
            Reports.NotesReport notesReport = new Reports.NotesReport();

            System.ComponentModel.BindingList<BLL.FolderNoteItem> notes = new System.ComponentModel.BindingList<BLL.FolderNoteItem>();
            if (FocusedNote != null)
            {
                notes.Add(FocusedNote);
            }
            if (notes.Count > 0)
            {
                // The report is bound to a list holding just the focused note, and ShowPreview
                // opens it for viewing and printing.
                notesReport.DataSource = notes;
                notesReport.ShowPreview();
            }
        }

        /// <summary>
        /// 		öffentliches Event zum Aufrufen des Seiten-Einrichten Dialogs
        /// 	</summary>
        /// <param name="sender">
        /// 		sender ist der Menü-Punkt "Seite einrichten"
        /// 	</param>
        /// <param name="e">
        /// 		eventargs (wird nicht verwendet)
        /// 	</param>
        private void bbi_pageset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The null check turns a click with no subscriber into a no-op.
            if (OpenPageSetupDialog != null)
            {
                OpenPageSetupDialog(this, new EventArgs());
            }
        }

        /// <summary>
        /// 		öffentliches Event zum Aufrufen des Such-Dialogs
        /// 	</summary>
        /// <param name="sender">
        /// 		sender ist der Menü-Punkt "Suchen"
        /// 	</param>
        /// <param name="e">
        /// 		nicht verwendet
        /// 	</param>
        private void bbi_search_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // As with page setup, nothing happens unless the host has subscribed.
            if (OpenSearchDialog != null)
            {
                OpenSearchDialog(this, new EventArgs());
            }
        }

        private void bbi_delete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only a focused note that has a form is deleted; otherwise the click is ignored.
            if (FocusedNote == null)
            {
                return;
            }
            if (noteForms.ContainsKey(FocusedNote.OID))
            {
                NoteForm nf = noteForms[FocusedNote.OID];
                DeleteNote(nf, FocusedNote);
            }
        }

        /// <summary>
        /// Picks the first NoteFolder owned by the acting user, or failing that the first public
        /// one; if neither exists, no note is created. The note is saved in that folder, then its
        /// form is created, brought to the front and marked active. Failures are traced.
        /// </summary>
        private void bbi_new_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                BLL.NoteFolder targetFolder = null;

                DevExpress.Data.Filtering.BinaryOperator bo =
                    new DevExpress.Data.Filtering.BinaryOperator("Owner", actingUser);
                targetFolder = session.FindObject<BLL.NoteFolder>(bo);

                if (targetFolder == null)
                {
                    bo = new DevExpress.Data.Filtering.BinaryOperator("IsPublic", true);
                    targetFolder = session.FindObject<BLL.NoteFolder>(bo);
                }

                if (targetFolder == null)
                {
                    return;
                }


                BLL.FolderNoteItem newNote = new BLL.FolderNoteItem(session);
                // The OID is set before AddNoteForm, which uses it as the noteForms key and the
                // layout key.
                newNote.OID = Guid.NewGuid();
                newNote.Folders.Add(targetFolder);
                newNote.Save();

                NoteForm nfm = AddNoteForm(newNote);
                nfm.BringToFront();
                nfm.IsActive = true;
                nfm.Refresh();
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// Double-clicking the module's background creates a note the same way as the ribbon
        /// button; the handler ignores both arguments, so passing null is fine.
        /// </summary>
        private void ModuleNotes_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            bbi_new_ItemClick(sender, null);
        }

        protected override void Dispose(bool disposing)
        {
            // Note forms are child controls, so the base UserControl disposal handles them; only
            // the components container is handled here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a white background and font-based scaling, turns off the default look and feel, and
        /// wires the background double-click to create a note.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "ModuleNotes";
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ModuleNotes_MouseDoubleClick);
            this.ResumeLayout(false);
        }
    }
}
