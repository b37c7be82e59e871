// Stand-in for DevExpress.XtraRichEdit: RichEditControl on RichTextBox, its Document API
// (positions, ranges, find, insert/delete text and RTF, character and paragraph formatting) and
// the formatting bar items (font, size, colours, bold/italic/underline, alignment, list, picture)
// that act on the control named by their RichEditBarController.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    /// <summary>
    /// Imitates the DevExpress rich text editor on a WinForms RichTextBox. RichEditControl owns one
    /// Document, which reads and edits the box's text by selecting in it, and which saves and
    /// restores the user's selection around formatting and RTF reads. Ranges that the Document
    /// creates or finds are held by weak references, and every insert or delete shifts their
    /// positions so they stay on the same text. Character and paragraph changes are gathered in
    /// property objects between a Begin and an End call, and only the End call touches the box. Bar
    /// items get their control from a RichEditBarController and act directly on its selection.
    /// </summary>
    public enum RichEditViewType { Simple, Draft, PrintLayout }
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml }

    public partial class RichEditControl : RichTextBox
    {
        readonly Document document;
        public RichEditControl() { document = new Document(this); }
        public Document Document { get { return document; } }
        public RichEditViewType ActiveViewType { get; set; }
        public DevExpress.XtraBars.IDXMenuManager MenuManager { get; set; }
        public string RtfText { get { return Rtf; } set { Rtf = value; } }
        /// <summary>
        /// HtmlText reads and writes the plain Text here, with no HTML markup, unlike DevExpress,
        /// where it holds the document as HTML.
        /// </summary>
        public string HtmlText { get { return Text; } set { Text = value; } }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public void CreateNewDocument() { Clear(); }
        /// <summary>Mono's RichTextBox gives all its text the control's font when its handle is made (when its tab page
        /// first shows), so the text's own formatting is put back.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            string rtf = TextLength > 0 ? Rtf : null;
            int start = SelectionStart, length = SelectionLength;
            base.OnHandleCreated(e);
            if (rtf != null) { Rtf = rtf; Select(start, length); }
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum SearchOptions { None = 0, CaseSensitive = 1, WholeWord = 2 }
    public enum ParagraphAlignment { Left, Right, Center, Justify }
    public enum UnderlineType { None, Single, Double, Dotted }
    public enum StrikeoutType { None, Single, Double }

    /// <summary>A place in the text; one that the document handed out follows its later edits, as DevExpress's does.</summary>
    public partial class DocumentPosition : IComparable<DocumentPosition>
    {
        int pos;
        public DocumentPosition(int pos) { this.pos = pos; }
        public int ToInt() { return pos; }
        /// <summary>Count characters were inserted (negative: removed) at the offset.</summary>
        internal void Move(int at, int count) { if (pos > at) pos = Math.Max(at, pos + count); }
        public int CompareTo(DocumentPosition other) { return pos.CompareTo(other.pos); }
        public override string ToString() { return pos.ToString(); }
    }

    public partial class DocumentRange
    {
        public DocumentRange(int start, int length) { Start = new DocumentPosition(start); End = new DocumentPosition(start + length); }
        public DocumentPosition Start { get; private set; }
        public DocumentPosition End { get; private set; }
        public int Length { get { return End.ToInt() - Start.ToInt(); } }
        public bool Contains(DocumentPosition p) { return p.ToInt() >= Start.ToInt() && p.ToInt() <= End.ToInt(); }
    }

    /// <summary>Character formatting to apply to a range; unset values stay as they are.</summary>
    public partial class CharacterProperties
    {
        internal CharacterProperties(DocumentRange range) { Range = range; }
        internal DocumentRange Range { get; private set; }
        public string FontName { get; set; }
        public float? FontSize { get; set; }
        public bool? Bold { get; set; }
        public bool? Italic { get; set; }
        public UnderlineType? Underline { get; set; }
        public StrikeoutType? Strikeout { get; set; }
        public Color? ForeColor { get; set; }
        public Color? BackColor { get; set; }
        public bool? Hidden { get; set; }
        public bool? Subscript { get; set; }
        public bool? Superscript { get; set; }
        public bool? AllCaps { get; set; }
    }

    public partial class ParagraphProperties
    {
        internal ParagraphProperties(DocumentRange range) { Range = range; }
        internal DocumentRange Range { get; private set; }
        public ParagraphAlignment? Alignment { get; set; }
        public float? LeftIndent { get; set; }
        public float? RightIndent { get; set; }
        public float? FirstLineIndent { get; set; }
        public float? SpacingBefore { get; set; }
        public float? SpacingAfter { get; set; }
    }

    /// <summary>The text of a RichEditControl addressed by character positions.</summary>
    public partial class Document
    {
        readonly RichTextBox box;
        int updateCount;
        readonly List<WeakReference> handedOut = new List<WeakReference>();
        internal Document(RichTextBox box) { this.box = box; }

        DocumentRange HandOut(DocumentRange r)
        {
            handedOut.RemoveAll(w => !w.IsAlive);
            handedOut.Add(new WeakReference(r.Start));
            handedOut.Add(new WeakReference(r.End));
            return r;
        }

        void Moved(int at, int count)
        {
            foreach (WeakReference w in handedOut)
                (w.Target as DocumentPosition)?.Move(at, count);
        }

        public DocumentRange Range { get { return new DocumentRange(0, box.TextLength); } }
        public string Text { get { return box.Text; } set { box.Text = value; } }
        public string RtfText { get { return box.Rtf; } set { box.Rtf = value; } }
        public DocumentPosition CaretPosition { get { return new DocumentPosition(box.SelectionStart); } set { box.Select(value.ToInt(), 0); } }
        public DocumentRange Selection { get { return new DocumentRange(box.SelectionStart, box.SelectionLength); } set { Select(value); } }
        public DocumentPosition CreatePosition(int pos) { return new DocumentPosition(pos); }
        public DocumentRange CreateRange(int start, int length) { return HandOut(new DocumentRange(Clamp(start), Math.Max(0, Math.Min(length, box.TextLength - Clamp(start))))); }
        public DocumentRange CreateRange(DocumentPosition start, int length) { return CreateRange(start.ToInt(), length); }

        int Clamp(int p) { return Math.Max(0, Math.Min(p, box.TextLength)); }
        void Select(DocumentRange r) { box.Select(Clamp(r.Start.ToInt()), Math.Max(0, Math.Min(r.Length, box.TextLength - Clamp(r.Start.ToInt())))); }

        public string GetText(DocumentRange range)
        {
            int s = Clamp(range.Start.ToInt());
            return box.Text.Substring(s, Math.Max(0, Math.Min(range.Length, box.TextLength - s)));
        }

        public string GetRtfText(DocumentRange range)
        {
            if (range.Start.ToInt() == 0 && range.Length >= box.TextLength) return box.Rtf;
            int ss = box.SelectionStart, sl = box.SelectionLength;
            Select(range);
            string rtf = box.SelectedRtf;
            box.Select(ss, sl);
            return rtf;
        }

        public DocumentRange InsertText(DocumentPosition pos, string text)
        {
            int p = Clamp(pos.ToInt());
            box.Select(p, 0);
            box.SelectedText = text ?? "";
            Moved(p, (text ?? "").Length);
            return new DocumentRange(p, (text ?? "").Length);
        }

        public DocumentRange InsertRtfText(DocumentPosition pos, string rtf)
        {
            int p = Clamp(pos.ToInt());
            int before = box.TextLength;
            if (string.IsNullOrEmpty(rtf)) return new DocumentRange(p, 0);
            if (before == 0) box.Rtf = rtf;
            else { box.Select(p, 0); box.SelectedRtf = rtf; }
            Moved(p, box.TextLength - before);
            return new DocumentRange(p, box.TextLength - before);
        }

        public DocumentRange AppendText(string text) { return InsertText(Range.End, text); }

        public void Delete(DocumentRange range)
        {
            Select(range);
            int start = box.SelectionStart, length = box.SelectionLength;
            if (length > 0) box.SelectedText = "";
            Moved(start, -length);
        }

        public void Replace(DocumentRange range, string text) { Delete(range); InsertText(range.Start, text); }

        public DocumentRange[] FindAll(string text, SearchOptions options) { return FindAll(text, options, Range); }
        public DocumentRange[] FindAll(string text, SearchOptions options, DocumentRange range)
        {
            List<DocumentRange> found = new List<DocumentRange>();
            if (string.IsNullOrEmpty(text)) return found.ToArray();
            StringComparison cmp = (options & SearchOptions.CaseSensitive) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            string all = box.Text;
            int end = Math.Min(all.Length, range.End.ToInt());
            for (int i = all.IndexOf(text, Clamp(range.Start.ToInt()), cmp); i >= 0 && i + text.Length <= end; i = all.IndexOf(text, i + text.Length, cmp))
            {
                if ((options & SearchOptions.WholeWord) != 0 && ((i > 0 && char.IsLetterOrDigit(all[i - 1])) || (i + text.Length < all.Length && char.IsLetterOrDigit(all[i + text.Length])))) continue;
                found.Add(HandOut(new DocumentRange(i, text.Length)));
            }
            return found.ToArray();
        }

        public CharacterProperties BeginUpdateCharacters(DocumentRange range) { return new CharacterProperties(range); }

        /// <summary>Applies the set values to the range, keeping each run's other font settings; with no font value set
        /// (only Hidden, which a RichTextBox can't show, or colours) the fonts stay as they are: under Mono a run read over a
        /// line break has no SelectionFont, and a font set up to a line break reaches the next line's first character.</summary>
        public void EndUpdateCharacters(CharacterProperties cp)
        {
            int ss = box.SelectionStart, sl = box.SelectionLength;
            int start = Clamp(cp.Range.Start.ToInt()), end = Clamp(cp.Range.End.ToInt());
            if (end == start && box.TextLength == 0) { ApplyFont(cp); return; }
            // Per character run, so mixed fonts in the range keep what is not changed.
            for (int i = start; i < end;)
            {
                box.Select(i, 1);
                Font f = box.SelectionFont;
                int j = i + 1;
                while (j < end) { box.Select(j, 1); if (!Equals(box.SelectionFont, f)) break; j++; }
                box.Select(i, j - i);
                ApplyFont(cp);
                i = j;
            }
            box.Select(ss, sl);
        }

        void ApplyFont(CharacterProperties cp)
        {
            Font f = box.SelectionFont ?? box.Font;
            FontStyle style = f.Style;
            if (cp.Bold.HasValue) style = cp.Bold.Value ? style | FontStyle.Bold : style & ~FontStyle.Bold;
            if (cp.Italic.HasValue) style = cp.Italic.Value ? style | FontStyle.Italic : style & ~FontStyle.Italic;
            // Every underline type other than None becomes a single underline, and every strikeout
            // type becomes a single strikeout. Hidden and AllCaps are never applied. DevExpress
            // keeps each of these as set.
            if (cp.Underline.HasValue) style = cp.Underline.Value != UnderlineType.None ? style | FontStyle.Underline : style & ~FontStyle.Underline;
            if (cp.Strikeout.HasValue) style = cp.Strikeout.Value != StrikeoutType.None ? style | FontStyle.Strikeout : style & ~FontStyle.Strikeout;
            string name = cp.FontName ?? f.FontFamily.Name;
            float size = cp.FontSize ?? f.Size;
            if (cp.FontName != null || cp.FontSize.HasValue || cp.Bold.HasValue || cp.Italic.HasValue || cp.Underline.HasValue || cp.Strikeout.HasValue)
                try { box.SelectionFont = new Font(name, size, style); } catch (ArgumentException) { box.SelectionFont = new Font(f.FontFamily, size, style); }
            if (cp.ForeColor.HasValue) box.SelectionColor = cp.ForeColor.Value;
            if (cp.BackColor.HasValue) box.SelectionBackColor = cp.BackColor.Value;
            if (cp.Superscript == true) box.SelectionCharOffset = 4;
            else if (cp.Subscript == true) box.SelectionCharOffset = -4;
            else if (cp.Superscript == false || cp.Subscript == false) box.SelectionCharOffset = 0;
        }

        public ParagraphProperties BeginUpdateParagraphs(DocumentRange range) { return new ParagraphProperties(range); }
        public void EndUpdateParagraphs(ParagraphProperties pp)
        {
            int ss = box.SelectionStart, sl = box.SelectionLength;
            Select(pp.Range);
            // Justify falls back to Left, and SpacingBefore and SpacingAfter are never applied,
            // unlike DevExpress, which justifies and spaces the paragraphs.
            if (pp.Alignment.HasValue) box.SelectionAlignment = pp.Alignment.Value == ParagraphAlignment.Center ? HorizontalAlignment.Center : pp.Alignment.Value == ParagraphAlignment.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            if (pp.LeftIndent.HasValue) box.SelectionIndent = (int)pp.LeftIndent.Value;
            if (pp.RightIndent.HasValue) box.SelectionRightIndent = (int)pp.RightIndent.Value;
            if (pp.FirstLineIndent.HasValue) box.SelectionHangingIndent = -(int)pp.FirstLineIndent.Value;
            box.Select(ss, sl);
        }

        /// <summary>
        /// BeginUpdate and EndUpdate only count nested calls and hold back no redrawing, unlike
        /// DevExpress, which suspends the document's visual updates until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (updateCount > 0) updateCount--; }
    }
}

