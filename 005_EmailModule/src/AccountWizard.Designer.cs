using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraWizard;

namespace EmailModule
{
    public partial class AccountWizard
    {
        /// <summary>
        /// The wizard's pages: welcome; name and address; the inbox server (POP3 or IMAP); the SMTP
        /// server; the signature; done. Each page stacks its labels and fields in a layout control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizardControl1 = new WizardControl();
            this.welcomeWizardPage1 = new WelcomeWizardPage();
            this.wizardPage1 = new WizardPage();
            this.wizardPage2 = new WizardPage();
            this.wizardPage3 = new WizardPage();
            this.wizardPage4 = new WizardPage();
            this.completionWizardPage1 = new CompletionWizardPage();
            this.layoutControl1 = new LayoutControl();
            this.layoutControl2 = new LayoutControl();
            this.layoutControl3 = new LayoutControl();
            this.layoutControl4 = new LayoutControl();
            this.layoutControl5 = new LayoutControl();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.dxValidationProvider2 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.dxValidationProvider3 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);

            this.lblWelcome = new LabelControl { Name = "lblWelcome", Text = "This wizard sets up a new e-mail account." };
            this.lblUserName = new LabelControl { Name = "lblUserName", Text = "Your name:" };
            this.tbOwnerName = new TextEdit { Name = "tbOwnerName" };
            this.lblExOwner = new LabelControl { Name = "lblExOwner", Text = "e.g. John Smith" };
            this.lblAccName = new LabelControl { Name = "lblAccName", Text = "Account name:" };
            this.tbAccName = new TextEdit { Name = "tbAccName" };
            this.lblExAccName = new LabelControl { Name = "lblExAccName", Text = "e.g. Office" };
            this.lblMailAddress = new LabelControl { Name = "lblMailAddress", Text = "E-mail address:" };
            this.tbMailAddress = new TextEdit { Name = "tbMailAddress" };
            this.lblExAddress = new LabelControl { Name = "lblExAddress", Text = "e.g. john.smith@example.com" };

            this.radioGroupType = new RadioGroup { Name = "radioGroupType" };
            this.radioGroupType.Properties.Items.Add(new RadioGroupItem("Pop3", "POP3"));
            this.radioGroupType.Properties.Items.Add(new RadioGroupItem("Imap", "IMAP"));
            this.labelControl1 = new LabelControl { Name = "labelControl1", Text = "Incoming mail server:" };
            this.lblPopServer = new LabelControl { Name = "lblPopServer", Text = "Server:" };
            this.tbInboxServer = new TextEdit { Name = "tbInboxServer" };
            this.lblExPopServer = new LabelControl { Name = "lblExPopServer", Text = "e.g. mail.example.com" };
            this.lblPopPort = new LabelControl { Name = "lblPopPort", Text = "Port:" };
            this.tbInboxPort = new TextEdit { Name = "tbInboxPort" };
            this.chkInboxSecure = new CheckEdit { Name = "chkInboxSecure" };
            this.chkInboxSecure.Properties.Caption = "Secure connection (SSL)";
            this.lblPopUser = new LabelControl { Name = "lblPopUser", Text = "User name:" };
            this.tbInboxUser = new TextEdit { Name = "tbInboxUser" };
            this.lblPopPass = new LabelControl { Name = "lblPopPass", Text = "Password:" };
            this.tbInboxPass = new TextEdit { Name = "tbInboxPass" };
            this.tbInboxPass.Properties.PasswordChar = '*';
            this.chkLeave = new CheckBox { Name = "chkLeave", Text = "Leave mails on the server", AutoSize = true };

            this.lblSmtpServer = new LabelControl { Name = "lblSmtpServer", Text = "Outgoing mail server (SMTP):" };
            this.tbSmtpServer = new TextEdit { Name = "tbSmtpServer" };
            this.lblExSmtpServer = new LabelControl { Name = "lblExSmtpServer", Text = "e.g. smtp.example.com" };
            this.lblSmtpPort = new LabelControl { Name = "lblSmtpPort", Text = "Port:" };
            this.tbSmtpPort = new TextEdit { Name = "tbSmtpPort" };
            this.chkSmtpSecure = new CheckEdit { Name = "chkSmtpSecure" };
            this.chkSmtpSecure.Properties.Caption = "Secure connection (STARTTLS)";
            this.chkSmtpNeedsAuth = new CheckEdit { Name = "chkSmtpNeedsAuth" };
            this.chkSmtpNeedsAuth.Properties.Caption = "The server needs a login";
            this.panel1 = new Panel { Name = "panel1", Height = 48 };
            this.radioSame = new RadioButton { Name = "radioSame", Text = "Same login as the incoming server", AutoSize = true, Top = 2 };
            this.radioDiff = new RadioButton { Name = "radioDiff", Text = "Other login:", AutoSize = true, Top = 24 };
            this.panel1.Controls.Add(this.radioSame);
            this.panel1.Controls.Add(this.radioDiff);
            this.lblSmtpUser = new LabelControl { Name = "lblSmtpUser", Text = "User name:" };
            this.tbSmtpUser = new TextEdit { Name = "tbSmtpUser" };
            this.lblSmtpPass = new LabelControl { Name = "lblSmtpPass", Text = "Password:" };
            this.tbSmtpPass = new TextEdit { Name = "tbSmtpPass" };
            this.tbSmtpPass.Properties.PasswordChar = '*';

