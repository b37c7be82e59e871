using System.Drawing;
using DevExpress.XtraReports.UI;

namespace Gartarel.Reports
{
    /// <summary>
    /// Subreport of the contact reports: one line per e-mail address of a contact, from the
    /// DataSet "dsAddresses" with the columns colName and colAddress.
    /// </summary>
    public class ReportContactInformationMails : XtraReport
    {
        private DetailBand Detail;
        private XRLabel xrLabelName;
        private XRLabel xrLabelAddress;

        public ReportContactInformationMails()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Font font = new Font("Arial", 8F);
            this.Detail = new DetailBand();
            this.xrLabelName = ReportLabels.Make(0, 0, 60, 16, "colName", font);
            this.xrLabelAddress = ReportLabels.Make(62, 0, 200, 16, "colAddress", font);
            this.Detail.Controls.AddRange(new XRControl[] { this.xrLabelName, this.xrLabelAddress });
            this.Detail.Height = 16;
            this.Detail.Name = "Detail";
            this.Bands.AddRange(new Band[] { this.Detail });
            this.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
        }
    }
}
