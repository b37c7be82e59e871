// Stand-in for DevExpress.Utils (appearances, text options, formats, tool tips, shortcuts):
// plain classes over System.Drawing that the parts' editors, grids and menus read and set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum HKeyPrefix { Default, None, Show, Hide }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum GroupElementLocation { Default, BeforeText, AfterText }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }
    public enum ToolTipType { Default, Standard, SuperTip }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
    public enum ToolTipLocation { Default, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }

    /// <summary>Which values of an appearance are in force.</summary>
    public partial class AppearanceOptions
    {
        bool useFont, useForeColor, useBackColor, useBorderColor, useTextOptions, useImage;
        internal Action Changed;
        void Set(ref bool f, bool v) { if (f == v) return; f = v; if (Changed != null) Changed(); }
        public bool UseFont { get { return useFont; } set { Set(ref useFont, value); } }
        public bool UseForeColor { get { return useForeColor; } set { Set(ref useForeColor, value); } }
        public bool UseBackColor { get { return useBackColor; } set { Set(ref useBackColor, value); } }
        public bool UseBorderColor { get { return useBorderColor; } set { Set(ref useBorderColor, value); } }
        public bool UseTextOptions { get { return useTextOptions; } set { Set(ref useTextOptions, value); } }
        public bool UseImage { get { return useImage; } set { Set(ref useImage, value); } }
        public void Assign(AppearanceOptions o)
        {
            UseFont = o.UseFont; UseForeColor = o.UseForeColor; UseBackColor = o.UseBackColor;
            UseBorderColor = o.UseBorderColor; UseTextOptions = o.UseTextOptions; UseImage = o.UseImage;
        }
    }

    /// <summary>Alignment, wrapping and trimming of an appearance's text.</summary>
    public partial class TextOptions
    {
        HorzAlignment hAlignment;
        VertAlignment vAlignment;
        WordWrap wordWrap;
        Trimming trimming;
        internal Action Changed;
        void Notify() { if (Changed != null) Changed(); }
        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; Notify(); } }
        public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; Notify(); } }
        public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; Notify(); } }
        public Trimming Trimming { get { return trimming; } set { trimming = value; Notify(); } }
        public HKeyPrefix HotkeyPrefix { get; set; }
        public void Assign(TextOptions o)
        {
            HAlignment = o.HAlignment; VAlignment = o.VAlignment; WordWrap = o.WordWrap; Trimming = o.Trimming; HotkeyPrefix = o.HotkeyPrefix;
        }

        /// <summary>
        /// HotkeyPrefix is not applied to the StringFormat built here, so ampersands in text are
        /// drawn as they stand; DevExpress maps HotkeyPrefix onto the format's hotkey prefix.
        /// </summary>
        public StringFormat GetStringFormat()
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = ToAlignment(HAlignment, StringAlignment.Near);
            sf.LineAlignment = ToAlignment(VAlignment == VertAlignment.Top ? HorzAlignment.Near : VAlignment == VertAlignment.Bottom ? HorzAlignment.Far : HorzAlignment.Center, StringAlignment.Center);
            if (WordWrap != WordWrap.Wrap) sf.FormatFlags |= StringFormatFlags.NoWrap;
            switch (Trimming)
            {
                case Trimming.None: sf.Trimming = StringTrimming.None; break;
                case Trimming.Word: sf.Trimming = StringTrimming.Word; break;
                case Trimming.EllipsisWord: sf.Trimming = StringTrimming.EllipsisWord; break;
                case Trimming.EllipsisPath: sf.Trimming = StringTrimming.EllipsisPath; break;
                case Trimming.Character: sf.Trimming = StringTrimming.Character; break;
                default: sf.Trimming = StringTrimming.EllipsisCharacter; break;
            }
            return sf;
        }

        static StringAlignment ToAlignment(HorzAlignment a, StringAlignment def)
        {
            return a == HorzAlignment.Near ? StringAlignment.Near : a == HorzAlignment.Center ? StringAlignment.Center : a == HorzAlignment.Far ? StringAlignment.Far : def;
        }

        public ContentAlignment ToContentAlignment()
        {
            int h = HAlignment == HorzAlignment.Center ? 1 : HAlignment == HorzAlignment.Far ? 2 : 0;
            int v = VAlignment == VertAlignment.Center ? 1 : VAlignment == VertAlignment.Bottom ? 2 : 0;
            return (ContentAlignment)((1 << h) << (4 * v));
        }
    }

    /// <summary>Colours, font and text options of a painted element; setting a value turns its Use* option on.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class AppearanceObject : IDisposable
    {
        Color backColor = Color.Empty, backColor2 = Color.Empty, foreColor = Color.Empty, borderColor = Color.Empty;
        Font font;
        Image image;
        public AppearanceObject() { Options = new AppearanceOptions(); TextOptions = new TextOptions(); Options.Changed = OnChanged; TextOptions.Changed = OnChanged; }
        public AppearanceObject(string name) : this() { Name = name; }
        public string Name { get; set; }
        public event EventHandler Changed;
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public LinearGradientMode GradientMode { get; set; }
        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Options.UseBorderColor = true; OnChanged(); } }
        public Font Font { get { return font ?? Control.DefaultFont; } set { font = value; Options.UseFont = value != null; OnChanged(); } }
        public Image Image { get { return image; } set { image = value; Options.UseImage = true; OnChanged(); } }
        public Color GetBackColor() { return backColor.IsEmpty ? SystemColors.Window : backColor; }
        public Color GetForeColor() { return foreColor.IsEmpty ? SystemColors.WindowText : foreColor; }
        public Font GetFont() { return Font; }
        public Brush GetBackBrush(GraphicsCache cache) { return cache.GetSolidBrush(GetBackColor()); }
        public Brush GetForeBrush(GraphicsCache cache) { return cache.GetSolidBrush(GetForeColor()); }
        public StringFormat GetStringFormat() { return TextOptions.GetStringFormat(); }
        /// <summary>
        /// The defaultOptions argument is ignored and the appearance's own TextOptions are always
        /// used, whereas DevExpress falls back to the given options when UseTextOptions is off.
        /// </summary>
        public StringFormat GetStringFormat(TextOptions defaultOptions) { return TextOptions.GetStringFormat(); }
        public bool HasFontValue { get { return font != null; } }
        protected void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        public virtual void Assign(AppearanceObject source)
        {
            if (source == null) return;
            backColor = source.backColor; backColor2 = source.backColor2; foreColor = source.foreColor; borderColor = source.borderColor;
            font = source.font; image = source.image; GradientMode = source.GradientMode;
            Options.Assign(source.Options); TextOptions.Assign(source.TextOptions);
            OnChanged();
        }

        /// <summary>Takes over the values this appearance doesn't use from the given one, and uses them from then on.</summary>
        public void Combine(AppearanceObject app)
        {
            if (app == null) return;
            if (!Options.UseBackColor && app.Options.UseBackColor) { backColor = app.backColor; backColor2 = app.backColor2; Options.UseBackColor = true; }
            if (!Options.UseForeColor && app.Options.UseForeColor) { foreColor = app.foreColor; Options.UseForeColor = true; }
            if (!Options.UseBorderColor && app.Options.UseBorderColor) { borderColor = app.borderColor; Options.UseBorderColor = true; }
            if (!Options.UseFont && app.font != null) { font = app.font; Options.UseFont = true; }
            if (!Options.UseTextOptions && app.Options.UseTextOptions) { TextOptions.Assign(app.TextOptions); Options.UseTextOptions = true; }
            if (image == null) image = app.image;
        }

        public void Reset()
        {
            backColor = backColor2 = foreColor = borderColor = Color.Empty; font = null; image = null;
            Options.Assign(new AppearanceOptions()); TextOptions.Assign(new TextOptions());
        }

        public void FillRectangle(GraphicsCache cache, Rectangle bounds)
        {
            if (!backColor2.IsEmpty && bounds.Width > 0 && bounds.Height > 0)
                using (LinearGradientBrush b = new LinearGradientBrush(bounds, GetBackColor(), backColor2, GradientMode)) cache.Graphics.FillRectangle(b, bounds);
            else cache.Graphics.FillRectangle(GetBackBrush(cache), bounds);
        }

        public void DrawBackground(GraphicsCache cache, Rectangle bounds) { FillRectangle(cache, bounds); }
        public void DrawBackground(Graphics g, GraphicsCache cache, Rectangle bounds) { FillRectangle(cache, bounds); }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            using (StringFormat sf = GetStringFormat()) cache.Graphics.DrawString(text, Font, GetForeBrush(cache), bounds, sf);
        }
        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Brush foreBrush)
        {
            using (StringFormat sf = GetStringFormat()) cache.Graphics.DrawString(text, Font, foreBrush, bounds, sf);
        }
        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, StringFormat format)
        {
            cache.Graphics.DrawString(text, Font, GetForeBrush(cache), bounds, format);
        }
        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Font font, Brush foreBrush, StringFormat format)
        {
            cache.Graphics.DrawString(text, font, foreBrush, bounds, format);
        }
        public SizeF CalcTextSize(GraphicsCache cache, string text, int width)
        {
            return cache.Graphics.MeasureString(text, Font, width);
        }
        public SizeF CalcTextSize(Graphics g, string text, int width) { return g.MeasureString(text, Font, width); }
        public object Clone() { AppearanceObject a = new AppearanceObject(Name); a.Assign(this); return a; }
        public void Dispose() { }
        public override string ToString() { return Name ?? "Appearance"; }
    }

    public partial class SerializableAppearanceObject : AppearanceObject
    {
        public SerializableAppearanceObject() { }
    }

    public partial class AppearanceDefault
    {
        public AppearanceDefault() { }
        public AppearanceDefault(Color foreColor, Color backColor) { ForeColor = foreColor; BackColor = backColor; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
    }

    /// <summary>How a value is turned into text: a .NET format string of the given kind.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class FormatInfo
    {
        public FormatInfo() { FormatString = ""; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public IFormatProvider Format { get; set; }
        public bool IsEmpty { get { return FormatType == FormatType.None && string.IsNullOrEmpty(FormatString); } }
        public void Assign(FormatInfo f) { FormatType = f.FormatType; FormatString = f.FormatString; Format = f.Format; }
        public virtual string GetDisplayText(object val)
        {
            if (val == null || val is DBNull) return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
            {
                IFormattable f = val as IFormattable;
                try
                {
                    if (FormatString.Contains("{")) return string.Format(Format ?? CultureInfo.CurrentCulture, FormatString, val);
                    if (f != null) return f.ToString(FormatString, Format ?? CultureInfo.CurrentCulture);
                }
                catch (FormatException) { }
            }
            return Convert.ToString(val, CultureInfo.CurrentCulture);
        }
        public void Reset() { FormatType = FormatType.None; FormatString = ""; }
    }

    public struct PointFloat
    {
        public PointFloat(float x, float y) : this() { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
        public PointF ToPointF() { return new PointF(X, Y); }
    }

    public struct SizeFloat
    {
        public SizeFloat(float w, float h) : this() { Width = w; Height = h; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public partial class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
        public KeyShortcut() : this(Keys.None) { }
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
        public bool IsExist { get { return Key != Keys.None; } }
        public override string ToString() { return Key == Keys.None ? "" : new KeysConverter().ConvertToString(Key); }
    }

    public partial class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
        public bool Handled { get; set; }
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
        public static DXMouseEventArgs GetMouseArgs(Control control, EventArgs e)
        {
            MouseEventArgs m = e as MouseEventArgs;
            if (m != null) return GetMouseArgs(m);
            Point p = control.PointToClient(Control.MousePosition);
            return new DXMouseEventArgs(Control.MouseButtons, 1, p.X, p.Y, 0);
        }
    }

    public partial class LayoutUpgadeEventArgs : EventArgs
    {
        public LayoutUpgadeEventArgs(string previousVersion) { PreviousVersion = previousVersion; }
        public string PreviousVersion { get; private set; }
    }
    public delegate void LayoutUpgadeEventHandler(object sender, LayoutUpgadeEventArgs e);

    // ---- super tool tips ----
    public abstract partial class BaseToolTipItem
    {
        public abstract string GetText();
    }

    public partial class ToolTipItem : BaseToolTipItem
    {
        public ToolTipItem() { Text = ""; Appearance = new AppearanceObject(); }
        public string Text { get; set; }
        public Image Image { get; set; }
        public int LeftIndent { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public bool AllowHtmlText { get; set; }
        public Font Font { get { return Appearance.Font; } set { Appearance.Font = value; } }
        public override string GetText() { return Text; }
    }

    public partial class ToolTipTitleItem : ToolTipItem { }

    public partial class ToolTipSeparatorItem : BaseToolTipItem
    {
        public override string GetText() { return "-----"; }
    }

    public partial class ToolTipItemCollection : CollectionBase
    {
        public BaseToolTipItem this[int index] { get { return (BaseToolTipItem)List[index]; } }
        public int Add(BaseToolTipItem item) { return List.Add(item); }
        public ToolTipItem Add(string text) { ToolTipItem i = new ToolTipItem(); i.Text = text; List.Add(i); return i; }
        public ToolTipTitleItem AddTitle(string text) { ToolTipTitleItem i = new ToolTipTitleItem(); i.Text = text; List.Add(i); return i; }
        public ToolTipSeparatorItem AddSeparator() { ToolTipSeparatorItem i = new ToolTipSeparatorItem(); List.Add(i); return i; }
    }

    /// <summary>A tool tip of title and text items; shown as the plain tool tip text of its control or bar item.</summary>
    public partial class SuperToolTip
    {
        public SuperToolTip() { Items = new ToolTipItemCollection(); }
        public ToolTipItemCollection Items { get; private set; }
        public int MaxWidth { get; set; }
        public bool FixedTooltipWidth { get; set; }
        public bool AllowHtmlText { get; set; }
        public bool IsEmpty { get { return Items.Count == 0; } }
        public override string ToString()
        {
            List<string> lines = new List<string>();
            foreach (BaseToolTipItem i in Items) lines.Add(i.GetText());
            return string.Join(Environment.NewLine, lines.ToArray());
        }
    }

    public partial class ToolTipController : Component
    {
        static ToolTipController defaultController;
        readonly ToolTip toolTip = new ToolTip();
        public static ToolTipController DefaultController { get { return defaultController ?? (defaultController = new ToolTipController()); } }
        public int InitialDelay { get { return toolTip.InitialDelay; } set { toolTip.InitialDelay = value; } }
        public int AutoPopDelay { get { return toolTip.AutoPopDelay; } set { toolTip.AutoPopDelay = value; } }
        public bool Active { get { return toolTip.Active; } set { toolTip.Active = value; } }
        public ToolTipType ToolTipType { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void SetToolTip(Control c, string text) { toolTip.SetToolTip(c, text); }
        public void SetSuperTip(Control c, SuperToolTip tip) { toolTip.SetToolTip(c, tip == null ? null : tip.ToString()); }
        /// <summary>
        /// ShowHint and HideHint do nothing in this stub, unlike DevExpress, which shows and hides
        /// a hint window at the given screen point.
        /// </summary>
        public void ShowHint(string text, Point screenPoint) { }
        public void HideHint() { }
        protected override void Dispose(bool disposing) { if (disposing) toolTip.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>A list of images addressed by index, as the designers fill it.</summary>
    public partial class ImageCollection : Component
    {
        readonly ImageList list = new ImageList();
        public ImageCollection() { list.ColorDepth = ColorDepth.Depth32Bit; }
        public ImageCollection(IContainer container) : this() { if (container != null) container.Add(this); }
        public ImageList.ImageCollection Images { get { return list.Images; } }
        public Size ImageSize { get { return list.ImageSize; } set { list.ImageSize = value; } }
        public ImageList ImageList { get { return list; } }
        public ImageListStreamer ImageStream { get { return list.ImageStream; } set { list.ImageStream = value; } }
        public Color TransparentColor { get { return list.TransparentColor; } set { list.TransparentColor = value; } }
        public void AddImage(Image image) { list.Images.Add(image); }
        public static implicit operator ImageList(ImageCollection c) { return c == null ? null : c.list; }
    }
}