namespace DevExpress.XtraRichEdit.Design
{
    /// <summary>The font-size list of a rich edit bar.</summary>
    public partial class RepositoryItemRichEditFontSizeEdit : RepositoryItemComboBox
    {
        public RichEditControl Control { get; set; }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    /// <summary>
    /// Declares no members in this stub, unlike the DevExpress interface, which has CreateCommand
    /// to build a command from a RichEditCommandId.
    /// </summary>
    public interface IRichEditCommandFactoryService { }
}

namespace DevExpress.XtraRichEdit.Commands
{
    public enum RichEditCommandId { None, ToggleFontBold, ToggleFontItalic, ToggleFontUnderline }
}

namespace DevExpress.XtraRichEdit.UI
{
    /// <summary>Connects its bar items to a RichEditControl.</summary>
    public partial class RichEditBarController : Component, ISupportInitialize
    {
        RichEditControl control;
        public RichEditBarController() { BarItems = new RichEditBarItemCollection(this); }
        public RichEditBarController(IContainer container) : this() { if (container != null) container.Add(this); }
        public RichEditBarItemCollection BarItems { get; private set; }
        public RichEditControl RichEditControl { get { return control; } set { control = value; foreach (IRichEditBarItem i in BarItems) i.Control = value; } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { RichEditControl = control; }
    }

