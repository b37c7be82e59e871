using System.Windows.Forms;

namespace Unsinn
{
    /// <summary>
    /// A panel that paints double-buffered, for TextPartForm's word rows.
    /// </summary>
    public class BufferedPanel : Panel
    {
        public BufferedPanel()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
