/*
 * Prints each note as a detail band: an italic line of its categories above its description, both
 * in full-width labels.
 */
using System.Drawing;
using DevExpress.XtraReports.UI;
using Gartarel.Reports;

namespace StandardModules.Reports
{
    /// <summary>
    /// The print of the Notes module: per note (its DataSource, a BindingList&lt;FolderNoteItem&gt;)
    /// the categories and the text.
    /// </summary>
    public class NotesReport : XtraReport
    {
        private DetailBand Detail;

        public NotesReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A band height of 50 leaves a gap below the second label, which starts at 22.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DetailBand();
            XRLabel categories = ReportLabels.Make(0, 0, 650, 18, "CategoryNamesCSV", new Font("Arial", 8F, FontStyle.Italic));
            XRLabel text = ReportLabels.Make(0, 22, 650, 18, "Description", new Font("Arial", 10F));
            this.Detail.Controls.AddRange(new XRControl[] { categories, text });
            this.Detail.Height = 50;
            this.Detail.Name = "Detail";
            this.Bands.AddRange(new Band[] { this.Detail });
            this.Margins = new System.Drawing.Printing.Margins(60, 55, 80, 80);
        }
    }
}