    public interface IRichEditBarItem { RichEditControl Control { get; set; } }

    public partial class RichEditBarItemCollection : CollectionBase
    {
        readonly RichEditBarController owner;
        internal RichEditBarItemCollection(RichEditBarController owner) { this.owner = owner; }
        public int Add(BarItem item)
        {
            IRichEditBarItem r = item as IRichEditBarItem;
            if (r != null) r.Control = owner.RichEditControl;
            return List.Add(item);
        }
    }

    /// <summary>A button acting on the rich edit's selection; it shows its command's caption, its hint the command's name.</summary>
    public abstract partial class RichEditCommandBarButtonItem : BarButtonItem, IRichEditBarItem
    {
        protected RichEditCommandBarButtonItem(string caption, string hint) { Caption = caption; Hint = hint; }
        public RichEditControl Control { get; set; }
        protected override void OnPress(ItemClickEventArgs e)
        {
            base.OnPress(e);
            if (Control != null) Execute(Control);
        }
        protected abstract void Execute(RichEditControl c);
        protected static void ToggleStyle(RichEditControl c, FontStyle style)
        {
            Font f = c.SelectionFont ?? c.Font;
            c.SelectionFont = new Font(f, f.Style ^ style);
        }
    }

    public partial class ToggleFontBoldItem : RichEditCommandBarButtonItem { public ToggleFontBoldItem() : base("B", "Bold") { } protected override void Execute(RichEditControl c) { ToggleStyle(c, FontStyle.Bold); } }
    public partial class ToggleFontItalicItem : RichEditCommandBarButtonItem { public ToggleFontItalicItem() : base("I", "Italic") { } protected override void Execute(RichEditControl c) { ToggleStyle(c, FontStyle.Italic); } }
    public partial class ToggleFontUnderlineItem : RichEditCommandBarButtonItem { public ToggleFontUnderlineItem() : base("U", "Underline") { } protected override void Execute(RichEditControl c) { ToggleStyle(c, FontStyle.Underline); } }
    public partial class ToggleParagraphAlignmentLeftItem : RichEditCommandBarButtonItem { public ToggleParagraphAlignmentLeftItem() : base("Left", "Align left") { } protected override void Execute(RichEditControl c) { c.SelectionAlignment = HorizontalAlignment.Left; } }
    public partial class ToggleParagraphAlignmentCenterItem : RichEditCommandBarButtonItem { public ToggleParagraphAlignmentCenterItem() : base("Center", "Center") { } protected override void Execute(RichEditControl c) { c.SelectionAlignment = HorizontalAlignment.Center; } }
    public partial class ToggleParagraphAlignmentRightItem : RichEditCommandBarButtonItem { public ToggleParagraphAlignmentRightItem() : base("Right", "Align right") { } protected override void Execute(RichEditControl c) { c.SelectionAlignment = HorizontalAlignment.Right; } }
    public partial class ToggleMultiLevelListItem : RichEditCommandBarButtonItem { public ToggleMultiLevelListItem() : base("List", "List") { } protected override void Execute(RichEditControl c) { c.SelectionBullet = !c.SelectionBullet; } }

