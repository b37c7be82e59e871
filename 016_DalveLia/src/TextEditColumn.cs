/*
 * Creates a fixed-size Arial text box at a fixed x offset and adds it to a panel at the caller's y
 * position. It then advances that y so successive instances stack vertically with a small gap.
 */
using System;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using BLL;

namespace DalveLia
{
    class TextEditColumn : TextEdit
    {
        private const int textEditHeight = 14;
        private const int textEditWidth = 165;
        private const int spaceHeight = 4;
        private const float fontSize = 10;
        private FontFamily fontFamily = new FontFamily("Arial");
        private FontStyle fontStyle;
        private const int positionX = 118;
        public PhoneNumberType pnt;


        /// <summary>
        /// Instanciates the class.
        /// </summary>
        public TextEditColumn(ref int positionY,string caption,string name, Panel container)
        {
            this.Height = textEditHeight;

            this.Width = textEditWidth;

            this.Location = new Point(positionX, positionY);

            this.Text = caption;

            this.Font = new Font(fontFamily, fontSize, fontStyle);

            this.Name = name;

            // Gray text marks a box whose caption equals its name.
            if (name.CompareTo(caption) == 0)
            {
                this.ForeColor = Color.Gray;
            }
            container.Controls.Add(this);

            // Example: with Height 14, a positionY of 20 becomes 20 + 14 + 4 = 38 for the next
            // control.
            positionY = positionY + (this.Height+spaceHeight);
        }
    }
}
