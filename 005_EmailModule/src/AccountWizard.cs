/*
 * Runs a setup wizard that collects the details of a new mail account and, at finish, turns them
 * into a MailAccount that is saved as an account file. Load creates the empty MailAccount, sets
 * default ports and check states, attaches the address and port validation rules and resets the
 * signature editor's formatting. While the user types, the inbox user and password handlers copy
 * their text into the account and into the SMTP boxes. At finish, all three validators must pass
 * before CreateNewAccount copies the form fields across and picks a number from the existing
 * account files. It also wraps the signature in hidden markers and, for IMAP, finds or creates the
 * drafts, sent and trash folders on the server, then raises ImapAccountCreated and writes the
 * file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraRichEdit;
using EmailModule.Res;
using System.Drawing.Text;
using DevExpress.XtraRichEdit.API.Native;
using BLL.Trace;
using System.IO;
using Rebex.Net;





namespace EmailModule
{
    public partial class AccountWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The account being built. Load creates it, the inbox user and password handlers write
        /// into it while the wizard is open, and CreateNewAccount fills in the rest at finish
        /// before this same instance is saved.
        /// </summary>
        private MailAccount account;
        /// <summary>
        /// Raised from CreateNewAccount for IMAP accounts only. It fires after the special folders
        /// are resolved and before the account file is written, and it passes null for both sender
        /// and arguments.
        /// </summary>
        public event System.EventHandler ImapAccountCreated;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPage2;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit tbOwnerName;
        private DevExpress.XtraEditors.LabelControl lblUserName;
        private DevExpress.XtraEditors.TextEdit tbAccName;
        private DevExpress.XtraEditors.LabelControl lblAccName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.TextEdit tbMailAddress;
        private DevExpress.XtraEditors.LabelControl lblMailAddress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraEditors.LabelControl lblWelcome;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        private DevExpress.XtraEditors.TextEdit tbInboxUser;
        private DevExpress.XtraEditors.LabelControl lblPopUser;
        private DevExpress.XtraEditors.LabelControl lblPopPort;
        private DevExpress.XtraEditors.LabelControl lblPopServer;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraEditors.TextEdit tbInboxPort;
        private DevExpress.XtraEditors.TextEdit tbInboxServer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraEditors.TextEdit tbInboxPass;
        private DevExpress.XtraEditors.LabelControl lblPopPass;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraWizard.WizardPage wizardPage3;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private DevExpress.XtraEditors.LabelControl lblSmtpPort;
        private DevExpress.XtraEditors.TextEdit tbSmtpServer;
        private DevExpress.XtraEditors.LabelControl lblSmtpServer;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private System.Windows.Forms.RadioButton radioDiff;
        private System.Windows.Forms.RadioButton radioSame;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraEditors.TextEdit tbSmtpPass;
        private DevExpress.XtraEditors.LabelControl lblSmtpPass;
        private DevExpress.XtraEditors.TextEdit tbSmtpUser;
        private DevExpress.XtraEditors.LabelControl lblSmtpUser;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
        /// <summary>
        /// There are three providers, one per rule, so that finish can validate the address box and
        /// each port box separately and combine the three results.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider2;
        private System.Windows.Forms.CheckBox chkLeave;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider3;
        private DevExpress.XtraEditors.TextEdit tbSmtpPort;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraEditors.CheckEdit chkSmtpNeedsAuth;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem11;
        private DevExpress.XtraEditors.LabelControl lblExAccName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem12;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem13;
        private DevExpress.XtraEditors.LabelControl lblExOwner;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem14;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem15;
        private DevExpress.XtraEditors.LabelControl lblExAddress;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem18;
        private DevExpress.XtraEditors.LabelControl lblExPopServer;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem19;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem21;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem22;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem23;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem24;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem25;
        private DevExpress.XtraEditors.LabelControl lblExSmtpServer;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem27;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem28;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem29;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem30;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem31;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem32;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem33;
        private DevExpress.XtraWizard.WizardPage wizardPage4;
        private DevExpress.XtraLayout.LayoutControl layoutControl5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraEditors.CheckEdit chkSigFwd;
        private DevExpress.XtraEditors.LabelControl lblUseSig;
        private DevExpress.XtraEditors.CheckEdit chkSigRep;
        private DevExpress.XtraEditors.CheckEdit chkSigNew;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;
        private DevExpress.XtraEditors.CheckEdit chkInboxSecure;
        private DevExpress.XtraEditors.CheckEdit chkSmtpSecure;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem38;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem39;
        /// <summary>
        /// Its EditValue is compared with the string Pop3, and any other value is treated as IMAP.
        /// This happens both when the account is filled in and when its number range is chosen.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem40;
        /// <summary>
        /// Signature editor. createSig reads its RTF into a separate control, so the text shown
        /// here is not changed when the signature is stored.
        /// </summary>
        private DevExpress.XtraRichEdit.RichEditControl recSig;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraRichEdit.UI.FontBar fontBar1;
        private DevExpress.XtraRichEdit.UI.ChangeFontNameItem changeFontNameItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit1;
        private DevExpress.XtraRichEdit.UI.ChangeFontSizeItem changeFontSizeItem1;
        private DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit repositoryItemRichEditFontSizeEdit1;
        private DevExpress.XtraRichEdit.UI.ChangeFontColorItem changeFontColorItem1;
        private DevExpress.XtraRichEdit.UI.ChangeFontBackColorItem changeFontBackColorItem1;
        private DevExpress.XtraRichEdit.UI.ToggleFontBoldItem toggleFontBoldItem1;
        private DevExpress.XtraRichEdit.UI.ToggleFontItalicItem toggleFontItalicItem1;
        private DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem toggleFontUnderlineItem1;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem41;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem42;
        private DevExpress.XtraRichEdit.UI.RichEditBarController richEditBarController1;
        private DevExpress.XtraRichEdit.UI.ParagraphBar paragraphBar1;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem toggleParagraphAlignmentLeftItem1;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem toggleParagraphAlignmentCenterItem1;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem toggleParagraphAlignmentRightItem1;
        private DevExpress.XtraRichEdit.UI.InsertPictureItem insertPictureItem1;
        private DevExpress.XtraRichEdit.UI.IllustrationsBar illustrationsBar2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem17;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem34;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem26;

        /// <summary>
        /// Only builds the designer controls. The account object, defaults and rules are set up in
        /// the Load handler.
        /// </summary>
        public AccountWizard()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The account is created first so the edit handlers and CreateNewAccount have an object to
        /// write into. The defaults are filled before the rules are attached. formatRichEditControl
        /// then gives the signature editor a known starting format.
        /// </summary>
        private void AccountWizard_Load(object sender, EventArgs e)
        {
            account = new MailAccount();
            setDefaultValues();
            setValidationRules();
            formatRichEditControl();
        }

        /// <summary>
        /// Attaches one rule per provider: an email-address rule on the address box and a port rule
        /// on each of the inbox and SMTP port boxes. Each rule uses ErrorType.Critical and an error
        /// text from the Strings resources. They are checked when finish calls Validate on each
        /// provider.
        /// </summary>
        private void setValidationRules()
        {
            EmailValidationRule validationRule3 = new EmailValidationRule();
            validationRule3.ErrorText = Strings.VAL_ADDRESSNOTVALID;
            validationRule3.ErrorType = ErrorType.Critical;
            dxValidationProvider1.SetValidationRule(tbMailAddress, validationRule3);

            PortValidationRule validationRule4 = new PortValidationRule();
            validationRule4.ErrorText = Strings.VAL_PORTNOTVALID;
            validationRule4.ErrorType = ErrorType.Critical;
            dxValidationProvider2.SetValidationRule(tbInboxPort, validationRule4);

            PortValidationRule validationRule5 = new PortValidationRule();
            validationRule5.ErrorText = Strings.VAL_PORTNOTVALID;
            validationRule5.ErrorType = ErrorType.Critical;
            dxValidationProvider3.SetValidationRule(tbSmtpPort, validationRule5);
        }

        /// <summary>
        /// Enables or disables the separate SMTP user and password boxes together with their
        /// labels. In this code it is passed true only when the different-credentials option is
        /// chosen in radio_CheckedChanged.
        /// </summary>
        private void setSmtpAuthSection(bool status)
        {
            tbSmtpPass.Enabled = status;
            tbSmtpUser.Enabled = status;
            lblSmtpPass.Enabled = status;
            lblSmtpUser.Enabled = status;
        }

        /// <summary>
        /// Enables or disables the choice between reusing the inbox credentials and entering
        /// separate ones for SMTP. Here it is called from setDefaultValues with false.
        /// </summary>
        private void setNeedsAuthSection(bool status)
        {
            radioSame.Enabled = status;
            radioDiff.Enabled = status;
        }

        /// <summary>
        /// Puts the form into its starting state. SMTP authentication is off and its controls are
        /// disabled, the standard ports are filled in, same credentials are selected,
        /// leave-on-server and signature-for-new-mail are checked, and POP3 is chosen. The string
        /// Pop3 must match the comparisons in CreateNewAccount and getNewAccNr.
        /// </summary>
        private void setDefaultValues()
        {
            setSmtpAuthSection(false);
            setNeedsAuthSection(false);
            tbInboxPort.Text = "" + 110; //Standard-Port von POP3
            tbSmtpPort.Text = "" + 25;  //Standard-Port von SMTP
            radioSame.Checked = true;
            chkLeave.Checked = true;
            chkSmtpNeedsAuth.Checked = false;
            chkSigNew.Checked = true;
            radioGroupType.EditValue = "Pop3";
        }
        private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            // The address rule and both port rules are run at finish. Setting Cancel keeps the
            // wizard open so the entries can be corrected.
            if (dxValidationProvider1.Validate() & dxValidationProvider2.Validate() & dxValidationProvider3.Validate())
            {
                // Reached only when all three validators succeed. CreateNewAccount parses both
                // port boxes with int.Parse, so it depends on the port rules having accepted that
                // text.
                CreateNewAccount();
            }
            else
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Copies the wizard's fields into the account and sets fixed defaults for settings the
        /// wizard does not ask about. For IMAP it also resolves the server folders, and it writes
        /// the account file last. The number comes from getNewAccNr at this moment, so it reflects
        /// the account files present when finish is clicked.
        /// </summary>
        private void CreateNewAccount ()
        {

            account.AccountName = tbAccName.Text;
            account.AccountNr = getNewAccNr();
            account.OwnerName = tbOwnerName.Text;
            account.MailAddress = tbMailAddress.Text;

            // The inbox server, port, user, password and secure boxes serve both types, but only
            // the selected type's properties are set. Both types get automatic retrieval switched
            // on with an interval value of 10.
            if (radioGroupType.EditValue.ToString() == "Pop3")
            {
                account.IsImap = false;
                account.PopServer = tbInboxServer.Text;
                account.PopPort = int.Parse(tbInboxPort.Text);
                account.PopUsername = tbInboxUser.Text;
                account.PopPassword = tbInboxPass.Text;
                account.PopLeaveOnServer = chkLeave.Checked;
                account.PopGetAutomatically = true;
                account.PopInterval = 10;
                account.PopSecure = chkInboxSecure.Checked;
            }
            else
            {
                account.IsImap = true;
                account.ImapServer = tbInboxServer.Text;
                account.ImapPort = int.Parse(tbInboxPort.Text);
                account.ImapUser = tbInboxUser.Text;
                account.ImapPass = tbInboxPass.Text;
                account.ImapSynchAuto = true;
                account.ImapSecure = chkInboxSecure.Checked;
                account.ImapInterval = 10;
                account.ImapOffline = false;
            }

            account.SmtpServer = tbSmtpServer.Text;
            account.SmtpPort = int.Parse(tbSmtpPort.Text);
            account.SmtpNeedsAuth = chkSmtpNeedsAuth.Checked;
            // Without authentication, the SMTP credentials are stored as empty strings. With it,
            // the same-credentials option copies account.PopUsername and account.PopPassword. For
            // an IMAP account those values come only from tbPopUser_EditValueChanged and
            // tbPopPass_EditValueChanged, because the IMAP branch above sets only the Imap
            // properties.
            if (!account.SmtpNeedsAuth)
            {
                account.SmtpUserName = "";
                account.SmtpPassword = "";
            }
            else
            {
                if (radioSame.Checked)
                {
                    account.SmtpUserName = account.PopUsername;
                    account.SmtpPassword = account.PopPassword;
                }
                else
                {
                    account.SmtpUserName = tbSmtpUser.Text;
                    account.SmtpPassword = tbSmtpPass.Text;
                }
            }
            account.SmtpSecure = chkSmtpSecure.Checked;

            // createSig returns RTF text, and the signature is stored in that form.
            account.Sig = createSig();

            account.UseSigNew = chkSigNew.Checked;
            account.UseSigReply = chkSigRep.Checked;
            account.UseSigFwd = chkSigFwd.Checked;

            account.ReceiveOnStart = true;
            account.RequestReadReceipt = false;
            account.RequestDeliveryReceipt = false;
            account.RespondReadReceipt = MailAccount.receiptOptions.never;
            account.UseHtml = true;

            // The account created while the application's account list is empty becomes the
            // default one.
            if (EmailApp.Instance.AccountList.Count < 1)
                account.IsDefault = true;
            else
                account.IsDefault = false;

            // The folder names are resolved and saved into the account before the event fires and
            // before WriteAccountFile, so the written file includes them. If the server cannot be
            // reached, createSpecialImapFolder logs the error and the account is still written.
            if (account.IsImap)
            {
                createSpecialImapFolder();

                if (ImapAccountCreated != null)
                {
                    ImapAccountCreated(null, null);
                }
            }
            
            account.WriteAccountFile();
        }

        /// <summary>
        /// Builds the stored signature in a separate RichEditControl from a copy of the editor's
        /// RTF. The text is wrapped in [SIG] at the start and [\SIG] at the end unless these
        /// markers are already present. Each marker is then hidden and set to Arial 11. Example: an
        /// editor holding Regards yields [SIG]Regards[\SIG] with both markers hidden, returned as
        /// RTF.
        /// </summary>
        private string createSig()
        {
            string sigPrefix = "[SIG]";
            string sigPostfix = "[\\SIG]";
            RichEditControl tmpRtf = new RichEditControl();

            tmpRtf.Document.InsertRtfText(tmpRtf.Document.Range.Start, recSig.Document.GetRtfText(recSig.Document.Range));

            //falls das Sig-Markup noch nicht im Text enthalten ist, jetzt einfügen:
            DocumentRange[] drArray = tmpRtf.Document.FindAll(sigPrefix, SearchOptions.CaseSensitive);
            // A marker that already appears anywhere in the text counts as present, so no second
            // one is inserted, even if that marker is not at the start or end.
            if (drArray.Length == 0)
            {
                tmpRtf.Document.InsertText(tmpRtf.Document.Range.Start, sigPrefix);
            }
            DocumentRange[] drArray2 = tmpRtf.Document.FindAll(sigPostfix, SearchOptions.CaseSensitive);
            if (drArray2.Length == 0)
            {
                tmpRtf.Document.InsertText(tmpRtf.Document.Range.End, sigPostfix);
            }

            //Sicherstellen, dass das Signatur-markup nicht zu sehen ist...:
            DocumentRange[] drArray3 = tmpRtf.Document.FindAll(sigPrefix, SearchOptions.CaseSensitive);
            // The hidden formatting is applied only when exactly one occurrence is found. With two
            // or more occurrences, none of them is hidden.
            if (drArray3.Length == 1)
            {
                CharacterProperties cp = tmpRtf.Document.BeginUpdateCharacters(drArray3[0]);
                cp.Hidden = true;
                cp.FontName = "Arial";
                cp.FontSize = 11;
                tmpRtf.Document.EndUpdateCharacters(cp);
            }
            DocumentRange[] drArray4 = tmpRtf.Document.FindAll(sigPostfix, SearchOptions.CaseSensitive);
            if (drArray4.Length == 1)
            {
                CharacterProperties cp = tmpRtf.Document.BeginUpdateCharacters(drArray4[0]);
                cp.Hidden = true;
                cp.FontName = "Arial";
                cp.FontSize = 11;
                tmpRtf.Document.EndUpdateCharacters(cp);
            }
       
            return tmpRtf.Document.GetRtfText(tmpRtf.Document.Range);
        }
 
        /// <summary>
        /// Applies one format to the whole signature document. The characters become Arial 11,
        /// black on white, with no bold, italic, strikeout, subscript, superscript or underline.
        /// The paragraphs become left aligned with no indents. It is called once at load, so the
        /// editor starts from this format.
        /// </summary>
        private void formatRichEditControl()
        {
            CharacterProperties cp;
            cp = recSig.Document.BeginUpdateCharacters(recSig.Document.Range);
            cp.FontName = "Arial";
            cp.FontSize = 11f;
            cp.Bold = false;
            cp.Italic = false;
            cp.Strikeout = StrikeoutType.None;
            cp.Subscript = false;
            cp.Superscript = false;
            cp.Underline = UnderlineType.None;
            cp.ForeColor = Color.Black;
            cp.BackColor = Color.White;
            recSig.Document.EndUpdateCharacters(cp);

            ParagraphProperties pp = recSig.Document.BeginUpdateParagraphs(recSig.Document.Range);
            pp.Alignment = ParagraphAlignment.Left;
            pp.LeftIndent = 0f;
            pp.RightIndent = 0f;
            recSig.Document.EndUpdateParagraphs(pp);
        }

        /// <summary>
        /// Finds the drafts, sent and trash folders on the IMAP server, creates any that are not
        /// found and stores their full names in the account. A wait cursor shows while it runs, and
        /// the connection from EmailApp.GetImap is disconnected in finally whether or not the work
        /// succeeded. Any exception outside the per-folder creation attempts is logged and leaves
        /// the account's folder names unassigned.
        /// </summary>
        private void createSpecialImapFolder()
        {
            Cursor.Current = Cursors.WaitCursor;
            Rebex.Net.Imap imap = null;
            try
            {
                imap = EmailApp.GetImap(account);
                string name = MailAccount.DefaultImapDraftsFolder;
                string name1 = MailAccount.DefaultImapSentFolder;
                string name2 = MailAccount.DefaultImapDeletedFolder;

                string strReturnDraft = "";
                string strReturnSent = "";
                string strReturnDeleted = "";
                string rootDir = "";

                ImapFolderCollection folderList = imap.GetFolderList("", ImapFolderListMode.All, true);
                foreach (ImapFolder folder in folderList)
                {

                    //Rebex  bietet eine RFC-konforme Erkennung der Sonder-Ordner an, 
                    //allerdings funktioniert das nicht mit allen IMAP-Provider
                    
                    if (folder.CanContainInferiors && rootDir == "")
                    {
                        // rootDir keeps the first folder in list order that may contain
                        // subfolders. It is used only as the parent in the second creation attempt
                        // for a missing folder.
                        rootDir = folder.Name;
                    }

                    // Within one folder, the Purpose check runs first and the name-suffix check
                    // second, so a suffix match overwrites a purpose match. Later folders in the
                    // list also overwrite earlier ones. Example: if a folder with purpose Sent is
                    // listed before another whose name ends with the default sent name, the later
                    // folder is kept.
                    if (folder.Purpose == "Trash")
                        strReturnDeleted = folder.Name;
                    else if (folder.Purpose == "Sent")
                        strReturnSent = folder.Name;
                    else if (folder.Purpose == "Drafts")
                        strReturnDraft = folder.Name;

                    
                    //Fallback falls RFC-konforme Erkennung nicht funktioniert:

                    if (folder.Name.EndsWith(name))
                        strReturnDraft = folder.Name;
                    else if (folder.Name.EndsWith(name1))
                        strReturnSent = folder.Name;
                    else if (folder.Name.EndsWith(name2))
                        strReturnDeleted = folder.Name;
                    
                }//foreach

                   
                //Entwürfe:
                if (strReturnDraft == "")
                {
                    //ERster Versuch: einfach ohne Delim
                    try
                    {
                        // The first attempt uses the bare default name at the top level. If the
                        // check or creation throws, the second attempt nests the folder under
                        // rootDir using the account's delimiter. For example, a rootDir of INBOX
                        // and a slash delimiter give INBOX/ followed by the default drafts name.
                        // If both attempts fail, the name stays empty and the failure is logged.
                        if (!imap.FolderExists(name))
                        {
                            imap.CreateFolder(name);
                        }
                        strReturnDraft = name;
                    }
                    catch
                    {

                        //zweiter Versuch: mit root/Delim
                        try
                        {
                            string newname = rootDir + account.ImapDelimiter + name;
                            if (!imap.FolderExists(newname))
                            {
                                imap.CreateFolder(newname);
                            }
                            strReturnDraft = newname;
                        }
                        catch (Exception ex)
                        {
                            Tracer.WriteLine("AccountWizard_CreateSpecialImapFolder: Hoffnungsloser Fall; Entwurf-Ordner anlegen klappt nicht: " + ex.Message);
                        }
                        
                    }//catch
                }//if

                //Gesendet:
                if (strReturnSent == "")
                {
                    //ERster Versuch: einfach ohne Delim
                    try
                    {
                        // The sent folder gets the same two attempts, bare name first and then
                        // under rootDir, each time with its own default name.
                        if (!imap.FolderExists(name1))
                        {
                            imap.CreateFolder(name1);
                        }
                        strReturnSent = name1;
                    }
                    catch
                    {

                        //zweiter Versuch: mit root/Delim
                        try
                        {
                            string newname = rootDir + account.ImapDelimiter + name1;
                            if (!imap.FolderExists(newname))
                            {
                                imap.CreateFolder(newname);
                            }
                            strReturnSent = newname;
                        }
                        catch (Exception ex)
                        {
                            Tracer.WriteLine("AccountWizard_CreateSpecialImapFolder: Hoffnungsloser Fall; Gesendet-Ordner anlegen klappt nicht " +  ex.Message);
                        }
                        
                    }//catch
                }//if


                //Müll:
                if (strReturnDeleted == "")
                {
                    //ERster Versuch: einfach ohne Delim
                    try
                    {
                        // The trash folder gets the same two attempts with its default
                        // deleted-folder name.
                        if (!imap.FolderExists(name2))
                        {
                            imap.CreateFolder(name2);
                        }
                        strReturnDeleted = name2;
                    }
                    catch
                    {

                        //zweiter Versuch: mit root/Delim
                        try
                        {
                            string newname = rootDir + account.ImapDelimiter + name2;
                            if (!imap.FolderExists(newname))
                            {
                                imap.CreateFolder(newname);
                            }
                            strReturnDeleted = newname;
                        }
                        catch (Exception ex)
                        {
                            Tracer.WriteLine("AccountWizard_CreateSpecialImapFolder: Hoffnungsloser Fall; Müll-Ordner anlegen klappt nicht: " + ex.Message);
                        }
                        
                    }//catch
                }//if
                
                // Names are stored as resolved, so a folder whose two creation attempts both
                // failed is saved with an empty name.
                account.ImapDelFolderName = strReturnDeleted;
                account.ImapDraftFolderName = strReturnDraft;
                account.ImapSentFolderName = strReturnSent;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("AccountWizard_CreateNewAccount(): " + ex.Message);
            }
            finally
            {
                // imap is still null if GetImap threw, and in that case Disconnect is skipped.
                if (imap != null)
                    imap.Disconnect();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Chooses the next account number from the .pmac files in the account configuration
        /// directory. POP3 accounts use file names starting with 1 and a base of 1000, while IMAP
        /// accounts use names starting with 2 and a base of 2000. The largest number already used
        /// in that group is incremented. Example: if the POP3 files yield 1000 and 1003, the result
        /// is 1004.
        /// </summary>
        private int getNewAccNr()
        {
            int accNr;
            string accDir = EmailApp.Instance.ConfigAcc;
            string[] fileNames = Directory.GetFiles(accDir);

            int sidx;

            if (radioGroupType.EditValue.ToString() == "Pop3")
            {
                if (fileNames.Length == 0)
                {
                    return 1000;
                }
                else
                {
                    List<string> POP3fileNames = new List<string>();
                    for (int i = 0; i < fileNames.Length; i++)
                    {
                        // Only the part after the last backslash or slash is tested, so the
                        // directory path cannot affect the prefix check. With no separator,
                        // LastIndexOfAny gives -1 and the whole string is tested.
                        sidx = fileNames[i].LastIndexOfAny(new[] { '\\', '/' });
                        string filename = fileNames[i].Substring(sidx + 1);
                        if (filename.EndsWith(".pmac") && filename.StartsWith("1"))
                            POP3fileNames.Add(fileNames[i]);
                    }

                    // A directory holding only files of the other type, or none with the .pmac
                    // ending, lands here and gets the base number.
                    if (POP3fileNames.Count == 0)
                        return 1000;

                    // The highest number counts, whatever order GetFiles gives. A result of -1
                    // falls back to the base number.
                    POP3fileNames.Sort((x, y) => Utility.stripAccountNrFromFileName(x).CompareTo(Utility.stripAccountNrFromFileName(y)));
                    accNr = Utility.stripAccountNrFromFileName(POP3fileNames[POP3fileNames.Count - 1]);
                    if (accNr == -1)
                    {
                        return 1000;
                    }
                    accNr++;
                    return accNr;
                }
            }
            else
            {
                // The IMAP branch mirrors the POP3 one, using prefix 2 and base 2000.
                if (fileNames.Length == 0)
                {
                    return 2000;
                }
                else
                {
                    List<string> IMAPfileNames = new List<string>();
                    for (int i = 0; i < fileNames.Length; i++)
                    {
                        sidx = fileNames[i].LastIndexOfAny(new[] { '\\', '/' });
                        string filename = fileNames[i].Substring(sidx + 1);
                        if (filename.EndsWith(".pmac") && filename.StartsWith("2"))
                            IMAPfileNames.Add(fileNames[i]);
                    }

                    if (IMAPfileNames.Count == 0)
                        return 2000;

                    IMAPfileNames.Sort((x, y) => Utility.stripAccountNrFromFileName(x).CompareTo(Utility.stripAccountNrFromFileName(y)));
                    accNr = Utility.stripAccountNrFromFileName(IMAPfileNames[IMAPfileNames.Count - 1]);
                    if (accNr == -1)
                    {
                        return 2000;
                    }
                    accNr++;
                    return accNr;
                }
            }
        }

        /// <summary>
        /// Copies the edited text into account.PopUsername and into the SMTP user box. That way the
        /// SMTP box starts with the inbox user if separate credentials are chosen, and the
        /// same-credentials branch of CreateNewAccount can read the value from the account.
        /// </summary>
        private void tbPopUser_EditValueChanged(object sender, EventArgs e)
        {
            account.PopUsername = (sender as TextEdit).Text;
            tbSmtpUser.Text = (sender as TextEdit).Text;
        }

        /// <summary>
        /// Does the same for the password: it goes into account.PopPassword and the SMTP password
        /// box.
        /// </summary>
        private void tbPopPass_EditValueChanged(object sender, EventArgs e)
        {
            account.PopPassword = (sender as TextEdit).Text;
            tbSmtpPass.Text = (sender as TextEdit).Text;
        }

        /// <summary>
        /// Reacts to the credential choice. The SMTP user and password boxes are enabled only while
        /// the same-credentials option is not checked.
        /// </summary>
        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            if (radioSame.Checked)
            {
                setSmtpAuthSection(false);
            }
            else
            {
                setSmtpAuthSection(true);
            }
        }
    }
}
