/*
 * A form that shows one mail account's settings in editors, sets validation rules on them and
 * loads an RTF signature for editing. The caller assigns Account, and usually IsOpening, before
 * the load handler runs. AccountInfo_Load then copies the account into the controls, choosing the
 * IMAP or POP3 layout, and attaches validation rules that are built from the same account. Edited
 * values are read back through the public editors, the Signature property and getTrackingResponse.
 * The static insertSig trims a stored signature to the text between its [SIG] and [\SIG] markers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Rebex.Mail;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;
using static EmailModule.AccountWizard;

namespace EmailModule
{
    public partial class Konto : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The account being shown. It may be null, in which case loadAccountData fills nothing,
        /// but setValidationRules still passes it to the address and folder-name rules.
        /// </summary>
        MailAccount account;
        /// <summary>
        /// Set from outside through IsOpening; AccountInfo_Load sets it back to false only after
        /// the editors are filled and the rules attached.
        /// </summary>
        private bool isOpening;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private System.Windows.Forms.Label lblInbox;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private System.Windows.Forms.Label lblOutbox;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        public System.Windows.Forms.RadioButton radioDiff;
        public System.Windows.Forms.RadioButton radioSame;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem14;
        /// <summary>
        /// The rules are split across three providers: provider 1 checks the mail address, provider
        /// 2 checks both ports and the download interval, and provider 3 checks the three IMAP
        /// folder names.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider2;
        public DevExpress.XtraEditors.TextEdit tbAddress;
        public DevExpress.XtraEditors.TextEdit tbOwnerName;
        public DevExpress.XtraEditors.TextEdit tbAccountName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        public DevExpress.XtraEditors.TextEdit tbSmtpPass;
        public DevExpress.XtraEditors.TextEdit tbSmtpUser;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        public DevExpress.XtraEditors.TextEdit tbSmtpServer;
        public DevExpress.XtraEditors.TextEdit tbSmtpPort;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        public DevExpress.XtraEditors.TextEdit tbInboxPort;
        public DevExpress.XtraEditors.TextEdit tbInboxServer;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem16;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        public DevExpress.XtraEditors.CheckEdit chkSmtpNeedsAuth;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem17;
        public DevExpress.XtraEditors.TextEdit tbInterval;
        public DevExpress.XtraEditors.CheckEdit chkInboxGetAuto;
        private DevExpress.XtraEditors.LabelControl lblUseSig;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem18;
        public DevExpress.XtraEditors.CheckEdit chkSigFwd;
        public DevExpress.XtraEditors.CheckEdit chkSigReply;
        public DevExpress.XtraEditors.CheckEdit chkSigNew;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraEditors.LabelControl lblPopPort;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraEditors.LabelControl lblPopServer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraEditors.LabelControl lblExPopServer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.LabelControl lblPopUser;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraEditors.LabelControl lblPopPass;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        public DevExpress.XtraEditors.TextEdit tbInboxUser;
        public DevExpress.XtraEditors.TextEdit tbInboxPass;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem11;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem37;
        public DevExpress.XtraEditors.CheckEdit chkLeaveOnServer;
        private DevExpress.XtraEditors.LabelControl lblSmtpPort;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraEditors.LabelControl lblExSmptServer;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraEditors.LabelControl lblSmtpUser;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem22;
        private DevExpress.XtraEditors.LabelControl lblSmtpPass;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem24;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem25;
        private DevExpress.XtraEditors.LabelControl lblAccountName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem38;
        private DevExpress.XtraEditors.LabelControl lblOwnerName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.LabelControl lblAddress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem26;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem27;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem28;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem29;
        private DevExpress.XtraEditors.LabelControl lblExAddress;
        private DevExpress.XtraEditors.LabelControl lblExOwner;
        private DevExpress.XtraEditors.LabelControl lblExAccName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem39;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem30;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem31;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem40;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem41;
        public DevExpress.XtraEditors.CheckEdit chkInboxSecure;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem42;
        public DevExpress.XtraEditors.CheckEdit chkSmtpSecure;
        private DevExpress.XtraEditors.LabelControl lblAccountType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem43;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem45;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem46;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem33;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem34;
        public DevExpress.XtraEditors.CheckEdit chkImapSaveDraftsOnServer;
        public DevExpress.XtraEditors.CheckEdit chkImapSaveSentOnServer;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem47;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem48;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem35;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem49;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem50;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem51;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem52;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem36;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem37;
        public DevExpress.XtraEditors.TextEdit tbImapDraftsFolder;
        public DevExpress.XtraEditors.TextEdit tbImapSentFolder;
        public DevExpress.XtraEditors.TextEdit tbImapTrashFolder;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem38;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem53;
        public DevExpress.XtraEditors.CheckEdit chkReceiveOnStart;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem39;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem40;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem54;
        public DevExpress.XtraEditors.CheckEdit chkImapOffline;
        private DevExpress.XtraEditors.LabelControl lblSaveOnServer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem55;
        private DevExpress.XtraEditors.LabelControl lblSave;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem56;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem41;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem42;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem43;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCandel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.LabelControl lblHint;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem57;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem58;
        public DevExpress.XtraEditors.LabelControl lblType;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraLayout.LayoutControl layoutControl5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem44;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem44;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem59;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem45;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem32;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem60;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem61;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem47;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem62;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem46;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem63;
        /// <summary>
        /// These three radio buttons hold the reply to incoming read-receipt requests.
        /// setTrackingResponse sets them and getTrackingResponse reads them.
        /// </summary>
        private System.Windows.Forms.RadioButton radioAsk;
        private System.Windows.Forms.RadioButton radioNever;
        private System.Windows.Forms.RadioButton radioAlways;
        public DevExpress.XtraEditors.CheckEdit chkRequestDeliveryReceipt;
        public DevExpress.XtraEditors.CheckEdit chkRequestReadReceipt;
        /// <summary>
        /// Signature editor. insertSig fills it, and the Signature property returns its content as
        /// RTF.
        /// </summary>
        private DevExpress.XtraRichEdit.RichEditControl richEditSig;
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
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem64;
        private DevExpress.XtraRichEdit.UI.RichEditBarController richEditBarController1;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraRichEdit.UI.ParagraphBar paragraphBar1;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem toggleParagraphAlignmentLeftItem1;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem toggleParagraphAlignmentCenterItem1;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem toggleParagraphAlignmentRightItem1;
        private DevExpress.XtraRichEdit.UI.IllustrationsBar illustrationsBar1;
        private DevExpress.XtraRichEdit.UI.InsertPictureItem insertPictureItem1;
        private DevExpress.XtraRichEdit.UI.ToggleMultiLevelListItem toggleMultiLevelListItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem65;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem13;
        public DevExpress.XtraEditors.CheckEdit chkUseHtml;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;

        /// <summary>
        /// Plain get/set over the account field. It must be assigned before the load handler runs,
        /// because loading and the rule setup both read it.
        /// </summary>
        public MailAccount Account
        {
            get { return account; }
            set { account = value; }
        }

        /// <summary>
        /// Plain get/set over isOpening, which the load handler resets to false when it finishes.
        /// </summary>
        public bool IsOpening
        {
            get { return isOpening; }
            set { isOpening = value; }
        }

        public string Signature
        {
            get
            {
                // Returns the whole editor as RTF. That is the text left after insertSig removed
                // everything outside the markers, plus any user edits. No [SIG] or [\SIG] markers
                // are added back.
                return richEditSig.Document.GetRtfText(richEditSig.Document.Range);
                }
        }

        public Konto()
        {
            // Builds the designer controls. No account data is touched until the load handler
            // runs.
            InitializeComponent();
        }

        private void AccountInfo_Load(object sender, EventArgs e)
        {
            // The order matters. The editors are filled first and the rules attached next.
            // isOpening is cleared last, so while both steps run it keeps the value the caller
            // gave it.
            loadAccountData();
            setValidationRules();
            isOpening = false;
        }

        private void setValidationRules()
        {
            // Every rule gets a localized error text and the Critical error type. The email and
            // IMAP folder rules are built from the current account, which may be null.
            EmailValidationRule emailvRule = new EmailValidationRule(account);
            emailvRule.ErrorText = Res.Strings.VAL_ADDRESSNOTVALID;
            emailvRule.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            dxValidationProvider1.SetValidationRule(tbAddress, emailvRule);

            // The inbox and SMTP ports each get their own PortValidationRule instance, with the
            // same error text, on the same provider.
            PortValidationRule popPortVRuleBox3 = new PortValidationRule();
            popPortVRuleBox3.ErrorText = Res.Strings.VAL_PORTNOTVALID;
            popPortVRuleBox3.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            dxValidationProvider2.SetValidationRule(tbInboxPort, popPortVRuleBox3);

            PortValidationRule popPortVRuleBox5 = new PortValidationRule();
            popPortVRuleBox5.ErrorText = Res.Strings.VAL_PORTNOTVALID;
            popPortVRuleBox5.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            dxValidationProvider2.SetValidationRule(tbSmtpPort, popPortVRuleBox5);

            DownloadIntervalValidationRule intervalVRule = new DownloadIntervalValidationRule();
            intervalVRule.ErrorText = Res.Strings.VAL_INTERVALNOTVALID;
            intervalVRule.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            dxValidationProvider2.SetValidationRule(tbInterval, intervalVRule);

            // A single rule instance is shared by the drafts, sent and trash folder editors, so
            // any state it keeps applies to all three.
            ImapFolderNameValidationRule imapFolderNameVRule = new ImapFolderNameValidationRule(account);
            imapFolderNameVRule.ErrorText = Res.Strings.VAL_EMPTYFOLDERNAME;
            imapFolderNameVRule.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            dxValidationProvider3.SetValidationRule(tbImapDraftsFolder, imapFolderNameVRule);
            dxValidationProvider3.SetValidationRule(tbImapSentFolder, imapFolderNameVRule);
            dxValidationProvider3.SetValidationRule(tbImapTrashFolder, imapFolderNameVRule);
        }

        private void loadAccountData()
        {
            // With no account, every editor keeps its designer default and the IMAP/POP3 tab
            // switching below is skipped.
            if (account != null)
            {
                tbAccountName.Text = account.AccountName;
                tbOwnerName.Text = account.OwnerName;
                tbAddress.Text = account.MailAddress;

                insertSig(richEditSig, account.Sig);
                chkSigNew.Checked = account.UseSigNew;
                chkSigReply.Checked = account.UseSigReply;
                chkSigFwd.Checked = account.UseSigFwd;

                // IMAP and POP3 share the same inbox editors (server, port, user, password,
                // auto-get, interval, secure). Only the account fields they are filled from
                // differ.
                if (account.IsImap)
                {
                    // IMAP has no leave-on-server option, so both this layout item and the
                    // checkbox itself are hidden.
                    layoutControlItem37.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    lblType.Text = "Imap";
                    tbInboxServer.Text = account.ImapServer;
                    tbInboxPort.Text = account.ImapPort.ToString();
                    tbInboxUser.Text = account.ImapUser;
                    tbInboxPass.Text = account.ImapPass;
                    chkInboxGetAuto.Checked = account.ImapSynchAuto;
                    tbInterval.Text = account.ImapInterval.ToString();
                    chkInboxSecure.Checked = account.ImapSecure;
                    chkLeaveOnServer.Visible = false;
                    chkImapSaveDraftsOnServer.Checked = account.ImapSaveDraftsOnServer;
                    chkImapSaveSentOnServer.Checked = account.ImapSaveSentOnServer;
                    // The server's folder delimiter is shown as "/". For example, with delimiter
                    // "." the folder "INBOX.Sent" appears as "INBOX/Sent".
                    tbImapDraftsFolder.Text = account.ImapDraftFolderName.Replace(account.ImapDelimiter, "/");
                    tbImapSentFolder.Text = account.ImapSentFolderName.Replace(account.ImapDelimiter, "/");
                    tbImapTrashFolder.Text = account.ImapDelFolderName.Replace(account.ImapDelimiter, "/");
                    // The drafts and sent folder names can be edited only when their
                    // save-on-server flag was set when the form loaded. The trash folder editor is
                    // always left enabled here.
                    tbImapDraftsFolder.Enabled = account.ImapSaveDraftsOnServer;
                    tbImapSentFolder.Enabled = account.ImapSaveSentOnServer;
                    chkImapOffline.Checked = account.ImapOffline;

                    // Tab page 4 is shown only for IMAP accounts and tab page 5 only for POP3
                    // accounts, so just one of them is visible once loading ends.
                    xtraTabPage4.PageVisible = true;
                    xtraTabPage5.PageVisible = false;
                }
                else
                {
                    // The POP3 branch turns layoutControlItem37 and the leave-on-server checkbox
                    // back on, undoing the IMAP branch when the same form is reused.
                    lblType.Text = "Pop3";
                    layoutControlItem37.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    tbInboxServer.Text = account.PopServer;
                    tbInboxPort.Text = account.PopPort.ToString();
                    tbInboxUser.Text = account.PopUsername;
                    tbInboxPass.Text = account.PopPassword;
                    chkLeaveOnServer.Checked = account.PopLeaveOnServer;
                    chkInboxGetAuto.Checked = account.PopGetAutomatically;
                    tbInterval.Text = account.PopInterval.ToString();
                    chkInboxSecure.Checked = account.PopSecure;
                    chkLeaveOnServer.Visible = true;
                    // The receipt request flags and the incoming-receipt response are loaded only
                    // for POP3 accounts.
                    chkRequestReadReceipt.Checked = account.RequestReadReceipt;
                    chkRequestDeliveryReceipt.Checked = account.RequestDeliveryReceipt;
                    setTrackingResponse(account.RespondReadReceipt);

                    xtraTabPage4.PageVisible = false;
                    xtraTabPage5.PageVisible = true;
                }

                // The SMTP settings and the general flags below apply to both account types.
                tbSmtpServer.Text = account.SmtpServer;
                tbSmtpPort.Text = account.SmtpPort.ToString();
                tbSmtpUser.Text = account.SmtpUserName;
                tbSmtpPass.Text = account.SmtpPassword;
                chkSmtpNeedsAuth.Checked = account.SmtpNeedsAuth;
                // When SMTP needs no authentication, this disables the SMTP user and password
                // editors and also both the same/different-credentials radio buttons.
                setNeedsAuthSection(account.SmtpNeedsAuth);
                chkSmtpSecure.Checked = account.SmtpSecure;
                chkReceiveOnStart.Checked = account.ReceiveOnStart;
                chkUseHtml.Checked = account.UseHtml;

                // The POP3 fields are compared for both account types. Example: PopUsername "bob"
                // and SmtpUserName "bob" with equal passwords select radioSame, and any difference
                // selects radioDiff. String == compares by value, so two nulls also count as
                // equal.
                if (account.PopUsername == account.SmtpUserName && account.PopPassword == account.SmtpPassword)
                {
                    radioSame.Checked = true;
                }
                else
                {
                    radioDiff.Checked = true;
                }

                // Refreshes the layout item whose visibility was changed in one of the branches
                // above.
                layoutControlItem37.Update();
            }
        }

        /// <summary>
        /// Loads a stored RTF signature into the editor (the dialog's, or the mail editor's for its
        /// text) and keeps only the text between the [SIG] and [\SIG] markers.
        /// </summary>
        internal static void insertSig(RichEditControl richEditSig, string sig)
        {
            // Empties the editor so that nothing from an earlier call stays ahead of the inserted
            // signature.
            richEditSig.Document.Delete(richEditSig.Document.Range);

            // Resets the character formatting of the emptied document to a fixed default: Arial
            // 11, black on white, with no bold, italic, underline, strikeout, subscript or
            // superscript.
            DevExpress.XtraRichEdit.API.Native.CharacterProperties cp = richEditSig.Document.BeginUpdateCharacters(richEditSig.Document.Range);
            cp.FontName = "Arial";
            cp.FontSize = 11;
            cp.Bold = false;
            cp.Italic = false;
            cp.Strikeout = DevExpress.XtraRichEdit.API.Native.StrikeoutType.None;
            cp.Subscript = false;
            cp.Superscript = false;
            cp.Underline = DevExpress.XtraRichEdit.API.Native.UnderlineType.None;
            cp.ForeColor = Color.Black;
            cp.BackColor = Color.White;
            richEditSig.Document.EndUpdateCharacters(cp);

            // Also resets paragraph alignment and indents to left and zero before the stored text
            // goes in.
            DevExpress.XtraRichEdit.API.Native.ParagraphProperties pp = richEditSig.Document.BeginUpdateParagraphs(richEditSig.Document.Range);

            pp.Alignment = DevExpress.XtraRichEdit.API.Native.ParagraphAlignment.Left;
            pp.LeftIndent = 0;
            pp.RightIndent = 0;

            richEditSig.Document.EndUpdateParagraphs(pp);

            try
            {
                string start = "[SIG]";
                string end = @"[\SIG]";

                // Inserts the stored text as RTF at position 0. If the text is not valid RTF, or
                // any later step throws, the catch below replaces everything with the raw string.
                richEditSig.Document.InsertRtfText(richEditSig.Document.Range.Start, sig);

                // Clears the Hidden attribute on everything inserted, so text the stored RTF had
                // marked hidden becomes visible.
                DevExpress.XtraRichEdit.API.Native.CharacterProperties cp2 = richEditSig.Document.BeginUpdateCharacters(richEditSig.Document.Range);
                cp2.Hidden = false;
                richEditSig.Document.EndUpdateCharacters(cp2);

                // Both searches are case-sensitive and match the literal markers "[SIG]" and
                // "[\SIG]".
                DevExpress.XtraRichEdit.API.Native.DocumentRange[] ranges1 = richEditSig.Document.FindAll(start, DevExpress.XtraRichEdit.API.Native.SearchOptions.CaseSensitive);
                DevExpress.XtraRichEdit.API.Native.DocumentRange[] ranges2 = richEditSig.Document.FindAll(end, DevExpress.XtraRichEdit.API.Native.SearchOptions.CaseSensitive);

                // The head is trimmed only when exactly one [SIG] is found. With no marker, or
                // with two or more, all text before the signature stays.
                if (ranges1.Length == 1)
                {
                    // Deletes from 0 through the end of the marker, so the marker goes too.
                    // Example: in "abc[SIG]Hi[\SIG]x" the [SIG] marker ends at 8, and deleting
                    // range (0, 8) leaves "Hi[\SIG]x".
                    int count = ranges1[0].End.ToInt();

                    DevExpress.XtraRichEdit.API.Native.DocumentRange range = richEditSig.Document.CreateRange(0, count);

                    richEditSig.Document.Delete(range);
                }

                // The tail is trimmed only when exactly one [\SIG] marker is found. Its position
                // comes from a new search made after the head was deleted.
                ranges2 = richEditSig.Document.FindAll(end, DevExpress.XtraRichEdit.API.Native.SearchOptions.CaseSensitive);
                if (ranges2.Length == 1)
                {
                    // The tail runs from the start of [\SIG] to the document end. Example: if
                    // "Hi[\SIG]x" ends at 9 and the marker starts at 2, then 9 - 2 = 7 characters
                    // are removed, leaving "Hi".
                    int all = richEditSig.Document.Range.End.ToInt();
                    int endStart = ranges2[0].Start.ToInt();

                    int length = all - endStart;

                    DevExpress.XtraRichEdit.API.Native.DocumentRange range2 = richEditSig.Document.CreateRange(endStart, length);

                    richEditSig.Document.Delete(range2);
                }

                // Puts the caret after the signature text that remains.
                richEditSig.Document.CaretPosition = richEditSig.Document.Range.End;
            }
            catch
            {
                // Fallback for any exception in the try block: the editor is cleared and the
                // string is inserted as plain text. No marker trimming happens, so any RTF control
                // words and markers are shown as they are.
                richEditSig.Document.Delete(richEditSig.Document.Range);
                richEditSig.Document.InsertText(richEditSig.Document.Range.Start, sig);
            }
        }

        /// <summary>
        /// Maps the stored receipt option onto the three radio buttons. Any value other than always
        /// or ask selects radioNever.
        /// </summary>
        private void setTrackingResponse(MailAccount.receiptOptions receiptOptions)
        {
            if (receiptOptions == MailAccount.receiptOptions.always)
                radioAlways.Checked = true;
            else if (receiptOptions == MailAccount.receiptOptions.ask)
                radioAsk.Checked = true;
            else
                radioNever.Checked = true;
        }

        /// <summary>
        /// Reverse of setTrackingResponse: always is chosen first, then ask. If neither is checked,
        /// including when no button is checked at all, the result is never.
        /// </summary>
        public MailAccount.receiptOptions getTrackingResponse
        {
            get
            {
                if (radioAlways.Checked)
                {
                    return MailAccount.receiptOptions.always;
                }
                else if (radioAsk.Checked)
                {
                    return MailAccount.receiptOptions.ask;
                }
                else
                {
                    return MailAccount.receiptOptions.never;
                }
            }
        }

        /// <summary>
        /// Enables or disables just the SMTP user and password editors and their labels. Unlike
        /// setNeedsAuthSection, it leaves the same/different radio buttons as they are.
        /// </summary>
        private void setSmtpAuthSection(bool status)
        {
            tbSmtpPass.Enabled = status;
            tbSmtpUser.Enabled = status;
            lblSmtpPass.Enabled = status;
            lblSmtpUser.Enabled = status;
        }

        /// <summary>
        /// Used by loadAccountData with the SmtpNeedsAuth flag. It enables or disables the
        /// credential-choice radios together with the SMTP user and password editors and their
        /// labels.
        /// </summary>
        private void setNeedsAuthSection(bool status)
        {
            radioDiff.Enabled = status;
            radioSame.Enabled = status;
            tbSmtpPass.Enabled = status;
            tbSmtpUser.Enabled = status;
            lblSmtpPass.Enabled = status;
            lblSmtpUser.Enabled = status;
        }

    }
}