    public partial class ChangeFontColorItem : RichEditCommandBarButtonItem
    {
        public ChangeFontColorItem() : base("Color", "Font color") { }
        protected override void Execute(RichEditControl c)
        {
            using (ColorDialog d = new ColorDialog()) { d.Color = c.SelectionColor; if (d.ShowDialog() == DialogResult.OK) c.SelectionColor = d.Color; }
        }
    }
    public partial class ChangeFontBackColorItem : RichEditCommandBarButtonItem
    {
        public ChangeFontBackColorItem() : base("Back color", "Back color") { }
        protected override void Execute(RichEditControl c)
        {
            using (ColorDialog d = new ColorDialog()) { d.Color = c.SelectionBackColor; if (d.ShowDialog() == DialogResult.OK) c.SelectionBackColor = d.Color; }
        }
    }
    /// <summary>Inserts a picture file at the caret (through the clipboard, as RichTextBox takes images).</summary>
    public partial class InsertPictureItem : RichEditCommandBarButtonItem
    {
        public InsertPictureItem() : base("Picture", "Insert picture") { }
        protected override void Execute(RichEditControl c)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Filter = "Images|*.bmp;*.gif;*.jpg;*.jpeg;*.png|All files|*.*";
                if (d.ShowDialog() != DialogResult.OK) return;
                // The picture goes onto the clipboard for Paste, and the earlier clipboard data is
                // put back afterwards. If the clipboard was empty, the image stays there.
                // DevExpress inserts a picture without using the clipboard.
                IDataObject old = Clipboard.GetDataObject();
                Clipboard.SetImage(Image.FromFile(d.FileName));
                c.Paste();
                if (old != null) Clipboard.SetDataObject(old);
            }
        }
    }

