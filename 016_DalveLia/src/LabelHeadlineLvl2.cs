using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DalveLia
{
    /// <summary>
    /// Grey caption in the left column of a section, on the same row as the first value of the
    /// right column (LabelColumn, TextEditColumn at X 118), so positionY does not move.
    /// </summary>
    internal class LabelHeadlineLvl2 : LabelControl
    {
        public LabelHeadlineLvl2(ref int positionY, string caption, Panel container)
        {
            Text = caption;
            Font = new Font("Arial", 8.25F);
            ForeColor = Color.Gray;
            Location = new Point(18, positionY);
            container.Controls.Add(this);
        }
    }
}
