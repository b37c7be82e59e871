/*
 * Lays out one kept-together detail band per task with captions and bound labels. Dates print
 * short, progress with a percent sign and real effort after a slash; only the state label is
 * computed at print time.
 */
using System.Drawing;
using DevExpress.XtraReports.UI;
using BLL;

namespace Gartarel.Reports
{
    /// <summary>
    /// The full task report of the Tasks module: per task (its DataSource, a
    /// List&lt;FolderTaskItem&gt;) the subject, the dates, priority, progress, state, efforts,
    /// categories and the description.
    /// </summary>
    public class TaskReportDetail : XtraReport
    {
        private DetailBand Detail;
        private XRLabel xrLabelState;

        public TaskReportDetail()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Font font = new Font("Arial", 9F);
            Font bold = new Font("Arial", 11F, FontStyle.Bold);
            this.Detail = new DetailBand();
            XRLabel subject = ReportLabels.Make(0, 0, 650, 22, "Subject", bold);
            XRLabel startCaption = ReportLabels.Make(0, 26, 100, 18, null, font);
            startCaption.Text = "Start:";
            XRLabel start = ReportLabels.Make(105, 26, 120, 18, "Start", font);
            start.DataBindings[0].FormatString = "{0:d}";
            XRLabel deadlineCaption = ReportLabels.Make(330, 26, 100, 18, null, font);
            deadlineCaption.Text = "Due Date:";
            XRLabel deadline = ReportLabels.Make(435, 26, 120, 18, "Deadline", font);
            deadline.DataBindings[0].FormatString = "{0:d}";
            XRLabel priorityCaption = ReportLabels.Make(0, 46, 100, 18, null, font);
            priorityCaption.Text = "Priority:";
            XRLabel priority = ReportLabels.Make(105, 46, 120, 18, "Priority", font);
            XRLabel progressCaption = ReportLabels.Make(330, 46, 100, 18, null, font);
            progressCaption.Text = "Progress:";
            XRLabel progress = ReportLabels.Make(435, 46, 120, 18, "Progress", font);
            progress.DataBindings[0].FormatString = "{0} %";
            XRLabel stateCaption = ReportLabels.Make(0, 66, 100, 18, null, font);
            stateCaption.Text = "State:";
            this.xrLabelState = ReportLabels.Make(105, 66, 220, 18, null, font);
            this.xrLabelState.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLabelState_BeforePrint);
            XRLabel effortCaption = ReportLabels.Make(330, 66, 100, 18, null, font);
            effortCaption.Text = "Effort:";
            XRLabel effortPlanned = ReportLabels.Make(435, 66, 55, 18, "EffortPlanned", font);
            XRLabel effortReal = ReportLabels.Make(495, 66, 55, 18, "EffortReal", font);
            effortReal.DataBindings[0].FormatString = "/ {0}";
            XRLabel categoriesCaption = ReportLabels.Make(0, 86, 100, 18, null, font);
            categoriesCaption.Text = "Categories:";
            XRLabel categories = ReportLabels.Make(105, 86, 545, 18, "CategoryNamesCSV", font);
            XRLabel description = ReportLabels.Make(0, 110, 650, 18, "Description", font);
            this.Detail.Controls.AddRange(new XRControl[] { subject, startCaption, start, deadlineCaption, deadline,
                priorityCaption, priority, progressCaption, progress, stateCaption, this.xrLabelState,
                effortCaption, effortPlanned, effortReal, categoriesCaption, categories, description });
            this.Detail.Height = 140;
            this.Detail.KeepTogether = true;
            this.Detail.Name = "Detail";
            this.Bands.AddRange(new Band[] { this.Detail });
            this.Margins = new System.Drawing.Printing.Margins(60, 55, 80, 80);
        }

        private void xrLabelState_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            FolderTaskItem task = GetCurrentRow() as FolderTaskItem;
            if (task == null)
                return;
            // Cancelled wins over Finished; a task that is neither shows its InstancyName.
            xrLabelState.Text = task.Cancelled ? "Cancelled" : task.Finished ? "Finished" : task.InstancyName;
        }
    }
}
