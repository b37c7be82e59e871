/*
 * Lays out a printable memo of mail messages with DevExpress XtraReports. Each message gets a
 * detail band showing date, sender, recipients, CC, subject, attachments and body, and each page
 * gets a footer with a rule line and page info. Labels are bound to MailMessage properties by
 * name, and the optional Account supplies the bold heading line. BeforePrint handlers adjust each
 * row as it prints: they fill in the account name, suppress the CC and attachment captions when
 * those fields are empty, join attachment file names one per line, and replace HTML bodies with
 * stripped text.
 */
#region Using directives

using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using Rebex.Mail;
using System.Drawing.Printing;
using System.Threading;

#endregion

namespace EmailModule.Reports
{
	/// <summary>
	/// Printable memo layout for a mail message.
	/// </summary>
	public class EmailMemo : DevExpress.XtraReports.UI.XtraReport
	{
		/// <summary>
		/// Owns the binding source created against it in InitializeComponent, so disposing this
		/// container also releases that source.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
		private DevExpress.XtraReports.UI.XRLabel xrLabelAccount;
		private DevExpress.XtraReports.UI.XRLine xrLine1;
		private DevExpress.XtraReports.UI.XRLabel xrLabelFromCaption;
		private DevExpress.XtraReports.UI.XRLabel xrLabelToCation;
		private DevExpress.XtraReports.UI.XRLabel xrLabelCCCaption;
		private DevExpress.XtraReports.UI.XRLabel xrLabelCC;
		private DevExpress.XtraReports.UI.XRLabel xrLabel7;
		private DevExpress.XtraReports.UI.XRLabel xrLabelFrom;
		private DevExpress.XtraReports.UI.XRLine xrLine2;
		private System.Windows.Forms.BindingSource bindingSource1;
		private DevExpress.XtraReports.UI.XRLabel xrLabel8;
		private DevExpress.XtraReports.UI.XRLabel xrLabelSubjectCaption;
		private DevExpress.XtraReports.UI.XRLabel xrLabelDateCaption;
		private DevExpress.XtraReports.UI.XRLabel xrLabel11;
		private DevExpress.XtraReports.UI.XRLabel xrLabelBodyText;
		private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
		private DevExpress.XtraReports.UI.FormattingRule formattingRule1;
		private DevExpress.XtraReports.UI.XRLabel xrLabelAtt;
		private DevExpress.XtraReports.UI.XRLine xrLine3;
		private DevExpress.XtraReports.UI.XRLabel xrLabelAttCaption;



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Owned components are released only when called with disposing true, while the base
			// report is disposed in either case.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}




		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabelAccount = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabelFromCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelToCation = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelCCCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelCC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelFrom = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelSubjectCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelDateCaption = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelBodyText = new DevExpress.XtraReports.UI.XRLabel();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.formattingRule1 = new DevExpress.XtraReports.UI.FormattingRule();
            this.xrLabelAtt = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabelAttCaption = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelAccount,
            this.xrLine1,
            this.xrLabelFromCaption,
            this.xrLabelToCation,
            this.xrLabelCCCaption,
            this.xrLabelCC,
            this.xrLabel7,
            this.xrLabelFrom,
            this.xrLabel8,
            this.xrLabelSubjectCaption,
            this.xrLabelDateCaption,
            this.xrLabel11,
            this.xrLabelBodyText,
            this.xrLabelAtt,
            this.xrLine3,
            this.xrLabelAttCaption});
            this.Detail.HeightF = 196F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabelAccount
            // 
            this.xrLabelAccount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrLabelAccount.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabelAccount.Name = "xrLabelAccount";
            this.xrLabelAccount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelAccount.SizeF = new System.Drawing.SizeF(683F, 25F);
            this.xrLabelAccount.StylePriority.UseFont = false;
            this.xrLabelAccount.Text = "xrLabelAccount";
            this.xrLabelAccount.BeforePrint += new PrintEventHandler(this.xrLabelAccount_BeforePrint);
            // 
            // xrLine1
            // 
            this.xrLine1.LineWidth = 3;
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 25F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new System.Drawing.SizeF(683F, 8F);
            // 
            // xrLabelFromCaption
            // 
            this.xrLabelFromCaption.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.xrLabelFromCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrLabelFromCaption.ForeColor = System.Drawing.Color.Black;
            this.xrLabelFromCaption.LocationFloat = new DevExpress.Utils.PointFloat(0F, 58F);
            this.xrLabelFromCaption.Name = "xrLabelFromCaption";
            this.xrLabelFromCaption.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelFromCaption.SizeF = new System.Drawing.SizeF(83F, 17F);
            this.xrLabelFromCaption.StylePriority.UseBorderColor = false;
            this.xrLabelFromCaption.StylePriority.UseFont = false;
            this.xrLabelFromCaption.StylePriority.UseForeColor = false;
            this.xrLabelFromCaption.Text = "From:";
            // 
            // xrLabelToCation
            // 
            this.xrLabelToCation.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.xrLabelToCation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrLabelToCation.ForeColor = System.Drawing.Color.Black;
            this.xrLabelToCation.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75F);
            this.xrLabelToCation.Name = "xrLabelToCation";
            this.xrLabelToCation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelToCation.SizeF = new System.Drawing.SizeF(83F, 17F);
            this.xrLabelToCation.StylePriority.UseBorderColor = false;
            this.xrLabelToCation.StylePriority.UseFont = false;
            this.xrLabelToCation.StylePriority.UseForeColor = false;
            this.xrLabelToCation.Text = "To:";
            // 
            // xrLabelCCCaption
            // 
            this.xrLabelCCCaption.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.xrLabelCCCaption.CanShrink = true;
            this.xrLabelCCCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrLabelCCCaption.ForeColor = System.Drawing.Color.Black;
            this.xrLabelCCCaption.KeepTogether = true;
            this.xrLabelCCCaption.LocationFloat = new DevExpress.Utils.PointFloat(0F, 92F);
            this.xrLabelCCCaption.Name = "xrLabelCCCaption";
            this.xrLabelCCCaption.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelCCCaption.SizeF = new System.Drawing.SizeF(83F, 17F);
            this.xrLabelCCCaption.StylePriority.UseBorderColor = false;
            this.xrLabelCCCaption.StylePriority.UseFont = false;
            this.xrLabelCCCaption.StylePriority.UseForeColor = false;
            this.xrLabelCCCaption.Text = "CC:";
            this.xrLabelCCCaption.BeforePrint += new PrintEventHandler(this.xrLabelCCCaption_BeforePrint);
            // 
            // xrLabelCC
            // 
            this.xrLabelCC.CanShrink = true;
            this.xrLabelCC.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "CC")});
            this.xrLabelCC.KeepTogether = true;
            this.xrLabelCC.LocationFloat = new DevExpress.Utils.PointFloat(83F, 92F);
            this.xrLabelCC.Name = "xrLabelCC";
            this.xrLabelCC.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelCC.SizeF = new System.Drawing.SizeF(400F, 17F);
            this.xrLabelCC.BeforePrint += new PrintEventHandler(this.xrLabelCC_BeforePrint);
            // 
            // xrLabel7
            // 
            this.xrLabel7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "To")});
            this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(83F, 75F);
            this.xrLabel7.Name = "xrLabel7";
            this.xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel7.SizeF = new System.Drawing.SizeF(400F, 17F);
            this.xrLabel7.Text = "xrLabel7";
            // 
            // xrLabelFrom
            // 
            this.xrLabelFrom.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "From")});
            this.xrLabelFrom.LocationFloat = new DevExpress.Utils.PointFloat(83F, 58F);
            this.xrLabelFrom.Name = "xrLabelFrom";
            this.xrLabelFrom.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelFrom.SizeF = new System.Drawing.SizeF(400F, 17F);
            this.xrLabelFrom.Text = "xrLabelFrom";
            // 
            // xrLabel8
            // 
            this.xrLabel8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Subject")});
            this.xrLabel8.Font = new System.Drawing.Font("Arial", 9.75F);
            this.xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(83F, 117F);
            this.xrLabel8.Name = "xrLabel8";
            this.xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel8.SizeF = new System.Drawing.SizeF(600F, 17F);
            this.xrLabel8.StylePriority.UseFont = false;
            this.xrLabel8.Text = "xrLabel8";
            // 
            // xrLabelSubjectCaption
            // 
            this.xrLabelSubjectCaption.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.xrLabelSubjectCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrLabelSubjectCaption.ForeColor = System.Drawing.Color.Black;
            this.xrLabelSubjectCaption.LocationFloat = new DevExpress.Utils.PointFloat(0F, 117F);
            this.xrLabelSubjectCaption.Name = "xrLabelSubjectCaption";
            this.xrLabelSubjectCaption.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelSubjectCaption.SizeF = new System.Drawing.SizeF(83F, 17F);
            this.xrLabelSubjectCaption.StylePriority.UseBorderColor = false;
            this.xrLabelSubjectCaption.StylePriority.UseFont = false;
            this.xrLabelSubjectCaption.StylePriority.UseForeColor = false;
            this.xrLabelSubjectCaption.Text = "Subject:";
            // 
            // xrLabelDateCaption
            // 
            this.xrLabelDateCaption.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.xrLabelDateCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrLabelDateCaption.ForeColor = System.Drawing.Color.Black;
            this.xrLabelDateCaption.LocationFloat = new DevExpress.Utils.PointFloat(0F, 42F);
            this.xrLabelDateCaption.Name = "xrLabelDateCaption";
            this.xrLabelDateCaption.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelDateCaption.SizeF = new System.Drawing.SizeF(83F, 17F);
            this.xrLabelDateCaption.StylePriority.UseBorderColor = false;
            this.xrLabelDateCaption.StylePriority.UseFont = false;
            this.xrLabelDateCaption.StylePriority.UseForeColor = false;
            this.xrLabelDateCaption.Text = "Date:";
            // 
            // xrLabel11
            // 
            this.xrLabel11.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Date.LocalTime")});
            this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(83F, 42F);
            this.xrLabel11.Name = "xrLabel11";
            this.xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel11.SizeF = new System.Drawing.SizeF(400F, 17F);
            this.xrLabel11.Text = "xrLabel11";
            // 
            // xrLabelBodyText
            // 
            this.xrLabelBodyText.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "BodyText")});
            this.xrLabelBodyText.Font = new System.Drawing.Font("Arial", 9.75F);
            this.xrLabelBodyText.LocationFloat = new DevExpress.Utils.PointFloat(0F, 175F);
            this.xrLabelBodyText.Multiline = true;
            this.xrLabelBodyText.Name = "xrLabelBodyText";
            this.xrLabelBodyText.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelBodyText.SizeF = new System.Drawing.SizeF(683F, 17F);
            this.xrLabelBodyText.StylePriority.UseFont = false;
            this.xrLabelBodyText.Text = "xrLabelBodyText";
            this.xrLabelBodyText.BeforePrint += new PrintEventHandler(this.xrLabelBodyText_BeforePrint);
            // 
            // PageHeader
            // 
            this.PageHeader.HeightF = 0F;
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.PageHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLine2,
            this.xrPageInfo1});
            this.PageFooter.HeightF = 33F;
            this.PageFooter.Name = "PageFooter";
            this.PageFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.PageFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLine2
            // 
            this.xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.SizeF = new System.Drawing.SizeF(683F, 8F);
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 8F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new System.Drawing.SizeF(683F, 25F);
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(Rebex.Mail.MailMessage);
            // 
            // formattingRule1
            // 
            this.formattingRule1.Name = "formattingRule1";
            // 
            // xrLabelAtt
            // 
            this.xrLabelAtt.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Attachments")});
            this.xrLabelAtt.LocationFloat = new DevExpress.Utils.PointFloat(500F, 58F);
            this.xrLabelAtt.Multiline = true;
            this.xrLabelAtt.Name = "xrLabelAtt";
            this.xrLabelAtt.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelAtt.SizeF = new System.Drawing.SizeF(183F, 42F);
            this.xrLabelAtt.Text = "xrLabelAtt";
            this.xrLabelAtt.BeforePrint += new PrintEventHandler(this.xrLabel1_BeforePrint);
            // 
            // xrLine3
            // 
            this.xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 142F);
            this.xrLine3.Name = "xrLine3";
            this.xrLine3.SizeF = new System.Drawing.SizeF(683F, 17F);
            // 
            // xrLabelAttCaption
            // 
            this.xrLabelAttCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrLabelAttCaption.LocationFloat = new DevExpress.Utils.PointFloat(500F, 42F);
            this.xrLabelAttCaption.Name = "xrLabelAttCaption";
            this.xrLabelAttCaption.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabelAttCaption.SizeF = new System.Drawing.SizeF(183F, 17F);
            this.xrLabelAttCaption.StylePriority.UseFont = false;
            this.xrLabelAttCaption.Text = "Attachments";
            this.xrLabelAttCaption.BeforePrint += new PrintEventHandler(this.xrLabelAttCaption_BeforePrint);
            // 
            // EmailMemo
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.PageHeader,
            this.PageFooter});
            this.DataSource = this.bindingSource1;
            this.DrawGrid = false;
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.FormattingRuleSheet.AddRange(new DevExpress.XtraReports.UI.FormattingRule[] {
            this.formattingRule1});
            this.Margins = new System.Drawing.Printing.Margins(70, 70, 80, 80);
            this.PageHeight = 1100;
            this.PageWidth = 850;
            this.Version = "9.2";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.EmailMemo_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion


		public EmailMemo()
		{
			InitializeComponent();

			// Any culture name starting with "de", such as "de-DE" or "de-AT", switches the paper
			// to A4 and translates five captions, while the CC caption stays "CC:".
			if (Thread.CurrentThread.CurrentCulture.Name.StartsWith("de"))
			{
				this.PaperKind = PaperKind.A4;
				this.xrLabelDateCaption.Text = "Datum:";
				this.xrLabelFromCaption.Text = "Von:";
				this.xrLabelSubjectCaption.Text = "Betreff:";
				this.xrLabelToCation.Text = "An:";
				this.xrLabelAttCaption.Text = "Anhänge:";
			}
		}


        /// <summary>
        /// Read only when the account label prints, so it can be set at any point before printing,
        /// and leaving it null prints an empty heading.
        /// </summary>
        public MailAccount Account;


        private void EmailMemo_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            
        }

        private void xrLabelAccount_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (Account != null) 
                this.xrLabelAccount.Text = Account.AccountName;
            else
                xrLabelAccount.Text = "";
        }

        private void xrLabelCCCaption_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The caption is left out for this message only, as the CanShrink value is cleared,
            // so the empty CC line collapses and the unbound caption keeps its text for later rows.
            string val = GetCurrentColumnValue("CC").ToString();
            if (val == "")
            {
                // Cancelling here affects only this row's caption, so later messages that have a
                // CC still show it.
                e.Cancel = true;
            }
        }

        private void xrLabelCC_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // An empty CC value leaves the label, which has CanShrink set, with no text for this
            // row.
            string val = GetCurrentColumnValue("CC").ToString();
            if (val == "")
            {
                ((XRLabel)sender).Text = string.Empty;
            }
        }
        private void xrLabelBCCCaption_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            string val = GetCurrentColumnValue("Bcc").ToString();
            if (val == "")
            {
                ((XRLabel)sender).Text = string.Empty;
            }
        }

        private void xrLabelBCC_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            string val = GetCurrentColumnValue("Bcc").ToString();
            if (val == "")
            {
                ((XRLabel)sender).Text = string.Empty;
            }
        }

        private void xrLabelBodyText_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // For a List of MailMessage, the handler fetches the current message by
            // CurrentRowIndex instead of using the binding, because an HTML body must be converted
            // to text. For example, if row 2 has an HTML body, StripHtml(BodyHtml) replaces the
            // bound BodyText. Any other data source keeps the plain bound value.
            if (this.DataSource != null && this.DataSource is List<MailMessage>)
            {
                List<MailMessage> coll = (List<MailMessage>)this.DataSource;
                MailMessage item = coll[this.CurrentRowIndex];
                string text = "";

                if (item.HasBodyHtml)
                {
                    text = Utility.StripHtml(item.BodyHtml);
                }
                else
                {
                    text = item.BodyText;
                }
                this.xrLabelBodyText.Text = text;
            }
        }

        private void xrLabel1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            AttachmentCollection atts = (AttachmentCollection)GetCurrentColumnValue("Attachments");
            string text = "";
            // Each file name is followed by CRLF, so two attachments "a.pdf" and "b.txt" give
            // "a.pdf\r\nb.txt\r\n" in the multiline label. No attachments give an empty string.
            foreach (Attachment item in atts)
            {
                text += item.FileName + "\r\n";
            }

            if (text != "")
            {
                ((XRLabel)sender).Text = text;
            }
            else
            {
                ((XRLabel)sender).Text = string.Empty;
            }
        }

        private void xrLabelAttCaption_BeforePrint(object sender, PrintEventArgs e)
        {
            AttachmentCollection atts = (AttachmentCollection)GetCurrentColumnValue("Attachments");
            // The caption is left out for this message only, as the list is blanked, so an
            // attachment-free message shows neither.
            if (atts.Count < 1)
            {
                // A message with zero attachments prints no caption, matching the empty list label
                // beside it.
                e.Cancel = true;
            }
        }
    }
}
