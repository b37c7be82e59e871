/*
 * A phone-book report over contact items that groups them by the first character of Fullname, in
 * ascending order. Each group header shows that character, and each detail row shows the full name
 * beside two subreports, one for phone numbers and one for mail addresses. The subreports get
 * their data only in the row-changed handler. It runs as the report moves through rows and reads
 * the current contact from the report's DataSource. The designer's default source is an
 * XPCollection of FolderContactItem, but the handler acts only when DataSource has been replaced
 * with a BindingList or List of contacts.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraPrinting;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using BLL;
using System.Data;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.ComponentModel;

namespace Gartarel.Reports
{
    public class ContactReportPhoneBook : DevExpress.XtraReports.UI.XtraReport
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.Xpo.XPCollection xpCollection1;
        private DevExpress.XtraReports.UI.XRLabel xrLabelFullName;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport1;
        /// <summary>
        /// Computed as the first character of Fullname; the group header both groups by it and
        /// displays it, so "Anna" and "Alex" share one "A" header.
        /// </summary>
        private DevExpress.XtraReports.UI.CalculatedField Initial;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRLabel xrLabelInitial;
        private DevExpress.XtraReports.UI.FormattingRule formattingRule1;
        private ReportContactInformationNumbers reportContactInformation21;
        private XRSubreport xrSubreport2;
        private ReportContactInformationMails reportContactInformation31;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BeginInit and EndInit pairs bracket all settings, so each component applies them
        /// together once setup finishes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactReportPhoneBook));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrSubreport2 = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrLabelFullName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrSubreport1 = new DevExpress.XtraReports.UI.XRSubreport();
            this.reportContactInformation21 = new Gartarel.Reports.ReportContactInformationNumbers();
            this.reportContactInformation31 = new Gartarel.Reports.ReportContactInformationMails();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.xpCollection1 = new DevExpress.Xpo.XPCollection();
            this.Initial = new DevExpress.XtraReports.UI.CalculatedField();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabelInitial = new DevExpress.XtraReports.UI.XRLabel();
            this.formattingRule1 = new DevExpress.XtraReports.UI.FormattingRule();
            ((System.ComponentModel.ISupportInitialize)(this.reportContactInformation21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportContactInformation31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelFullName,
            this.xrSubreport1,
            this.xrSubreport2});
            this.Detail.Font = new System.Drawing.Font("Times New Roman", 9F);
            this.Detail.Height = 33;
            this.Detail.KeepTogetherWithDetailReports = true;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.StylePriority.UseFont = false;
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrSubreport2
            // 
            this.xrSubreport2.Location = new System.Drawing.Point(420, 2);
            this.xrSubreport2.Name = "xrSubreport2";
            this.xrSubreport2.ReportSource = this.reportContactInformation31;
            this.xrSubreport2.Size = new System.Drawing.Size(60, 18);
            // 
            // xrLabelFullName
            // 
            this.xrLabelFullName.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Fullname", "")});
            this.xrLabelFullName.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabelFullName.Location = new System.Drawing.Point(8, 2);
            this.xrLabelFullName.Name = "xrLabelFullName";
            this.xrLabelFullName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelFullName.Size = new System.Drawing.Size(142, 18);
            this.xrLabelFullName.StylePriority.UseFont = false;
            // 
            // xrSubreport1
            // 
            this.xrSubreport1.Location = new System.Drawing.Point(160, 2);
            this.xrSubreport1.Name = "xrSubreport1";
            this.xrSubreport1.ReportSource = this.reportContactInformation21;
            this.xrSubreport1.Size = new System.Drawing.Size(60, 18);
            // 
            // reportContactInformation21
            // 
            this.reportContactInformation21.Name = "reportContactInformation21";
            this.reportContactInformation21.PageColor = System.Drawing.Color.White;
            this.reportContactInformation21.PageHeight = 1100;
            this.reportContactInformation21.PageWidth = 850;
            this.reportContactInformation21.Version = "8.1";
            // 
            // reportContactInformation31
            // 
            this.reportContactInformation31.Margins = new System.Drawing.Printing.Margins(100, 365, 100, 100);
            this.reportContactInformation31.Name = "reportContactInformation31";
            this.reportContactInformation31.PageColor = System.Drawing.Color.White;
            this.reportContactInformation31.PageHeight = 1100;
            this.reportContactInformation31.PageWidth = 850;
            this.reportContactInformation31.Version = "9.2";
            // 
            // PageHeader
            // 
            this.PageHeader.Height = 30;
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.PageHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xpCollection1
            // 
            this.xpCollection1.ObjectType = typeof(FolderContactItem);
            // 
            // Initial
            // 
            this.Initial.DataSource = this.xpCollection1;
            this.Initial.Expression = "Substring([Fullname], 0,1 )";
            this.Initial.FieldType = DevExpress.XtraReports.UI.FieldType.String;
            this.Initial.Name = "Initial";
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelInitial});
            this.GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Initial", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader1.Height = 55;
            this.GroupHeader1.Name = "GroupHeader1";
            // 
            // xrLabelInitial
            // 
            this.xrLabelInitial.BackColor = System.Drawing.Color.Black;
            this.xrLabelInitial.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Initial", "")});
            this.xrLabelInitial.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold);
            this.xrLabelInitial.ForeColor = System.Drawing.Color.White;
            this.xrLabelInitial.Location = new System.Drawing.Point(10, 8);
            this.xrLabelInitial.Name = "xrLabelInitial";
            this.xrLabelInitial.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelInitial.Size = new System.Drawing.Size(40, 40);
            this.xrLabelInitial.StylePriority.UseBackColor = false;
            this.xrLabelInitial.StylePriority.UseFont = false;
            this.xrLabelInitial.StylePriority.UseForeColor = false;
            this.xrLabelInitial.StylePriority.UseTextAlignment = false;
            this.xrLabelInitial.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // formattingRule1
            // 
            this.formattingRule1.Name = "formattingRule1";
            // 
            // ContactReportPhoneBook
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.GroupHeader1,
            this.Detail,
            this.PageHeader});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.Initial});
            this.DataSource = this.xpCollection1;
            this.FormattingRuleSheet.AddRange(new DevExpress.XtraReports.UI.FormattingRule[] {
            this.formattingRule1});
            this.Margins = new System.Drawing.Printing.Margins(60, 45, 100, 100);
            this.Version = "9.2";
            this.DataSourceRowChanged += new DevExpress.XtraReports.UI.DataSourceRowEventHandler(this.ContactReportPhoneBook_DataSourceRowChanged);
            ((System.ComponentModel.ISupportInitialize)(this.reportContactInformation21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportContactInformation31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        public ContactReportPhoneBook()
        {
            InitializeComponent();
        }

        /// <summary>
        /// e.CurrentRow indexes the list the report is printing, so each detail row's subreports
        /// show that row's contact.
        /// </summary>
        private void ContactReportPhoneBook_DataSourceRowChanged(object sender, DevExpress.XtraReports.UI.DataSourceRowEventArgs e)
        {
            // Only these two collection types are handled; for any other DataSource the subreports
            // keep whatever data they had.
            if (DataSource is BindingList<FolderContactItem>)
            {
                if ((DataSource as BindingList<FolderContactItem>) != null && (DataSource as BindingList<FolderContactItem>).Count >= e.CurrentRow)
                {
                    FolderContactItem var = (DataSource as BindingList<FolderContactItem>)[e.CurrentRow];
                    XPCollection<PhoneNumber> rinfo = (DataSource as BindingList<FolderContactItem>)[e.CurrentRow].PhoneNumbers;
                    this.reportContactInformation21.DataSource = rinfo;
                }
            }
            else if (DataSource is List<FolderContactItem>)
            {
                if ((DataSource as List<FolderContactItem>) != null && (DataSource as List<FolderContactItem>).Count >= e.CurrentRow)
                {
                    FolderContactItem var = (DataSource as List<FolderContactItem>)[e.CurrentRow];
                    XPCollection<PhoneNumber> rinfo = var.PhoneNumbers;
                    this.reportContactInformation21.DataSource = rinfo;
                    // Builds a one-table DataSet for the mail subreport, with one row per
                    // non-empty address. For example, a contact with Email1 and Email3 set gives
                    // the rows ("Email1", address) and ("Email3", address). A contact with no
                    // addresses gives an empty table.
                    DataSet ds = new DataSet("dsAddresses");
                    DataTable dt = new DataTable("dsAddresses");
                    dt.Columns.Add("colName");
                    dt.Columns.Add("colAddress");
                    if (!string.IsNullOrEmpty(var.Email1Address))
                    {
                        dt.Rows.Add(new object[] { "Email1", var.Email1Address });
                    }
                    if (!string.IsNullOrEmpty(var.Email2Address))
                    {
                        dt.Rows.Add(new object[] { "Email2", var.Email2Address });
                    }

                    if (!string.IsNullOrEmpty(var.Email3Address))
                    {
                        dt.Rows.Add(new object[] { "Email3", var.Email3Address });
                    }

                    ds.Tables.Add(dt);
                    this.reportContactInformation31.DataSource = ds;
                }
            }
        }
    }
}
