/*
 * Draws a caption as anti-aliased black text on a 280x30 copy of the spacer image, puts it in a
 * PictureBox in the given panel, and moves the caller's ref positionY past it. For example,
 * positionY 100 places the box at y 118 and returns 153, 118 plus 30 plus 5, so the next control
 * goes below it.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;

namespace DalveLia
{
    internal class LabelHeadlineLvl1 : LabelControl
    {
        const int labelHeight = 16;
        const int spaceHeight = 5;
        const float fontSize = 10;
        /// <summary>
        /// Never assigned, so the caption uses FontStyle.Regular, the enum's zero value.
        /// </summary>
        private FontStyle fontStyle;
        private FontFamily fontFamily = new FontFamily("Arial");
        private Color fontColor = Color.FromArgb(0, 50, 200);
        public LabelHeadlineLvl1(ref int positionY, string caption, Panel container)
        {
            positionY += 18;
            int positionX = 11;

            Image newImage = new Bitmap(Resources.Images.spacer, 280, 30);
            Graphics graph = Graphics.FromImage(newImage);
            graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            graph.DrawString(caption, new Font(fontFamily, fontSize, fontStyle), Brushes.Black, 7, 7 );
   
            PictureBox newPicBox = new PictureBox();
            newPicBox.Image = newImage;
            newPicBox.Location = new Point(positionX, positionY);
            newPicBox.Size = new Size(280, 30);
            container.Controls.Add(newPicBox);
            positionY += newPicBox.Height + spaceHeight;
        }
    }
}
