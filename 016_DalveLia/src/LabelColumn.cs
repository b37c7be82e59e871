using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DalveLia
{
    /// <summary>
    /// One value line in the right column of a section, at the X of TextEditColumn; positionY
    /// moves past it. "&amp;&amp;" shows as one "&amp;".
    /// </summary>
    internal class LabelColumn : LabelControl
    {
        private const int labelHeight = 14;
        private const int labelWidth = 165;
        private const int spaceHeight = 4;

        public LabelColumn(ref int positionY, string text, Panel container)
        {
            UseMnemonic = true;
            AutoSizeMode = LabelAutoSizeMode.None;
            Font = new Font("Arial", 8.25F);
            Text = text;
            SetBounds(118, positionY, labelWidth, labelHeight);
            container.Controls.Add(this);
            positionY += labelHeight + spaceHeight;
        }
    }
}
