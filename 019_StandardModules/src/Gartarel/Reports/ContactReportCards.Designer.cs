namespace Gartarel.Reports
{
    partial class ContactReportCards
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Releases the unmanaged resources used by the XtraReport and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Gartarel.Reports.ContactReportCards));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrSubreport1 = new DevExpress.XtraReports.UI.XRSubreport();
            this.reportContactInformationNumbers1 = new Gartarel.Reports.ReportContactInformationNumbers();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrSubreport2 = new DevExpress.XtraReports.UI.XRSubreport();
            this.reportContactInformationMails1 = new Gartarel.Reports.ReportContactInformationMails();
            this.xrLabelFullname = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelAddress = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelCity = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelState = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelCountry = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xpCollection1 = new DevExpress.Xpo.XPCollection();
            this.Initial = new DevExpress.XtraReports.UI.CalculatedField();
            this.xrLabelInitial = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PLZandCity = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.reportContactInformationNumbers1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportContactInformationMails1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrSubreport1,
            this.xrLabel1,
            this.xrLabel2,
            this.xrSubreport2,
            this.xrLabelFullname,
            this.xrLabelAddress,
            this.xrLabelCity,
            this.xrLabelState,
            this.xrLabelCountry,
            this.xrPictureBox1});
            this.Detail.Height = 215;
            this.Detail.KeepTogether = true;
            this.Detail.KeepTogetherWithDetailReports = true;
            this.Detail.MultiColumn.ColumnCount = 2;
            this.Detail.MultiColumn.ColumnSpacing = 5F;
            this.Detail.MultiColumn.Mode = DevExpress.XtraReports.UI.MultiColumnMode.UseColumnCount;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            resources.ApplyResources(this.Detail, "Detail");
            // 
            // xrSubreport1
            // 
            resources.ApplyResources(this.xrSubreport1, "xrSubreport1");
            this.xrSubreport1.Name = "xrSubreport1";
            this.xrSubreport1.ReportSource = this.reportContactInformationNumbers1;
            // 
            // reportContactInformationNumbers1
            // 
            this.reportContactInformationNumbers1.ExportOptions.Csv.EncodingType = ((global::DevExpress.XtraPrinting.EncodingType)(resources.GetObject("reportContactInformationNumbers1.ExportOptions.Csv.EncodingType")));
            this.reportContactInformationNumbers1.ExportOptions.Html.CharacterSet = resources.GetString("reportContactInformationNumbers1.ExportOptions.Html.CharacterSet");
            this.reportContactInformationNumbers1.ExportOptions.Html.Title = resources.GetString("reportContactInformationNumbers1.ExportOptions.Html.Title");
            this.reportContactInformationNumbers1.ExportOptions.Mht.CharacterSet = resources.GetString("reportContactInformationNumbers1.ExportOptions.Mht.CharacterSet");
            this.reportContactInformationNumbers1.ExportOptions.Mht.Title = resources.GetString("reportContactInformationNumbers1.ExportOptions.Mht.Title");
            this.reportContactInformationNumbers1.ExportOptions.Pdf.DocumentOptions.Application = resources.GetString("reportContactInformationNumbers1.ExportOptions.Pdf.DocumentOptions.Application");
            this.reportContactInformationNumbers1.ExportOptions.Pdf.DocumentOptions.Author = resources.GetString("reportContactInformationNumbers1.ExportOptions.Pdf.DocumentOptions.Author");
            this.reportContactInformationNumbers1.ExportOptions.Pdf.DocumentOptions.Keywords = resources.GetString("reportContactInformationNumbers1.ExportOptions.Pdf.DocumentOptions.Keywords");
            this.reportContactInformationNumbers1.ExportOptions.Pdf.DocumentOptions.Subject = resources.GetString("reportContactInformationNumbers1.ExportOptions.Pdf.DocumentOptions.Subject");
            this.reportContactInformationNumbers1.ExportOptions.Pdf.DocumentOptions.Title = resources.GetString("reportContactInformationNumbers1.ExportOptions.Pdf.DocumentOptions.Title");
            this.reportContactInformationNumbers1.ExportOptions.Text.EncodingType = ((global::DevExpress.XtraPrinting.EncodingType)(resources.GetObject("reportContactInformationNumbers1.ExportOptions.Text.EncodingType")));
            this.reportContactInformationNumbers1.ExportOptions.Xls.SheetName = resources.GetString("reportContactInformationNumbers1.ExportOptions.Xls.SheetName");
            this.reportContactInformationNumbers1.ExportOptions.Xlsx.SheetName = resources.GetString("reportContactInformationNumbers1.ExportOptions.Xlsx.SheetName");
            this.reportContactInformationNumbers1.Name = "reportContactInformationNumbers1";
            this.reportContactInformationNumbers1.PageColor = System.Drawing.Color.White;
            this.reportContactInformationNumbers1.PageHeight = 1100;
            this.reportContactInformationNumbers1.PageWidth = 850;
            this.reportContactInformationNumbers1.Version = "8.1";
            resources.ApplyResources(this.reportContactInformationNumbers1, "reportContactInformationNumbers1");
            // 
            // xrLabel1
            // 
            this.xrLabel1.AnchorVertical = DevExpress.XtraReports.UI.VerticalAnchorStyles.Top;
            resources.ApplyResources(this.xrLabel1, "xrLabel1");
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel2
            // 
            this.xrLabel2.AnchorVertical = DevExpress.XtraReports.UI.VerticalAnchorStyles.Top;
            resources.ApplyResources(this.xrLabel2, "xrLabel2");
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            // 
            // xrSubreport2
            // 
            resources.ApplyResources(this.xrSubreport2, "xrSubreport2");
            this.xrSubreport2.Name = "xrSubreport2";
            this.xrSubreport2.ReportSource = this.reportContactInformationMails1;
            // 
            // reportContactInformationMails1
            // 
            this.reportContactInformationMails1.ExportOptions.Csv.EncodingType = ((global::DevExpress.XtraPrinting.EncodingType)(resources.GetObject("reportContactInformationMails1.ExportOptions.Csv.EncodingType")));
            this.reportContactInformationMails1.ExportOptions.Html.CharacterSet = resources.GetString("reportContactInformationMails1.ExportOptions.Html.CharacterSet");
            this.reportContactInformationMails1.ExportOptions.Html.Title = resources.GetString("reportContactInformationMails1.ExportOptions.Html.Title");
            this.reportContactInformationMails1.ExportOptions.Mht.CharacterSet = resources.GetString("reportContactInformationMails1.ExportOptions.Mht.CharacterSet");
            this.reportContactInformationMails1.ExportOptions.Mht.Title = resources.GetString("reportContactInformationMails1.ExportOptions.Mht.Title");
            this.reportContactInformationMails1.ExportOptions.Pdf.DocumentOptions.Application = resources.GetString("reportContactInformationMails1.ExportOptions.Pdf.DocumentOptions.Application");
            this.reportContactInformationMails1.ExportOptions.Pdf.DocumentOptions.Author = resources.GetString("reportContactInformationMails1.ExportOptions.Pdf.DocumentOptions.Author");
            this.reportContactInformationMails1.ExportOptions.Pdf.DocumentOptions.Keywords = resources.GetString("reportContactInformationMails1.ExportOptions.Pdf.DocumentOptions.Keywords");
            this.reportContactInformationMails1.ExportOptions.Pdf.DocumentOptions.Subject = resources.GetString("reportContactInformationMails1.ExportOptions.Pdf.DocumentOptions.Subject");
            this.reportContactInformationMails1.ExportOptions.Pdf.DocumentOptions.Title = resources.GetString("reportContactInformationMails1.ExportOptions.Pdf.DocumentOptions.Title");
            this.reportContactInformationMails1.ExportOptions.Text.EncodingType = ((global::DevExpress.XtraPrinting.EncodingType)(resources.GetObject("reportContactInformationMails1.ExportOptions.Text.EncodingType")));
            this.reportContactInformationMails1.ExportOptions.Xls.SheetName = resources.GetString("reportContactInformationMails1.ExportOptions.Xls.SheetName");
            this.reportContactInformationMails1.ExportOptions.Xlsx.SheetName = resources.GetString("reportContactInformationMails1.ExportOptions.Xlsx.SheetName");
            this.reportContactInformationMails1.Margins = new System.Drawing.Printing.Margins(100, 448, 100, 100);
            this.reportContactInformationMails1.Name = "reportContactInformationMails1";
            this.reportContactInformationMails1.PageColor = System.Drawing.Color.White;
            this.reportContactInformationMails1.PageHeight = 1100;
            this.reportContactInformationMails1.PageWidth = 850;
            this.reportContactInformationMails1.Version = "9.2";
            resources.ApplyResources(this.reportContactInformationMails1, "reportContactInformationMails1");
            // 
            // xrLabelFullname
            // 
            resources.ApplyResources(this.xrLabelFullname, "xrLabelFullname");
            this.xrLabelFullname.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Fullname", "")});
            this.xrLabelFullname.Name = "xrLabelFullname";
            this.xrLabelFullname.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.xrLabelFullname.StylePriority.UseBackColor = false;
            this.xrLabelFullname.StylePriority.UseFont = false;
            this.xrLabelFullname.StylePriority.UsePadding = false;
            this.xrLabelFullname.StylePriority.UseTextAlignment = false;
            // 
            // xrLabelAddress
            // 
            this.xrLabelAddress.CanShrink = true;
            this.xrLabelAddress.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "BusinessAddressStreet", "")});
            resources.ApplyResources(this.xrLabelAddress, "xrLabelAddress");
            this.xrLabelAddress.Name = "xrLabelAddress";
            this.xrLabelAddress.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelAddress.StylePriority.UseFont = false;
            // 
            // xrLabelCity
            // 
            this.xrLabelCity.CanShrink = true;
            this.xrLabelCity.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PLZandCity", "")});
            resources.ApplyResources(this.xrLabelCity, "xrLabelCity");
            this.xrLabelCity.Name = "xrLabelCity";
            this.xrLabelCity.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelCity.StylePriority.UseFont = false;
            // 
            // xrLabelState
            // 
            this.xrLabelState.CanShrink = true;
            this.xrLabelState.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "BusinessAddressState", "")});
            resources.ApplyResources(this.xrLabelState, "xrLabelState");
            this.xrLabelState.Name = "xrLabelState";
            this.xrLabelState.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelState.StylePriority.UseFont = false;
            // 
            // xrLabelCountry
            // 
            this.xrLabelCountry.CanShrink = true;
            this.xrLabelCountry.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "BusinessAddressCountry", "")});
            resources.ApplyResources(this.xrLabelCountry, "xrLabelCountry");
            this.xrLabelCountry.Name = "xrLabelCountry";
            this.xrLabelCountry.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelCountry.StylePriority.UseFont = false;
            // 
            // xrPictureBox1
            // 
            resources.ApplyResources(this.xrPictureBox1, "xrPictureBox1");
            this.xrPictureBox1.Name = "xrPictureBox1";
            // 
            // PageHeader
            // 
            this.PageHeader.Height = 30;
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            resources.ApplyResources(this.PageHeader, "PageHeader");
            // 
            // PageFooter
            // 
            this.PageFooter.Height = 30;
            this.PageFooter.Name = "PageFooter";
            this.PageFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            resources.ApplyResources(this.PageFooter, "PageFooter");
            // 
            // xpCollection1
            // 
            this.xpCollection1.ObjectType = typeof(BLL.FolderContactItem);
            // 
            // Initial
            // 
            this.Initial.DataSource = this.xpCollection1;
            this.Initial.Expression = "Substring([Fullname], 0, 1)";
            this.Initial.Name = "Initial";
            // 
            // xrLabelInitial
            // 
            resources.ApplyResources(this.xrLabelInitial, "xrLabelInitial");
            this.xrLabelInitial.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Initial", "")});
            this.xrLabelInitial.Name = "xrLabelInitial";
            this.xrLabelInitial.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelInitial.StylePriority.UseBackColor = false;
            this.xrLabelInitial.StylePriority.UseFont = false;
            this.xrLabelInitial.StylePriority.UseForeColor = false;
            this.xrLabelInitial.StylePriority.UseTextAlignment = false;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelInitial});
            this.GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Initial", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader1.Height = 52;
            this.GroupHeader1.Name = "GroupHeader1";
            resources.ApplyResources(this.GroupHeader1, "GroupHeader1");
            // 
            // PLZandCity
            // 
            this.PLZandCity.DataSource = this.xpCollection1;
            this.PLZandCity.Expression = "Iif(IsNull([BusinessAddressPostalCode]), [BusinessAddressCity]  , Concat([Busine" +
                "ssAddressPostalCode],\'   \',[BusinessAddressCity]))";
            this.PLZandCity.Name = "PLZandCity";
            // 
            // ContactReportCards
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.PageHeader,
            this.PageFooter,
            this.GroupHeader1});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.Initial,
            this.PLZandCity});
            this.DataSource = this.xpCollection1;
            this.ExportOptions.Csv.EncodingType = ((global::DevExpress.XtraPrinting.EncodingType)(resources.GetObject("ContactReportCards.ExportOptions.Csv.EncodingType")));
            this.ExportOptions.Html.CharacterSet = resources.GetString("ContactReportCards.ExportOptions.Html.CharacterSet");
            this.ExportOptions.Html.Title = resources.GetString("ContactReportCards.ExportOptions.Html.Title");
            this.ExportOptions.Mht.CharacterSet = resources.GetString("ContactReportCards.ExportOptions.Mht.CharacterSet");
            this.ExportOptions.Mht.Title = resources.GetString("ContactReportCards.ExportOptions.Mht.Title");
            this.ExportOptions.Pdf.DocumentOptions.Application = resources.GetString("ContactReportCards.ExportOptions.Pdf.DocumentOptions.Application");
            this.ExportOptions.Pdf.DocumentOptions.Author = resources.GetString("ContactReportCards.ExportOptions.Pdf.DocumentOptions.Author");
            this.ExportOptions.Pdf.DocumentOptions.Keywords = resources.GetString("ContactReportCards.ExportOptions.Pdf.DocumentOptions.Keywords");
            this.ExportOptions.Pdf.DocumentOptions.Subject = resources.GetString("ContactReportCards.ExportOptions.Pdf.DocumentOptions.Subject");
            this.ExportOptions.Pdf.DocumentOptions.Title = resources.GetString("ContactReportCards.ExportOptions.Pdf.DocumentOptions.Title");
            this.ExportOptions.Text.EncodingType = ((global::DevExpress.XtraPrinting.EncodingType)(resources.GetObject("ContactReportCards.ExportOptions.Text.EncodingType")));
            this.ExportOptions.Xls.SheetName = resources.GetString("ContactReportCards.ExportOptions.Xls.SheetName");
            this.ExportOptions.Xlsx.SheetName = resources.GetString("ContactReportCards.ExportOptions.Xlsx.SheetName");
            this.Margins = new System.Drawing.Printing.Margins(60, 55, 100, 100);
            this.Version = "9.2";
            resources.ApplyResources(this, "$this");
            this.DataSourceRowChanged += new DevExpress.XtraReports.UI.DataSourceRowEventHandler(this.ContactReportCards_DataSourceRowChanged);
            ((System.ComponentModel.ISupportInitialize)(this.reportContactInformationNumbers1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportContactInformationMails1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.Xpo.XPCollection xpCollection1;
        private DevExpress.XtraReports.UI.XRLabel xrLabelFullname;
        private DevExpress.XtraReports.UI.CalculatedField Initial;
        private DevExpress.XtraReports.UI.XRLabel xrLabelInitial;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;
        private DevExpress.XtraReports.UI.XRLabel xrLabelAddress;
        private DevExpress.XtraReports.UI.XRLabel xrLabelCity;
        private DevExpress.XtraReports.UI.XRLabel xrLabelState;
        private DevExpress.XtraReports.UI.XRLabel xrLabelCountry;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport1;
        private ReportContactInformationNumbers reportContactInformationNumbers1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport2;
        private ReportContactInformationMails reportContactInformationMails1;
        private DevExpress.XtraReports.UI.CalculatedField PLZandCity;
    }
}
