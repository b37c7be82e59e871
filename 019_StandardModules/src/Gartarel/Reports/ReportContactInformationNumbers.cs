/*
 * Prints one short detail band per bound row. The number label is made from the Number member,
 * while the type label is written at print time from the current PhoneNumber.
 */
using System.Drawing;
using DevExpress.XtraReports.UI;
using BLL;

namespace Gartarel.Reports
{
    /// <summary>
    /// Subreport of the contact reports: one line per phone number of a contact (its DataSource,
    /// the contact's PhoneNumbers), the type's name and the number.
    /// </summary>
    public class ReportContactInformationNumbers : XtraReport
    {
        private DetailBand Detail;
        private XRLabel xrLabelType;
        private XRLabel xrLabelNumber;

        public ReportContactInformationNumbers()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Font font = new Font("Arial", 8F);
            this.Detail = new DetailBand();
            this.xrLabelType = ReportLabels.Make(0, 0, 110, 16, null, font);
            this.xrLabelNumber = ReportLabels.Make(112, 0, 150, 16, "Number", font);
            this.xrLabelType.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLabelType_BeforePrint);
            this.Detail.Controls.AddRange(new XRControl[] { this.xrLabelType, this.xrLabelNumber });
            this.Detail.Height = 16;
            this.Detail.Name = "Detail";
            this.Bands.AddRange(new Band[] { this.Detail });
            this.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
        }

        /// <summary>
        /// Writes the type name with a colon, e.g. Mobile:, or blank text when the row or its type
        /// is missing.
        /// </summary>
        private void xrLabelType_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PhoneNumber number = GetCurrentRow() as PhoneNumber;
            xrLabelType.Text = number != null && number.PhoneNumberType != null ? number.PhoneNumberType.TypeName + ":" : "";
        }
    }
}
