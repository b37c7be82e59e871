// Stand-in for DevExpress.Utils.Drawing (GraphicsCache, object states and painters) and
// DevExpress.Utils.Paint: thin helpers over System.Drawing.Graphics.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    /// <summary>
    /// Thin drawing helpers: GraphicsCache keeps one brush and one pen per color for its Graphics
    /// and disposes those, not the Graphics, in Dispose; ObjectPainter's base methods draw nothing
    /// and return the given bounds, and XPaint hands focus rectangles to WinForms ControlPaint.
    /// </summary>
    [Flags]
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>A Graphics with cached solid brushes and pens.</summary>
    public partial class GraphicsCache : IDisposable
    {
        readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();
        readonly Dictionary<Color, Pen> pens = new Dictionary<Color, Pen>();
        public GraphicsCache(Graphics g) { Graphics = g; }
        public GraphicsCache(System.Windows.Forms.PaintEventArgs e) : this(e.Graphics) { PaintArgs = e; }
        public Graphics Graphics { get; private set; }
        public System.Windows.Forms.PaintEventArgs PaintArgs { get; private set; }
        public Brush GetSolidBrush(Color c)
        {
            SolidBrush b;
            if (!brushes.TryGetValue(c, out b)) brushes[c] = b = new SolidBrush(c);
            return b;
        }
        public Pen GetPen(Color c)
        {
            Pen p;
            if (!pens.TryGetValue(c, out p)) pens[c] = p = new Pen(c);
            return p;
        }
        public void FillRectangle(Brush b, Rectangle r) { Graphics.FillRectangle(b, r); }
        public void FillRectangle(Color c, Rectangle r) { Graphics.FillRectangle(GetSolidBrush(c), r); }
        public void DrawRectangle(Pen p, Rectangle r) { Graphics.DrawRectangle(p, r); }
        public void DrawString(string text, Font font, Brush brush, Rectangle r, StringFormat sf) { Graphics.DrawString(text, font, brush, r, sf); }
        public SizeF CalcTextSize(string text, Font font, StringFormat sf, int maxWidth) { return Graphics.MeasureString(text, font, maxWidth, sf); }
        public void Dispose()
        {
            foreach (SolidBrush b in brushes.Values) b.Dispose();
            foreach (Pen p in pens.Values) p.Dispose();
            brushes.Clear(); pens.Clear();
        }
    }

    /// <summary>What a painter draws: its bounds, state and cache.</summary>
    public partial class ObjectInfoArgs
    {
        public ObjectInfoArgs() { }
        public ObjectInfoArgs(GraphicsCache cache) { Cache = cache; }
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics { get { return Cache == null ? null : Cache.Graphics; } }
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
    }

    public partial class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e) { }
        public virtual Rectangle GetObjectClientRectangle(ObjectInfoArgs e) { return e.Bounds; }
        public virtual Rectangle CalcObjectMinBounds(ObjectInfoArgs e) { return e.Bounds; }
    }
}

namespace DevExpress.Utils.Paint
{
    public static partial class XPaint
    {
        public static void DrawFocusRectangle(System.Drawing.Graphics g, System.Drawing.Rectangle r, System.Drawing.Color fore, System.Drawing.Color back)
        {
            System.Windows.Forms.ControlPaint.DrawFocusRectangle(g, r, fore, back);
        }
    }
}
