// Stand-in for DevExpress.LookAndFeel: the look-and-feel object that forms, controls and repository
// items carry. There is one plain look (no skins); the skin name is kept and StyleChanged fires
// when it changes.
using System;
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
    public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class UserLookAndFeel : IDisposable
    {
        static UserLookAndFeel defaultLookAndFeel;
        string skinName = "Caramel";
        LookAndFeelStyle style = LookAndFeelStyle.Skin;
        bool useDefault = true;

        public UserLookAndFeel() { }
        public UserLookAndFeel(object owner) { Owner = owner; }
        public static UserLookAndFeel Default { get { return defaultLookAndFeel ?? (defaultLookAndFeel = new UserLookAndFeel(null)); } }
        public object Owner { get; private set; }
        public event EventHandler StyleChanged;

        public UserLookAndFeel ActiveLookAndFeel { get { return useDefault && this != Default ? Default : this; } }
        public string ActiveSkinName { get { return ActiveLookAndFeel.skinName; } }
        public ActiveLookAndFeelStyle ActiveStyle { get { return (ActiveLookAndFeelStyle)Enum.Parse(typeof(ActiveLookAndFeelStyle), ActiveLookAndFeel.style.ToString()); } }
        public string SkinName { get { return skinName; } set { if (skinName != value) { skinName = value; OnStyleChanged(); } } }
        public LookAndFeelStyle Style { get { return style; } set { if (style != value) { style = value; OnStyleChanged(); } } }
        public bool UseDefaultLookAndFeel { get { return useDefault; } set { if (useDefault != value) { useDefault = value; OnStyleChanged(); } } }
        public bool UseWindowsXPTheme { get; set; }
        public void SetSkinStyle(string name) { skinName = name; style = LookAndFeelStyle.Skin; useDefault = false; OnStyleChanged(); }
        public void SetDefaultStyle() { useDefault = true; OnStyleChanged(); }
        public void Assign(UserLookAndFeel source) { skinName = source.skinName; style = source.style; useDefault = source.useDefault; OnStyleChanged(); }

        protected virtual void OnStyleChanged()
        {
            if (StyleChanged != null) StyleChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Does nothing in this stub, and a change to Default raises StyleChanged only on Default
        /// itself; in DevExpress, look-and-feel objects that use the default one are told of its
        /// changes as well.
        /// </summary>
        internal static void DefaultChanged() { }
        public void Dispose() { }
    }

    /// <summary>The application-wide look; its settings go to UserLookAndFeel.Default.</summary>
    public partial class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { if (container != null) container.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }

    public interface ISupportLookAndFeel
    {
        UserLookAndFeel LookAndFeel { get; }
        bool IgnoreChildren { get; }
    }
}