            this.lblUseSig = new LabelControl { Name = "lblUseSig", Text = "Use the signature for:" };
            this.chkSigNew = new CheckEdit { Name = "chkSigNew" };
            this.chkSigNew.Properties.Caption = "new mails";
            this.chkSigRep = new CheckEdit { Name = "chkSigRep" };
            this.chkSigRep.Properties.Caption = "replies";
            this.chkSigFwd = new CheckEdit { Name = "chkSigFwd" };
            this.chkSigFwd.Properties.Caption = "forwarded mails";
            this.recSig = new DevExpress.XtraRichEdit.RichEditControl { Name = "recSig", Height = 120 };

            // page contents
            Stack(this.layoutControl2, this.lblWelcome);
            Stack(this.layoutControl1, this.lblUserName, this.tbOwnerName, this.lblExOwner, this.lblAccName, this.tbAccName,
                this.lblExAccName, this.lblMailAddress, this.tbMailAddress, this.lblExAddress);
            Stack(this.layoutControl3, this.labelControl1, this.radioGroupType, this.lblPopServer, this.tbInboxServer, this.lblExPopServer,
                this.lblPopPort, this.tbInboxPort, this.chkInboxSecure, this.lblPopUser, this.tbInboxUser, this.lblPopPass, this.tbInboxPass);
            this.layoutControlItem26 = new LayoutControlItem(this.layoutControl3, this.chkLeave) { TextVisible = false };
            Stack(this.layoutControl4, this.lblSmtpServer, this.tbSmtpServer, this.lblExSmtpServer, this.lblSmtpPort, this.tbSmtpPort,
                this.chkSmtpSecure, this.chkSmtpNeedsAuth, this.panel1, this.lblSmtpUser, this.tbSmtpUser, this.lblSmtpPass, this.tbSmtpPass);
            Stack(this.layoutControl5, this.recSig, this.lblUseSig, this.chkSigNew, this.chkSigRep, this.chkSigFwd);

            Page(this.welcomeWizardPage1, "Welcome", this.layoutControl2);
            Page(this.wizardPage1, "Your name and e-mail address", this.layoutControl1);
            Page(this.wizardPage2, "Incoming mail", this.layoutControl3);
            Page(this.wizardPage3, "Outgoing mail", this.layoutControl4);
            Page(this.wizardPage4, "Signature", this.layoutControl5);
            Page(this.completionWizardPage1, "Done", null);
            this.completionWizardPage1.FinishText = "The account is set up.";
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Dock = DockStyle.Fill;
            this.wizardControl1.Pages.AddRange(new BaseWizardPage[] {
                this.welcomeWizardPage1, this.wizardPage1, this.wizardPage2, this.wizardPage3, this.wizardPage4, this.completionWizardPage1 });

            // events
            this.wizardPage1.PageValidating += new WizardPageValidatingEventHandler(this.wizardPage1_PageValidating);
            this.wizardPage2.PageValidating += new WizardPageValidatingEventHandler(this.wizardPage2_PageValidating);
            this.wizardPage3.PageValidating += new WizardPageValidatingEventHandler(this.wizardPage3_PageValidating);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            this.radioGroupType.SelectedIndexChanged += new System.EventHandler(this.radioGroupType_SelectedIndexChanged);
            this.chkInboxSecure.CheckedChanged += new System.EventHandler(this.chkPopSecure_CheckedChanged);
            this.chkSmtpSecure.CheckedChanged += new System.EventHandler(this.chkSmtpSecure_CheckedChanged);
            this.chkSmtpNeedsAuth.CheckedChanged += new System.EventHandler(this.chkSmtpNeedsAuth_CheckedChanged);
            this.tbInboxUser.EditValueChanged += new System.EventHandler(this.tbPopUser_EditValueChanged);
            this.tbInboxPass.EditValueChanged += new System.EventHandler(this.tbPopPass_EditValueChanged);
            this.radioSame.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            this.radioDiff.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);

            this.ClientSize = new System.Drawing.Size(520, 460);
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "New e-mail account";
            this.Load += new System.EventHandler(this.AccountWizard_Load);
        }

        private static void Stack(LayoutControl layout, params Control[] controls)
        {
            layout.Dock = DockStyle.Fill;
            foreach (Control c in controls)
                new LayoutControlItem(layout, c) { TextVisible = false };
        }

        private static void Page(BaseWizardPage page, string text, LayoutControl content)
        {
            page.Text = text;
            if (content != null)
                page.Controls.Add(content);
        }
    }
}
