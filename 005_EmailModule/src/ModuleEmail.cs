/*
 * Holds the email module's control state and wires it to the rest of the application when
 * constructed. The constructor gets the session and the user's local config from App.Instance
 * before InitializeComponent runs. It then subscribes handlers to events from mailView1, the mail
 * receiver and sender, the IMAP handler and IMAP slave, the file searcher and the notifier icon,
 * and finally builds the mark-as-read timer. InitializeStrings and TranslateDesignerGUI both
 * choose German when the culture string starts with "de" and English otherwise. The first fills a
 * key-to-text table for ribbon captions and tooltips; the second relabels the designer-built grid
 * columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Rebex.Mail;
using Rebex.Net;
using Keys = System.Windows.Forms.Keys;
using System.Linq;

namespace EmailModule
{
    public partial class ModuleEmail : DevExpress.XtraEditors.XtraUserControl, ModuleBase.IRibbonPage
    {
        #region local variables

        /// <summary>
        /// Maps keys such as MOD_FUNC_DELETE or MOD_FUNC_TTT_DELETE to display text for the current
        /// language. InitializeStrings replaces the whole dictionary rather than adding to the old
        /// one.
        /// </summary>
        private Dictionary<string, string> moduleStrings;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage;

        /// <summary>
        /// Read first in the constructor because userLocalConfig is loaded through it.
        /// </summary>
        private DevExpress.Xpo.Session session;
        /// <summary>
        /// The constructor subscribes to its PropertyChanged event and reads EmailMarkAsReadTime
        /// once to set the timer interval.
        /// </summary>
        private BLL.Config.UserLocalConfig userLocalConfig;
        private string pathToUserSettingsDir;
        private bool initialLoadingFinished;
        private MailAccount myAccount;
        private Dictionary<int, Rebex.Net.Imap> imaps;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread. The constructor sets its interval
        /// and Tick handler but does not start it, because a new Timer is created disabled.
        /// </summary>
        System.Windows.Forms.Timer timer;
        /// <summary>
        /// Ribbon and popup-menu commands for the module. Their captions and tooltips come from the
        /// matching MOD_FUNC_* keys in moduleStrings.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem bbi_newMail;
        private DevExpress.XtraBars.BarButtonItem bbi_newMergedMail;
        private DevExpress.XtraBars.BarButtonItem bbi_new;
        private DevExpress.XtraBars.BarButtonItem bbi_reply;
        private DevExpress.XtraBars.BarButtonItem bbi_replyAll;
        private DevExpress.XtraBars.BarButtonItem bbi_forward;
        private DevExpress.XtraBars.BarButtonItem bbi_delete;
        private DevExpress.XtraBars.BarButtonItem bbi_restore;
        private DevExpress.XtraBars.BarButtonItem bbi_archive;
        private DevExpress.XtraBars.BarButtonItem bbi_save;
        private DevExpress.XtraBars.BarButtonItem bbi_categorize;
        private DevExpress.XtraBars.BarButtonItem bbi_sendReceive;
        private DevExpress.XtraBars.BarButtonItem bbi_manageAccounts;
        private DevExpress.XtraBars.BarButtonItem bbi_options;
        private DevExpress.XtraBars.BarButtonItem bbi_clearTrash;
        private DevExpress.XtraBars.BarButtonItem bbi_splitterChanged;
        private DevExpress.XtraBars.BarButtonItem bbi_splitterHorz;
        private DevExpress.XtraBars.BarButtonItem bbi_splitterVert;
        private DevExpress.XtraBars.BarButtonItem bbi_splitterOff;
        private DevExpress.XtraBars.BarButtonItem bbi_markAsRead;
        private DevExpress.XtraBars.BarButtonItem bbi_markAsUnread;
        private DevExpress.XtraBars.BarButtonItem bbi_pageSetup;
        private DevExpress.XtraBars.BarButtonItem bbi_print;
        private DevExpress.XtraBars.BarButtonItem bbi_printAsText;
        private DevExpress.XtraBars.BarButtonItem bbi_printFull;
        /// <summary>
        /// Context menus for the mail list, the categories, the folder tree, the display mode,
        /// new-mail variants and printing.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu popupMenuEmail;
        private DevExpress.XtraBars.PopupMenu popupMenuCats;
        private DevExpress.XtraBars.PopupMenu popUpMenuTree;
        private DevExpress.XtraBars.PopupMenu popUpMenuDisplayMode;
        private DevExpress.XtraBars.BarButtonItem bbi_imapCompleteSync;
        private DevExpress.XtraBars.BarButtonItem bbi_imapSync;
        private DevExpress.XtraBars.BarButtonItem bbi_imapNewFolder;
        private DevExpress.XtraBars.BarButtonItem bbi_imapDeleteFolder;
        private DevExpress.XtraBars.BarButtonItem bbi_moveMails;
        private DevExpress.XtraBars.PopupMenu popUpMenuNewMail;
        private DevExpress.XtraBars.BarButtonItem bbi_importOutlook;
        private DevExpress.XtraBars.PopupMenu popUpPrint;
        private DevExpress.XtraBars.BarButtonItem bbi_renameFolder;
        private DevExpress.XtraBars.BarButtonItem bbi_rules;
        private DevExpress.XtraBars.BarButtonItem bbi_quickRule;
        private ImageList treeIcons;
        /// <summary>
        /// A separate event from mailView1.CreateContact; the constructor routes the view's event
        /// to mailView1_CreateContact.
        /// </summary>
        public event EventHandler<ModuleBase.StringDataEventArgs> CreateContact;
        /// <summary>
        /// Has no backing field. Add and remove pass subscribers straight to
        /// mailView1.OpenAttachment, so handlers receive the view's sender and arguments.
        /// Subscribing before InitializeComponent has created mailView1 would throw
        /// NullReferenceException.
        /// </summary>
        public event EventHandler<ModuleBase.StringDataEventArgs> OpenAttachment {
            add { this.mailView1.OpenAttachment += value; }
            remove { this.mailView1.OpenAttachment -= value; }
        }
        public event EventHandler OptionsClicked;
        private EmailModule.Reports.EmailMemo report;

        /// <summary>
        /// Starts as null rather than an empty set, so any reader has to handle null separately
        /// from an empty result.
        /// </summary>
        private  HashSet<string> filteredFiles = null;

        private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo downHitInfo;

        /// <summary>
        /// Designer-managed container for components created in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Builds a fresh dictionary on every call. Because the old table is never reused, calling
        /// this again for another culture cannot hit the duplicate-key ArgumentException that
        /// Dictionary.Add raises. A null culture throws NullReferenceException at StartsWith.
        /// </summary>
        private void InitializeStrings(string culture) {
            moduleStrings = new Dictionary<string,string>();
            // Only the prefix is tested: "de", "de-DE" and "de-AT" pick German, while "en-US",
            // "fr-FR" or an empty string fall through to English.
            if (culture.StartsWith("de")) {
                moduleStrings.Add("MOD_DISPLAY_NAME", "E-Mail");
                moduleStrings.Add("MOD_GROUP_MSG", "Nachricht");
                // TTT_ keys hold a short tooltip title and TT_ keys a longer tooltip text; the key
                // without either prefix is the caption.
                moduleStrings.Add("MOD_FUNC_NEW", "Neue E-Mail");
                moduleStrings.Add("MOD_FUNC_NEWMAIL", "Neue E-Mail");
                moduleStrings.Add("MOD_FUNC_TTT_NEWMAIL", "Eine neue E-Mail erstellen");
                moduleStrings.Add("MOD_FUNC_TT_NEWMAIL", "Erstellt eine neue E-Mail im Dialogfenster"); ;
                moduleStrings.Add("MOD_FUNC_NEWMERGEDMAIL", "Neue Serienmail");
                moduleStrings.Add("MOD_FUNC_TTT_NEWMERGEDMAIL", "Eine neue Serienmail erstellen");
                moduleStrings.Add("MOD_FUNC_TT_NEWMERGEDMAIL", "Erstellt eine neue Serienmail im Dialogfenster"); ;
                moduleStrings.Add("MOD_FUNC_REPLYMAIL", "Antworten");
                moduleStrings.Add("MOD_FUNC_TTT_REPLYMAIL", "Auf ausgewählte E-Mail antworten");
                moduleStrings.Add("MOD_FUNC_TT_REPLYMAIL", "Erstellt eine E-Mail als Antwort im Dialogfenster");
                moduleStrings.Add("MOD_FUNC_FORWARDMAIL", "Weiterleiten");
                moduleStrings.Add("MOD_FUNC_REPLYALL", "Allen antworten");
                moduleStrings.Add("MOD_FUNC_TTT_REPLYALL", "Allen Empfängern antworten");
                moduleStrings.Add("MOD_FUNC_TT_REPLYALL", "Erstellt eine E-Mail als Antwort für alle Empfänger");
                moduleStrings.Add("MOD_FUNC_TTT_FORWARDMAIL", "Ausgewählte E-Mail weiterleiten");
                moduleStrings.Add("MOD_FUNC_TT_FORWARDMAIL", "Erstellt eine E-Mail als Weiterleitung im Dialogfenster");
                moduleStrings.Add("MOD_FUNC_DELETE", "Löschen");
                moduleStrings.Add("MOD_FUNC_TTT_DELETE", "Ausgewählte E-Mail in den Papierkorb legen");
                moduleStrings.Add("MOD_FUNC_TT_DELETE", "Verschiebt die ausgewählte E-Mail in den Ordner 'Papierkorb' (Entf)");
                moduleStrings.Add("MOD_FUNC_RESTORE", "Wiederherstellen");
                moduleStrings.Add("MOD_FUNC_TTT_RESTORE", "Ausgewählte E-Mail wiederherstellen");
                moduleStrings.Add("MOD_FUNC_TT_RESTORE", "Holt die ausgewählte E-Mail aus dem Ordner 'Papierkorb'");
                moduleStrings.Add("MOD_FUNC_ARCHIVE", "Archivieren");
                moduleStrings.Add("MOD_FUNC_TTT_ARCHIVE", "Ausgewählte E-Mail archivieren");
                moduleStrings.Add("MOD_FUNC_TT_ARCHIVE", "Verschiebt die ausgewählte E-Mail in den Ordner 'Archiv' (K)");
                moduleStrings.Add("MOD_FUNC_SAVE", "Speichern");
                moduleStrings.Add("MOD_FUNC_TTT_SAVE", "Ausgewählte E-Mail Speichern");
                moduleStrings.Add("MOD_FUNC_TT_SAVE", "Speichert die ausgewählte E-Mail auf der Festplatte");
                moduleStrings.Add("MOD_FUNC_CATMAIL", "Kategorisieren");
                moduleStrings.Add("MOD_FUNC_TTT_CATMAIL", "E-Mail kategorisieren");
                moduleStrings.Add("MOD_FUNC_TT_CATMAIL", "Weist der E-Mail eine Kategorie zu");
                moduleStrings.Add("MOD_FUNC_MOVEMAILS", "Verschieben");
                moduleStrings.Add("MOD_FUNC_TTT_MOVEMAILS", "Ausgewählte E-Mail verschieben");
                moduleStrings.Add("MOD_FUNC_TT_MOVEMAILS", "Verschiebt die ausgewählte E-Mail in den angegebenen Ordner");
                moduleStrings.Add("MOD_FUNC_MARKASREAD", "Als gelesen markieren");
                moduleStrings.Add("MOD_FUNC_MARKASUNREAD", "Als ungelesen markieren");
                moduleStrings.Add("MOD_GROUP_EXTRAS", "Extras");
                moduleStrings.Add("MOD_FUNC_SENDRECEIVE", "Senden Empfangen");
                moduleStrings.Add("MOD_FUNC_TTT_SENDRECEIVE", "E-Mails abrufen und versenden");
                moduleStrings.Add("MOD_FUNC_TT_SENDRECEIVE", "Ruft E-Mail vom Server ab und versendet alle E-Mails im Ordner 'Postausgang'");
                // The leading space is part of the stored text and is shown with the caption.
                moduleStrings.Add("MOD_FUNC_CANCEL", " Abbrechen");
                moduleStrings.Add("MOD_FUNC_TTT_CANCEL", "Senden/Empfangen abbrechen");
                moduleStrings.Add("MOD_FUNC_TT_CANCEL", "Unterbricht das Senden und Empfangen");
                moduleStrings.Add("MOD_FUNC_MANAGEACC", "Konten verwalten");
                moduleStrings.Add("MOD_FUNC_TTT_MANAGEACC", "E-Mail Konten anlegen und verwalten");
                moduleStrings.Add("MOD_FUNC_TT_MANAGEACC", "Startet die Kontenverwaltung");
                moduleStrings.Add("MOD_FUNC_OPTIONS", "Optionen");
                moduleStrings.Add("MOD_FUNC_CLEARTRASH", "Papierkorb leeren");
                moduleStrings.Add("MOD_FUNC_TTT_CLEARTRASH", "Leert den Papierkorb");
                moduleStrings.Add("MOD_FUNC_TT_CLEARTRASH", "Löscht alle E-Mails im Papierkorb endgültig");
                moduleStrings.Add("MOD_FUNC_SPLITTER", "Lesebereich");
                moduleStrings.Add("MOD_FUNC_TTT_SPLITTER", "Lesebereich horizontal oder vertikal teilen");
                moduleStrings.Add("MOD_FUNC_TT_SPLITTER", "Teilt den Lesebereich horizontal oder vertikal");
                moduleStrings.Add("MOD_FUNC_IMPORTOL", "Outlook Import");
                moduleStrings.Add("MOD_FUNC_TTT_IMPORTOL", "E-Mails von Microsoft Outlook importieren");
                moduleStrings.Add("MOD_FUNC_TT_IMPORTOL", "Importiert E-Mails von einer Outlook-Installation auf diesem Computer.");
                moduleStrings.Add("MOD_FUNC_PAGESETUP", "Seite einrichten");
                moduleStrings.Add("MOD_FUNC_PRINT", "Als Text drucken");
                moduleStrings.Add("MOD_FUNC_PRINTFULL", "Drucken");
                moduleStrings.Add("MOD_FUNC_RULES", "Nachrichtenregeln");
                moduleStrings.Add("MOD_FUNC_QUICKRULE", "Regel erstellen");
                moduleStrings.Add("MOD_FUNC_IMAPRECEIVEALL", "Alle abrufen");
                moduleStrings.Add("MOD_FUNC_IMAPRECEIVE", "Ordner Abrufen");
                moduleStrings.Add("MOD_FUNC_IMAPNEWFOLDER", "Neuer Ordner");
                moduleStrings.Add("MOD_FUNC_IMAPDELETEFOLDER", "Ordner löschen");
                moduleStrings.Add("MOD_FUNC_IMAPOPENFOLDER", "Aufklappen");
                moduleStrings.Add("MOD_FUNC_IMAPCLOSEFOLDER", "Zuklappen");
                moduleStrings.Add("MOD_FUNC_RENAMEFOLDER", "Umbenennen");
                moduleStrings.Add("MOD_FUNC_SPLITTERHORZ", "Lesebereich unten");
                moduleStrings.Add("MOD_FUNC_SPLITTERVERT", "Lesebereich rechts");
                moduleStrings.Add("MOD_FUNC_SPLITTEROFF", "Lesebereich aus");
            } else {
                moduleStrings.Add("MOD_DISPLAY_NAME", "Email");
                moduleStrings.Add("MOD_GROUP_MSG", "Message");
                moduleStrings.Add("MOD_FUNC_NEW", "New Email");
                moduleStrings.Add("MOD_FUNC_NEWMAIL", "New Email");
                moduleStrings.Add("MOD_FUNC_TTT_NEWMAIL", "Create a new email");
                moduleStrings.Add("MOD_FUNC_TT_NEWMAIL", "Opens a new email dialog"); ;
                moduleStrings.Add("MOD_FUNC_NEWMERGEDMAIL", "Neue merged mail");
                moduleStrings.Add("MOD_FUNC_TTT_NEWMERGEDMAIL", "Create a new merged mail");
                moduleStrings.Add("MOD_FUNC_TT_NEWMERGEDMAIL", "Opens a new dialog for a merged mail"); ;
                moduleStrings.Add("MOD_FUNC_REPLYMAIL", "Reply");
                moduleStrings.Add("MOD_FUNC_TTT_REPLYMAIL", "Reply to selected mail");
                moduleStrings.Add("MOD_FUNC_TT_REPLYMAIL", "Replies to an email");
                moduleStrings.Add("MOD_FUNC_REPLYALL", "Reply all");
                moduleStrings.Add("MOD_FUNC_TTT_REPLYALL", "Reply to all recievers");
                moduleStrings.Add("MOD_FUNC_TT_REPLYALL", "Replies to all recievers");
                moduleStrings.Add("MOD_FUNC_FORWARDMAIL", "Forward");
                moduleStrings.Add("MOD_FUNC_TTT_FORWARDMAIL", "Forward selected mail");
                moduleStrings.Add("MOD_FUNC_TT_FORWARDMAIL", "Forwards selected mail");
                moduleStrings.Add("MOD_FUNC_DELETE", "Delete");
                moduleStrings.Add("MOD_FUNC_TTT_DELETE", "Delete selected mail");
                moduleStrings.Add("MOD_FUNC_TT_DELETE", "Moves seleted mail to the 'Trash' folder (Del)");
                moduleStrings.Add("MOD_FUNC_RESTORE", "Restore");
                moduleStrings.Add("MOD_FUNC_TTT_RESTORE", "Restore selected mail");
                moduleStrings.Add("MOD_FUNC_TT_RESTORE", "Restores selected mail from the 'Trash' folder");
                moduleStrings.Add("MOD_FUNC_ARCHIVE", "Archive");
                moduleStrings.Add("MOD_FUNC_TTT_ARCHIVE", "Archives selected mail");
                moduleStrings.Add("MOD_FUNC_TT_ARCHIVE", "Moves selected mail to the 'Archive' folder (K)");
                moduleStrings.Add("MOD_FUNC_SAVE", "Save");
                moduleStrings.Add("MOD_FUNC_TTT_SAVE", "Save selected mail");
                moduleStrings.Add("MOD_FUNC_TT_SAVE", "Saves selected mail on the harddisk");
                moduleStrings.Add("MOD_FUNC_CATMAIL", "Categorize");
                moduleStrings.Add("MOD_FUNC_TTT_CATMAIL", "Categorize mail");
                moduleStrings.Add("MOD_FUNC_TT_CATMAIL", "Assigns a categorie to the mail");
                moduleStrings.Add("MOD_FUNC_MOVEMAILS", "Move mails");
                moduleStrings.Add("MOD_FUNC_TTT_MOVEMAILS", "Move selected mail");
                moduleStrings.Add("MOD_FUNC_TT_MOVEMAILS", "Moves selected mail to the specified folder");
                moduleStrings.Add("MOD_FUNC_MARKASREAD", "Mark as read");
                moduleStrings.Add("MOD_FUNC_MARKASUNREAD", "Mark as unread");
                moduleStrings.Add("MOD_GROUP_EXTRAS", "Extras");
                moduleStrings.Add("MOD_FUNC_SENDRECEIVE", "Send Receive");
                moduleStrings.Add("MOD_FUNC_TTT_SENDRECEIVE", "Receive and send emails");
                // The embedded \n splits this tooltip onto two lines.
                moduleStrings.Add("MOD_FUNC_TT_SENDRECEIVE", "Receives mails for all your email accounts \nSends mails from the 'Outbox' folder "); 
                moduleStrings.Add("MOD_FUNC_CANCEL", "Cancel");
                moduleStrings.Add("MOD_FUNC_TTT_CANCEL", "Abort send & receive");
                moduleStrings.Add("MOD_FUNC_TT_CANCEL", "Aborts current sending and receiving");
                moduleStrings.Add("MOD_FUNC_MANAGEACC", "Manage Accounts");
                moduleStrings.Add("MOD_FUNC_TTT_MANAGEACC", "Opens the email account manager");
                moduleStrings.Add("MOD_FUNC_TT_MANAGEACC", "Create, edit and delete your email accounts");
                moduleStrings.Add("MOD_FUNC_OPTIONS", "Options");
                moduleStrings.Add("MOD_FUNC_CLEARTRASH", "Clear Trash folder");
                moduleStrings.Add("MOD_FUNC_TTT_CLEARTRASH", "Clears the Trash folder");
                moduleStrings.Add("MOD_FUNC_TT_CLEARTRASH", "Deletes all mails in the 'Trash' folder finally");
                moduleStrings.Add("MOD_FUNC_SPLITTER", "Display mode");
                moduleStrings.Add("MOD_FUNC_TTT_SPLITTER", "Change the display mode");
                moduleStrings.Add("MOD_FUNC_TT_SPLITTER", "Choose between preview on right, preview on bottom and list mode");
                moduleStrings.Add("MOD_FUNC_IMPORTOL", "Outlook Import");
                moduleStrings.Add("MOD_FUNC_TTT_IMPORTOL", "Import Emails from Microsoft Outlook");
                moduleStrings.Add("MOD_FUNC_TT_IMPORTOL", "Import Emails from Microsoft Outlook that is installed on this computer."); 
                moduleStrings.Add("MOD_FUNC_PAGESETUP", "Page setup");
                moduleStrings.Add("MOD_FUNC_PRINT", "Print as text");
                moduleStrings.Add("MOD_FUNC_PRINTFULL", "Print");
                moduleStrings.Add("MOD_FUNC_RULES", "Mail rules");
                moduleStrings.Add("MOD_FUNC_QUICKRULE", "Create rule");
                moduleStrings.Add("MOD_FUNC_IMAPRECEIVEALL", "Receive all");
                moduleStrings.Add("MOD_FUNC_IMAPRECEIVE", "Receive folder");
                moduleStrings.Add("MOD_FUNC_IMAPNEWFOLDER", "New folder");
                moduleStrings.Add("MOD_FUNC_IMAPDELETEFOLDER", "Delete folder");
                moduleStrings.Add("MOD_FUNC_IMAPOPENFOLDER", "Expand");
                moduleStrings.Add("MOD_FUNC_IMAPCLOSEFOLDER", "Collapse");
                moduleStrings.Add("MOD_FUNC_RENAMEFOLDER", "Rename");
                moduleStrings.Add("MOD_FUNC_SPLITTERHORZ", "Preview bottom");
                moduleStrings.Add("MOD_FUNC_SPLITTERVERT", "Preview right");
                moduleStrings.Add("MOD_FUNC_SPLITTEROFF", "List mode");
            }
        }

        /// <summary>
        /// Relabels the designer's grid columns for the given culture. Both gridViewHorz and
        /// gridViewVert get the same captions, so switching the reading-pane layout keeps the
        /// headings consistent. Columns are looked up by name, so a renamed or removed column makes
        /// the access fail. The catch then logs it and skips the remaining assignments in that
        /// branch.
        /// </summary>
        private void TranslateDesignerGUI(string culture) {
            try {
                // "de-CH" follows this branch, while "en-GB" or "it" uses the English one.
                if (culture.StartsWith("de")) {
                    this.gridViewHorz.Columns["From"].Caption = "Von";
                    this.gridViewHorz.Columns["To"].Caption = "An";
                    this.gridViewHorz.Columns["Subject"].Caption = "Betreff";
                    this.gridViewHorz.Columns["Date"].Caption = "Datum";
                    this.gridViewHorz.Columns["Category"].Caption = "Kategorie";
                    this.gridViewHorz.Columns["Size"].Caption = "Größe";
                    this.gridViewVert.Columns["From"].Caption = "Von";
                    this.gridViewVert.Columns["To"].Caption = "An";
                    this.gridViewVert.Columns["Subject"].Caption = "Betreff";
                    this.gridViewVert.Columns["Date"].Caption = "Datum";
                    this.gridViewVert.Columns["Category"].Caption = "Kategorie";
                    this.gridViewVert.Columns["Size"].Caption = "Größe";
                    // Only the German branch sets the search prompt and the sending label; for
                    // other cultures both keep whatever text the designer assigned.
                    this.buttonEditSearchMails.Properties.NullValuePrompt = "Schnellsuche";
                    this.lblSend.Text = "Sende...";
                } else {
                    // Resets the English captions explicitly, so calling this method after a
                    // German call switches the headings back.
                    this.gridViewHorz.Columns["From"].Caption = "From";
                    this.gridViewHorz.Columns["To"].Caption = "To";
                    this.gridViewHorz.Columns["Subject"].Caption = "Subject";
                    this.gridViewHorz.Columns["Date"].Caption = "Date";
                    this.gridViewHorz.Columns["Category"].Caption = "Category";
                    this.gridViewHorz.Columns["Size"].Caption = "Size";
                    this.gridViewVert.Columns["From"].Caption = "From";
                    this.gridViewVert.Columns["To"].Caption = "To";
                    this.gridViewVert.Columns["Subject"].Caption = "Subject";
                    this.gridViewVert.Columns["Date"].Caption = "Date";
                    this.gridViewVert.Columns["Category"].Caption = "Category";
                    this.gridViewVert.Columns["Size"].Caption = "Size";
                }

            } catch (Exception e) {
                // Writes the full exception text as an Error trace entry and does not rethrow, so
                // a bad column name leaves captions partly translated instead of stopping the
                // caller.
                BLL.Trace.Tracer.WriteLine(e.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// The order matters. The session is needed to load userLocalConfig, and
        /// InitializeComponent must run before any use of mailView1 or the grids. Event wiring
        /// follows, and the timer is built last because its interval comes from userLocalConfig.
        /// Every subscription here is on objects held by EmailApp.Instance, ImapHandler or
        /// userLocalConfig, so those publishers keep a reference to this control while subscribed.
        /// </summary>
        public ModuleEmail() {
            this.session = App.Instance.GetAppSession();
            this.userLocalConfig = App.Instance.GetUserLocalConfig(session);
            InitializeComponent();

            // Sets the header background of the embedded mail view right after it is created,
            // overriding the designer value.
            mailView1.HeaderBackColor = Color.GhostWhite;
            // Lets the module react when the user's local settings change after construction.
            userLocalConfig.PropertyChanged += new PropertyChangedEventHandler(userLocalConfig_PropertyChanged);

            // events from module body
            mailView1.EmailLinkClicked += new EventHandler<ModuleBase.StringDataEventArgs>(mailView1_EmailLinkClicked);
            // The view's own events go to local handlers. OpenAttachment is the exception: it is
            // forwarded through the event accessors instead of being handled here.
            mailView1.CreateContact += new EventHandler<ModuleBase.StringDataEventArgs>(mailView1_CreateContact);
            // Clicks on an address in the mail view are routed to mailRO_AddressClicked.
            mailView1.EmailAddressClicked += new EventHandler<ModuleBase.StringDataEventArgs>(mailRO_AddressClicked);
            // When the view reports it has finished loading, focus goes back to the current grid
            // (see mailView1_LoadingFinished).
            mailView1.LoadingFinished += new EventHandler(mailView1_LoadingFinished);

            //events from EmailApp => public events (Manager & MailReceiver)
            EmailApp.Instance.MailReciever.NewMailsCounted += new EventHandler<MailsCountedArgs>(MailReciever_NewMailsCounted);
            // Raised once per received mail with a MailActionArgs describing it.
            EmailApp.Instance.MailReciever.MailReceived += new EventHandler<MailActionArgs>(MailReciever_MailReceived);
            EmailApp.Instance.MailReciever.ReceivingComplete += new EventHandler<IntDataEventArgs>(MailReciever_ReceivingComplete);
            // BusyStateChanged from the receiver, the sender and the IMAP slave all go to the same
            // handler. The sender argument is the only way that handler can tell which source
            // changed.
            EmailApp.Instance.MailReciever.BusyStateChanged += new EventHandler(BusyStateChanged);
            // Sender events mirror the receiver's: a count of mails to send, one event per sent
            // mail, and a completion event with a boolean result.
            EmailApp.Instance.MailSender.MailsToSendCounted += new EventHandler<MailsCountedArgs>(MailSender_MailsToSendCounted);
            EmailApp.Instance.MailSender.MailSent += new EventHandler(MailSender_MailSent);
            EmailApp.Instance.MailSender.SendingComplete += new EventHandler<BoolDataEventRags>(MailSender_SendingComplete);
            EmailApp.Instance.MailSender.BusyStateChanged += new EventHandler(BusyStateChanged);

            //events from handling IMAP-Received Mails
            ImapHandler.FolderChanged += new EventHandler<ModuleBase.StringDataEventArgs>(Imap_FolderChanged);
            ImapHandler.ImapMailsOnServerCounted += new EventHandler<IntDataEventArgs>(Imap_ImapMailsOnServerCounted);
            ImapHandler.ImapMailHandled += new EventHandler<MailActionArgs>(Imap_ImapMailHandled);
            ImapHandler.ImapReceivingFinished += new EventHandler<IntDataEventArgs>(Imap_ReceivingComplete);
            // Only the IMAP handler raises ImapActionDone here; the slave has no matching
            // subscription.
            ImapHandler.ImapActionDone += new EventHandler(Imap_ImapActionDone);
            ImapHandler.FolderFinished += new EventHandler<ModuleBase.StringDataEventArgs>(Imap_FolderFinished);

            // events from IMAP Slave
            EmailApp.Instance.ImapSlave.FolderChanged += new EventHandler<ModuleBase.StringDataEventArgs>(Imap_FolderChanged);
            EmailApp.Instance.ImapSlave.ImapMailsOnServerCounted +=new EventHandler<IntDataEventArgs>(Imap_ImapMailsOnServerCounted);
            EmailApp.Instance.ImapSlave.ImapMailHandled += new EventHandler<MailActionArgs>(Imap_ImapMailHandled);
            EmailApp.Instance.ImapSlave.FolderFinished += new EventHandler<ModuleBase.StringDataEventArgs>(Imap_FolderFinished);
            EmailApp.Instance.ImapSlave.ReceivingComplete += new EventHandler<IntDataEventArgs>(Imap_ReceivingComplete);
            EmailApp.Instance.ImapSlave.BusyStateChanged += new EventHandler(BusyStateChanged);

            //events from EmailApp => FileSearcher
            EmailApp.Instance.fileSearcher.setInvoker(this);
            EmailApp.Instance.fileSearcher.SearchResultsChanged += new EventHandler(fileSearcher_SearchResultsChanged);

            // notifier icon clicked 
            EmailApp.Instance.OnNotifierClicked += new EventHandler(mainview_onNotifierClicked);

            // Created here rather than in the designer because its interval depends on the loaded
            // user configuration.
            this.timer = new System.Windows.Forms.Timer();
            // A negative or zero EmailMarkAsReadTime disables the mark-as-read delay. A Timer
            // interval must be positive, so int.MaxValue milliseconds (about 24.8 days) is used
            // instead, which never elapses in practice. Any other value is passed to the timer
            // unchanged.
            if (userLocalConfig.EmailMarkAsReadTime <= 0) {
                this.timer.Interval = int.MaxValue;
            } else {
                // For example, a configured value of 2000 makes Tick fire two seconds after the
                // timer is started.
                this.timer.Interval = userLocalConfig.EmailMarkAsReadTime;
            }
            // Tick is wired now, but nothing fires until some other code enables or starts the
            // timer.
            this.timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// Runs when mailView1 raises LoadingFinished. It hands keyboard focus back to whichever
        /// grid view currentGridView refers to, so key input goes to the mail list once a message
        /// has loaded in the view.
        /// </summary>
        private void mailView1_LoadingFinished(object sender, EventArgs e) {
            this.currentGridView.Focus();
        }
    }
}