    /// <summary>An editor of the selection's font that shows the selection's value.</summary>
    public abstract partial class RichEditFontEditItem : BarEditItem, IRichEditBarItem
    {
        RichEditControl control;
        public RichEditControl Control
        {
            get { return control; }
            set { if (value != null && value != control) value.SelectionChanged += delegate { if (value.SelectionFont != null) ShowValue(Shown(value.SelectionFont)); }; control = value; }
        }
        protected abstract object Shown(Font f);
    }

    /// <summary>The font name list; choosing a name sets the selection's font.</summary>
    public partial class ChangeFontNameItem : RichEditFontEditItem
    {
        public ChangeFontNameItem() { EditValueChanged += delegate { if (Control != null && EditValue != null) { Font f = Control.SelectionFont ?? Control.Font; try { Control.SelectionFont = new Font(EditValue.ToString(), f.Size, f.Style); } catch (ArgumentException) { } } }; }
        protected override object Shown(Font f) { return f.FontFamily.Name; }
    }

    public partial class ChangeFontSizeItem : RichEditFontEditItem
    {
        public ChangeFontSizeItem()
        {
            Width = 40;
            EditValueChanged += delegate
            {
                float size;
                if (Control == null || EditValue == null || !float.TryParse(EditValue.ToString(), out size) || size <= 0) return;
                Font f = Control.SelectionFont ?? Control.Font;
                Control.SelectionFont = new Font(f.FontFamily, size, f.Style);
            };
        }
        protected override object Shown(Font f) { return f.SizeInPoints; }
    }

    public partial class FontBar : Bar { public FontBar() { } public FontBar(RichEditBarItemCollection items) { } }
    public partial class ParagraphBar : Bar { }
    public partial class IllustrationsBar : Bar { }
}
