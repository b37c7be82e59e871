using System.Windows.Forms;

namespace UIControls
{
    /// <summary>
    /// The text box of a sticky note: a plain multi-line text box that paints its own opaque
    /// background in the note's colour.
    /// </summary>
    public class OpaqueTextBox : TextBox
    {
        public OpaqueTextBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, false);
        }
    }
}
