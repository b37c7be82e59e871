/*
 * Builds a two-band report: bold column headings in the page header, and one row of four labels
 * per task.
 */
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace Gartarel.Reports
{
    /// <summary>
    /// The short task list of the Tasks module: one line per task (its DataSource, a
    /// List&lt;FolderTaskItem&gt;) with subject, deadline, progress and state.
    /// </summary>
    public class TaskReportSimple : XtraReport
    {
        private PageHeaderBand PageHeader;
        private DetailBand Detail;

        public TaskReportSimple()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The header labels get no data member; in the detail, the second label (the deadline) is
        /// printed as a short date.
        /// </summary>
        private void InitializeComponent()
        {
            Font font = new Font("Arial", 9F);
            Font bold = new Font("Arial", 9F, FontStyle.Bold);
            this.PageHeader = new PageHeaderBand();
            this.Detail = new DetailBand();
            XRLabel subject = ReportLabels.Make(0, 0, 330, 18, null, bold);
            subject.Text = "Subject";
            XRLabel deadline = ReportLabels.Make(335, 0, 110, 18, null, bold);
            deadline.Text = "Due Date";
            XRLabel progress = ReportLabels.Make(450, 0, 60, 18, null, bold);
            progress.Text = "Progress";
            XRLabel state = ReportLabels.Make(515, 0, 130, 18, null, bold);
            state.Text = "Instancy";
            this.PageHeader.Controls.AddRange(new XRControl[] { subject, deadline, progress, state });
            this.PageHeader.Height = 24;
            this.Detail.Controls.AddRange(new XRControl[] {
                ReportLabels.Make(0, 0, 330, 18, "Subject", font),
                ReportLabels.Make(335, 0, 110, 18, "Deadline", font),
                ReportLabels.Make(450, 0, 60, 18, "Progress", font),
                ReportLabels.Make(515, 0, 130, 18, "InstancyName", font) });
            this.Detail.Controls[1].DataBindings[0].FormatString = "{0:d}";
            this.Detail.Height = 20;
            this.Detail.Name = "Detail";
            this.Bands.AddRange(new Band[] { this.PageHeader, this.Detail });
            this.Margins = new System.Drawing.Printing.Margins(60, 55, 80, 80);
        }
    }
}
