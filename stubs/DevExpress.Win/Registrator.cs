// Stand-in for DevExpress.XtraEditors.Registrator, .ViewInfo and .Drawing: the table of editor
// kinds (name → editor, repository item, view info, painter) that custom editors add to, and the
// view info/painter pair with which a cell's content is drawn.
using System;
using System.Collections;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Registrator
{
    public enum EditImageIndexes { TextEdit, ButtonEdit, CheckEdit, ComboBoxEdit, DateEdit, MemoEdit, PictureEdit, SpinEdit }

    public partial class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image)
        {
            Name = name; EditorType = editorType; PropertiesType = propertiesType; ViewInfoType = viewInfoType; Painter = painter; DesignTimeVisible = designTimeVisible; Image = image;
        }
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, null) { }
        /// <summary>
        /// The image index is ignored and Image stays null in this stub, whereas DevExpress takes
        /// the editor's toolbox image from this index.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, EditImageIndexes imageIndex)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, null) { }
        public string Name { get; private set; }
        public Type EditorType { get; private set; }
        public Type PropertiesType { get; private set; }
        public Type ViewInfoType { get; private set; }
        public BaseEditPainter Painter { get; private set; }
        public bool DesignTimeVisible { get; private set; }
        public Image Image { get; private set; }
        public RepositoryItem CreateRepositoryItem() { return (RepositoryItem)Activator.CreateInstance(PropertiesType); }
        public BaseEditViewInfo CreateViewInfo(RepositoryItem item)
        {
            if (ViewInfoType == null) return new BaseEditViewInfo(item);
            return (BaseEditViewInfo)Activator.CreateInstance(ViewInfoType, item);
        }
    }

    public partial class EditorClassInfoCollection : CollectionBase
    {
        public EditorClassInfo this[int index] { get { return (EditorClassInfo)List[index]; } }
        public EditorClassInfo this[string name]
        {
            get { foreach (EditorClassInfo i in List) if (i.Name == name) return i; return null; }
        }
        /// <summary>Adds a kind; a later registration under the same name replaces the earlier.</summary>
        public int Add(EditorClassInfo info)
        {
            EditorClassInfo old = this[info.Name];
            if (old != null) List.Remove(old);
            return List.Add(info);
        }
        public bool Contains(string name) { return this[name] != null; }
    }

    public partial class EditorRegistrationInfo
    {
        static readonly EditorRegistrationInfo defaultInfo = new EditorRegistrationInfo();
        public static EditorRegistrationInfo Default { get { return defaultInfo; } }
        public EditorClassInfoCollection Editors { get; private set; }

        EditorRegistrationInfo()
        {
            Editors = new EditorClassInfoCollection();
            Register("BaseEdit", typeof(TextEdit), typeof(RepositoryItem), typeof(BaseEditViewInfo), new BaseEditPainter());
            Register("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit), typeof(TextEditViewInfo), new TextEditPainter());
            Register("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit), typeof(TextEditViewInfo), new TextEditPainter());
            Register("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter());
            Register("PopupBaseEdit", typeof(PopupBaseEdit), typeof(RepositoryItemPopupBase), typeof(ButtonEditViewInfo), new ButtonEditPainter());
            Register("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox), typeof(ButtonEditViewInfo), new ButtonEditPainter());
            Register("ImageComboBoxEdit", typeof(ImageComboBoxEdit), typeof(RepositoryItemImageComboBox), typeof(ButtonEditViewInfo), new ButtonEditPainter());
            Register("MRUEdit", typeof(MRUEdit), typeof(RepositoryItemMRUEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter());
            Register("FontEdit", typeof(FontEdit), typeof(RepositoryItemFontEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter());
            Register("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter());
            Register("TimeEdit", typeof(TimeEdit), typeof(RepositoryItemTimeEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter());
            Register("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter());
            Register("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit), typeof(CheckEditViewInfo), new CheckEditPainter());
            // A radio group is drawn by the base painter here, as its display text only, not as
            // radio buttons as in DevExpress.
            Register("RadioGroup", typeof(RadioGroup), typeof(RepositoryItemRadioGroup), typeof(BaseEditViewInfo), new BaseEditPainter());
            Register("PictureEdit", typeof(PictureEdit), typeof(RepositoryItemPictureEdit), typeof(PictureEditViewInfo), new PictureEditPainter());
            Register("ImageEdit", typeof(ImageEdit), typeof(RepositoryItemImageEdit), typeof(PictureEditViewInfo), new PictureEditPainter());
            Register("ProgressBarControl", typeof(ProgressBarControl), typeof(RepositoryItemProgressBar), typeof(ProgressBarViewInfo), new ProgressBarPainter());
            // A track bar cell is drawn with the progress bar painter as a filled bar, not as a
            // track with a thumb as in DevExpress.
            Register("TrackBarControl", typeof(TrackBarControl), typeof(RepositoryItemTrackBar), typeof(ProgressBarViewInfo), new ProgressBarPainter());
            Register("HyperLinkEdit", typeof(HyperLinkEdit), typeof(RepositoryItemHyperLinkEdit), typeof(TextEditViewInfo), new HyperLinkEditPainter());
            Register("PopupContainerEdit", typeof(PopupContainerEdit), typeof(RepositoryItemPopupContainerEdit), typeof(PopupContainerEditViewInfo), new ButtonEditPainter());
            Register("ColorEdit", typeof(ColorEdit), typeof(RepositoryItemColorEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter());
        }

        void Register(string name, Type edit, Type item, Type viewInfo, BaseEditPainter painter)
        {
            Editors.Add(new EditorClassInfo(name, edit, item, viewInfo, painter, true, null));
        }
    }

    /// <summary>Names the static method that registers a custom editor.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
        public string RegisterMethodName { get; private set; }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>What a painter needs to draw one editor value: the item, value, text, state, bounds.</summary>
    public partial class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
            PaintAppearance = new AppearanceObject();
            if (item != null) PaintAppearance.Assign(item.Appearance);
        }
        public RepositoryItem Item { get; private set; }
        public object EditValue { get; set; }
        public string DisplayText { get { return Item == null ? Convert.ToString(EditValue) : Item.GetDisplayText(EditValue); } }
        public ObjectState State { get; set; }
        public Rectangle Bounds { get; set; }
        public Rectangle ClientRect { get { return Bounds; } }
        public AppearanceObject PaintAppearance { get; private set; }
        public AppearanceObject Appearance { get { return PaintAppearance; } }
        /// <summary>What the host puts here for the painter (a grid puts its cell info).</summary>
        public object Tag { get; set; }
        public bool Focused { get; set; }
        public bool InplaceType { get; set; }
        /// <summary>
        /// Computes nothing in this stub; in DevExpress it lays out the editor's inner rectangles
        /// before painting.
        /// </summary>
        public virtual void CalcViewInfo(Graphics g) { }
    }

    public partial class TextEditViewInfo : BaseEditViewInfo { public TextEditViewInfo(RepositoryItem item) : base(item) { } }
    public partial class ButtonEditViewInfo : TextEditViewInfo { public ButtonEditViewInfo(RepositoryItem item) : base(item) { } }
    public partial class PopupBaseEditViewInfo : ButtonEditViewInfo { public PopupBaseEditViewInfo(RepositoryItem item) : base(item) { } }
    public partial class PopupContainerEditViewInfo : PopupBaseEditViewInfo { public PopupContainerEditViewInfo(RepositoryItem item) : base(item) { } }
    public partial class CheckEditViewInfo : BaseEditViewInfo { public CheckEditViewInfo(RepositoryItem item) : base(item) { } }
    public partial class PictureEditViewInfo : BaseEditViewInfo { public PictureEditViewInfo(RepositoryItem item) : base(item) { } }
    public partial class ProgressBarViewInfo : BaseEditViewInfo { public ProgressBarViewInfo(RepositoryItem item) : base(item) { } }
}

namespace DevExpress.XtraEditors.Drawing
{
    public partial class ControlGraphicsInfoArgs : ObjectInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds) : base(cache) { ViewInfo = viewInfo; Bounds = bounds; }
        public BaseEditViewInfo ViewInfo { get; private set; }
    }

    /// <summary>Draws an editor value into a rectangle (a grid or tree cell).</summary>
    public partial class BaseEditPainter
    {
        /// <summary>
        /// Only the content is drawn here: no background or border as a DevExpress painter draws,
        /// and the look-and-feel skin plays no part.
        /// </summary>
        public virtual void Draw(ControlGraphicsInfoArgs info)
        {
            DrawContent(info);
        }
        protected virtual void DrawContent(ControlGraphicsInfoArgs info)
        {
            string text = info.ViewInfo.DisplayText;
            if (string.IsNullOrEmpty(text)) return;
            AppearanceObject a = info.ViewInfo.PaintAppearance;
            using (StringFormat sf = a.GetStringFormat())
                info.Graphics.DrawString(text, a.Font, info.Cache.GetSolidBrush(a.GetForeColor()), info.Bounds, sf);
        }
    }
    public partial class TextEditPainter : BaseEditPainter { }
    public partial class ButtonEditPainter : TextEditPainter { }
    public partial class HyperLinkEditPainter : TextEditPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            RepositoryItemHyperLinkEdit item = info.ViewInfo.Item as RepositoryItemHyperLinkEdit;
            string text = info.ViewInfo.DisplayText;
            if (string.IsNullOrEmpty(text)) return;
            AppearanceObject a = info.ViewInfo.PaintAppearance;
            using (Font f = new Font(a.Font, FontStyle.Underline))
            using (StringFormat sf = a.GetStringFormat())
                info.Graphics.DrawString(text, f, info.Cache.GetSolidBrush(item != null ? item.LinkColor : Color.Blue), info.Bounds, sf);
        }
    }
    public partial class CheckEditPainter : BaseEditPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            RepositoryItemCheckEdit item = info.ViewInfo.Item as RepositoryItemCheckEdit;
            System.Windows.Forms.CheckState s = item != null ? item.GetCheckState(info.ViewInfo.EditValue) : System.Windows.Forms.CheckState.Unchecked;
            // An indeterminate state gets the unchecked picture and PictureGrayed is never used,
            // unlike DevExpress, which shows PictureGrayed for that state.
            Image pic = item == null ? null : s == System.Windows.Forms.CheckState.Checked ? item.PictureChecked : item.PictureUnchecked;
            Rectangle b = info.Bounds;
            if (item != null && item.CheckStyle == Controls.CheckStyles.UserDefined && pic != null)
            {
                info.Graphics.DrawImage(pic, b.X + (b.Width - pic.Width) / 2, b.Y + (b.Height - pic.Height) / 2, pic.Width, pic.Height);
                return;
            }
            // Every other style gives a plain flat 13 by 13 system check box centred in the
            // bounds, not the skinned glyph that DevExpress draws.
            Rectangle r = new Rectangle(b.X + (b.Width - 13) / 2, b.Y + (b.Height - 13) / 2, 13, 13);
            System.Windows.Forms.ButtonState bs = s == System.Windows.Forms.CheckState.Checked ? System.Windows.Forms.ButtonState.Checked : System.Windows.Forms.ButtonState.Normal;
            if (s == System.Windows.Forms.CheckState.Indeterminate) bs = System.Windows.Forms.ButtonState.Checked | System.Windows.Forms.ButtonState.Inactive;
            System.Windows.Forms.ControlPaint.DrawCheckBox(info.Graphics, r, bs | System.Windows.Forms.ButtonState.Flat);
        }
    }
    public partial class PictureEditPainter : BaseEditPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            Image img = RepositoryItemPictureEdit.ToImage(info.ViewInfo.EditValue);
            if (img == null) return;
            Rectangle b = info.Bounds;
            RepositoryItemPictureEdit item = info.ViewInfo.Item as RepositoryItemPictureEdit;
            // A Clip picture larger than the bounds is scaled down here, while DevExpress crops
            // it. Every other mode keeps the aspect ratio, Stretch included, which in DevExpress
            // fills the bounds. For example, a 200 by 100 image in a 100 by 100 cell gets scale
            // 0.5 and is drawn 100 by 50, centred whatever PictureAlignment says.
            bool fit = item == null || item.SizeMode != Controls.PictureSizeMode.Clip || img.Width > b.Width || img.Height > b.Height;
            float scale = fit ? Math.Min((float)b.Width / img.Width, (float)b.Height / img.Height) : 1f;
            if (item != null && item.SizeMode == Controls.PictureSizeMode.Squeeze) scale = Math.Min(scale, 1f);
            int w = (int)(img.Width * scale), h = (int)(img.Height * scale);
            info.Graphics.DrawImage(img, b.X + (b.Width - w) / 2, b.Y + (b.Height - h) / 2, w, h);
        }
    }
    public partial class ProgressBarPainter : BaseEditPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            RepositoryItemProgressBar p = info.ViewInfo.Item as RepositoryItemProgressBar;
            RepositoryItemTrackBar t = info.ViewInfo.Item as RepositoryItemTrackBar;
            int min = p != null ? p.Minimum : t != null ? t.Minimum : 0, max = p != null ? p.Maximum : t != null ? t.Maximum : 100;
            double v = 0;
            try { v = info.ViewInfo.EditValue == null || info.ViewInfo.EditValue is DBNull ? 0 : Convert.ToDouble(info.ViewInfo.EditValue); } catch (FormatException) { }
            Rectangle b = info.Bounds; b.Inflate(-2, -2);
            if (b.Width <= 0 || b.Height <= 0 || max <= min) return;
            int w = (int)(b.Width * Math.Max(0, Math.Min(1, (v - min) / (max - min))));
            info.Graphics.DrawRectangle(info.Cache.GetPen(SystemColors.ControlDark), b);
            // The bar is always horizontal and filled with the highlight colour; ProgressKind,
            // StartColor and EndColor are not read, unlike in DevExpress.
            info.Graphics.FillRectangle(info.Cache.GetSolidBrush(SystemColors.Highlight), new Rectangle(b.X + 1, b.Y + 1, Math.Max(0, w - 1), b.Height - 1));
            if (p != null && p.ShowTitle)
                using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    info.Graphics.DrawString(p.GetDisplayText(info.ViewInfo.EditValue), info.ViewInfo.PaintAppearance.Font, info.Cache.GetSolidBrush(SystemColors.ControlText), b, sf);
        }
    }
}
