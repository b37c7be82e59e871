// Stand-in for DevExpress.Skins: one built-in plain skin whose colours are the system colours and
// whose elements paint as flat WinForms-style rectangles.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;

namespace DevExpress.Skins
{
    public partial class SkinColors
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public SkinColors()
        {
            colors["Control"] = SystemColors.Control;
            colors["ControlText"] = SystemColors.ControlText;
            colors["Window"] = SystemColors.Window;
            colors["WindowText"] = SystemColors.WindowText;
            colors["Highlight"] = SystemColors.Highlight;
            colors["HighlightText"] = SystemColors.HighlightText;
            colors["DisabledText"] = SystemColors.GrayText;
            colors["Info"] = SystemColors.Info;
            colors["InfoText"] = SystemColors.InfoText;
        }
        public Color this[string name]
        {
            get { Color c; return colors.TryGetValue(name, out c) ? c : Color.Empty; }
            set { colors[name] = value; }
        }
        public Color GetColor(string name) { return this[name]; }
    }

    public partial class SkinProperties
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public object this[string name] { get { object o; return values.TryGetValue(name, out o) ? o : null; } set { values[name] = value; } }
        public int GetInteger(string name) { object o = this[name]; return o is int ? (int)o : 0; }
        public Color GetColor(string name) { object o = this[name]; return o is Color ? (Color)o : Color.Empty; }
    }

    public partial class SkinElement
    {
        public SkinElement(string name, Color back, Color border) { ElementName = name; BackColor = back; BorderColor = border; Properties = new SkinProperties(); Color = new SkinColorElement(back, border); }
        public string ElementName { get; private set; }
        public Color BackColor { get; private set; }
        public Color BorderColor { get; private set; }
        public SkinProperties Properties { get; private set; }
        public SkinColorElement Color { get; private set; }
    }

    public partial class SkinColorElement
    {
        public SkinColorElement(Color back, Color border) { BackColor = back; BorderColor = border; ForeColor = SystemColors.ControlText; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public Color GetBackColor() { return BackColor; }
        public Color GetForeColor() { return ForeColor; }
    }

    public partial class Skin
    {
        readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();
        public Skin(string name) { Name = name; Colors = new SkinColors(); Properties = new SkinProperties(); }
        public string Name { get; private set; }
        public SkinColors Colors { get; private set; }
        public SkinProperties Properties { get; private set; }
        public SkinElement this[string elementName]
        {
            get
            {
                SkinElement e;
                if (!elements.TryGetValue(elementName ?? "", out e))
                    elements[elementName ?? ""] = e = new SkinElement(elementName, SystemColors.Control, SystemColors.ControlDark);
                return e;
            }
        }
        /// <summary>Maps a system colour to the skin's colour; the plain skin keeps it.</summary>
        public Color TranslateColor(Color color) { return color; }
        public Color GetSystemColor(Color color) { return color; }
    }

    public static partial class CommonSkins
    {
        public const string SkinScrollShaft = "ScrollShaft";
        public const string SkinScrollButtonThumb = "ScrollButtonThumb";
        public const string SkinScrollButton = "ScrollButton";
        public const string SkinButton = "Button";
        public const string SkinGroupPanel = "GroupPanel";
        public const string SkinLabelLine = "LabelLine";
        public const string SkinTextBorder = "TextBorder";
        internal static readonly Skin Plain = new Skin("Plain");
        /// <summary>
        /// Both overloads ignore their argument and return the one shared Plain skin, so every
        /// look-and-feel gets the same Skin object, and a colour set through its indexer is seen by
        /// all callers; the library returns the skin that matches the current skin name.
        /// </summary>
        public static Skin GetSkin(ISkinProvider provider) { return Plain; }
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) { return Plain; }
    }

    public static partial class RibbonSkins
    {
        public const string SkinButton = "RibbonButton";
        public const string SkinTabPanel = "RibbonTabPanel";
        /// <summary>
        /// Like the other GetSkin methods here, the look-and-feel is ignored and the shared Plain
        /// skin comes back, not the ribbon part of the active skin as in the library.
        /// </summary>
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) { return CommonSkins.Plain; }
    }

    public static partial class GridSkins
    {
        public const string SkinHeader = "GridHeader";
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) { return CommonSkins.Plain; }
    }

    public static partial class EditorsSkins
    {
        public const string SkinProgressBorder = "ProgressBorder";
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) { return CommonSkins.Plain; }
    }

    public static partial class NavBarSkins
    {
        public const string SkinGroupClient = "NavBarGroupClient";
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) { return CommonSkins.Plain; }
    }

    public interface ISkinProvider
    {
        string SkinName { get; }
    }

    public partial class SkinManager
    {
        static readonly SkinManager defaultManager = new SkinManager();
        public static SkinManager Default { get { return defaultManager; } }
        /// <summary>
        /// These three methods have empty bodies in this stub; in the library they turn on skin
        /// painting of form title bars, for ordinary and MDI forms.
        /// </summary>
        public static void EnableFormSkins() { }
        public static void EnableFormSkinsIfNotVista() { }
        public static void EnableMdiFormSkins() { }
    }

    /// <summary>What SkinElementPainter draws: an element in a rectangle.</summary>
    public partial class SkinElementInfo : ObjectInfoArgs
    {
        public SkinElementInfo(SkinElement element) { Element = element; }
        public SkinElementInfo(SkinElement element, Rectangle bounds) { Element = element; Bounds = bounds; }
        public SkinElement Element { get; set; }
        public int ImageIndex { get; set; }
        public void CalcRectangle(Rectangle bounds) { Bounds = bounds; }
    }

    public partial class SkinElementPainter : ObjectPainter
    {
        static readonly SkinElementPainter defaultPainter = new SkinElementPainter();
        public static SkinElementPainter Default { get { return defaultPainter; } }
        public override void DrawObject(ObjectInfoArgs e)
        {
            SkinElementInfo info = e as SkinElementInfo;
            if (e.Graphics == null || e.Bounds.Width <= 0 || e.Bounds.Height <= 0) return;
            Color back = info != null && info.Element != null ? info.Element.BackColor : SystemColors.Control;
            Color border = info != null && info.Element != null ? info.Element.BorderColor : SystemColors.ControlDark;
            e.Graphics.FillRectangle(e.Cache.GetSolidBrush(back), e.Bounds);
            Rectangle r = e.Bounds; r.Width--; r.Height--;
            e.Graphics.DrawRectangle(e.Cache.GetPen(border), r);
        }
        public override Rectangle GetObjectClientRectangle(ObjectInfoArgs e)
        {
            Rectangle r = e.Bounds; r.Inflate(-1, -1); return r;
        }
    }
}
