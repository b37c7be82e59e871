using System.Drawing;
using DevExpress.XtraReports.UI;

namespace Gartarel.Reports
{
    /// <summary>
    /// Builds the labels of the task, note and contact information reports.
    /// </summary>
    internal static class ReportLabels
    {
        /// <summary>A label at x,y of w by h, bound to the field (none for null).</summary>
        internal static XRLabel Make(int x, int y, int w, int h, string field, Font font)
        {
            XRLabel label = new XRLabel();
            label.Location = new Point(x, y);
            label.Size = new Size(w, h);
            label.Font = font;
            label.CanGrow = true;
            label.Multiline = true;
            if (field != null)
                label.DataBindings.Add(new XRBinding("Text", null, field, ""));
            return label;
        }
    }
}
