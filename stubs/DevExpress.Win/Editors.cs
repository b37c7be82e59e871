// Stand-in for the DevExpress.XtraEditors value editors (ComboBoxEdit, MRUEdit, DateEdit, TimeEdit,
// SpinEdit, CheckEdit, RadioGroup, PictureEdit, ProgressBarControl, TrackBarControl, HyperLinkEdit,
// PopupContainerEdit/Control, FontEdit), each built on the nearest Windows Forms control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public partial class ComboBoxEdit : PopupBaseEdit
    {
        ListBox list;
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemComboBox Properties { get { return base.Properties as RepositoryItemComboBox; } }

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }
        public object SelectedItem { get { int i = SelectedIndex; return i >= 0 ? Properties.Items[i] : null; } set { EditValue = value; } }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
            if (SelectedValueChanged != null) SelectedValueChanged(this, EventArgs.Empty);
            Properties.RaiseSelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>Typed text that matches an item selects that item.</summary>
        protected virtual object MatchItem(object typed)
        {
            string s = typed as string;
            if (s == null) return typed;
            foreach (object o in Properties.Items) if (string.Equals(Convert.ToString(o), s, StringComparison.CurrentCulture) && !(o is string)) return o;
            return typed;
        }

        protected override Control GetPopupContent()
        {
            if (Properties.Items.Count == 0) return null;
            list = new ListBox();
            list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            list.IntegralHeight = false;
            foreach (object o in Properties.Items) list.Items.Add(o);
            list.SelectedIndex = SelectedIndex;
            list.Font = Font;
            list.Height = Math.Min(Properties.Items.Count, Math.Max(1, Properties.DropDownRows)) * list.ItemHeight + 4;
            list.Width = Width;
            list.MouseClick += delegate { ClosePopup(); };
            list.KeyDown += delegate (object s, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) ClosePopup(); else if (e.KeyCode == Keys.Escape) CancelPopup(); };
            return list;
        }

        protected override object GetPopupResult(out bool accept)
        {
            accept = list != null && list.SelectedIndex >= 0;
            return accept ? list.SelectedItem : EditValue;
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set { base.EditValue = MatchItem(value); }
        }
    }

    public partial class ImageComboBoxEdit : ComboBoxEdit
    {
        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemImageComboBox Properties { get { return base.Properties as RepositoryItemImageComboBox; } }
    }

    /// <summary>A combo box that remembers the values entered (most recent first).</summary>
    public partial class MRUEdit : ComboBoxEdit
    {
        public override string EditorTypeName { get { return "MRUEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMRUEdit Properties { get { return base.Properties as RepositoryItemMRUEdit; } }
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            Properties.AddMRUItem(EditValue);
        }
    }

    public partial class FontEdit : ComboBoxEdit
    {
        public override string EditorTypeName { get { return "FontEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemFontEdit Properties { get { return base.Properties as RepositoryItemFontEdit; } }
    }

    /// <summary>A date editor: typed dates are parsed, the drop-down shows a month calendar.</summary>
    public partial class DateEdit : PopupBaseEdit
    {
        MonthCalendar calendar;
        bool picked;
        public DateEdit() { }
        public override string EditorTypeName { get { return "DateEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemDateEdit Properties { get { return base.Properties as RepositoryItemDateEdit; } }
        public event EventHandler DateTimeChanged;

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (DateTimeChanged != null) DateTimeChanged(this, EventArgs.Empty);
        }

        protected override Control GetPopupContent()
        {
            calendar = new MonthCalendar();
            calendar.MaxSelectionCount = 1;
            if (EditValue is DateTime && (DateTime)EditValue > calendar.MinDate && (DateTime)EditValue < calendar.MaxDate) calendar.SetDate((DateTime)EditValue);
            picked = false;
            calendar.DateSelected += delegate { picked = true; ClosePopup(); };
            calendar.Size = calendar.SingleMonthSize;
            return calendar;
        }

        protected override object GetPopupResult(out bool accept)
        {
            accept = picked && calendar != null;
            if (!accept) return EditValue;
            DateTime d = calendar.SelectionStart.Date;
            if (EditValue is DateTime) d = d + ((DateTime)EditValue).TimeOfDay;
            return d;
        }
    }

    /// <summary>A time editor: typed times are parsed; the spin buttons step the hour.</summary>
    public partial class TimeEdit : ButtonEdit
    {
        public override string EditorTypeName { get { return "TimeEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTimeEdit Properties { get { return base.Properties as RepositoryItemTimeEdit; } }
        public DateTime Time
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }
        protected override void CreateButtons()
        {
            base.CreateButtons();
        }
        protected override void OnClickButton(ButtonPressedEventArgs e)
        {
            base.OnClickButton(e);
            if (Properties.ReadOnly) return;
            // This stub always moves the time by one hour, whatever part of the time the caret is
            // in; a DevExpress TimeEdit spins the part of the time under the caret.
            if (e.Button.Kind == ButtonPredefines.SpinUp || e.Button.Kind == ButtonPredefines.Up) Time = Time.AddHours(1);
            else if (e.Button.Kind == ButtonPredefines.SpinDown || e.Button.Kind == ButtonPredefines.Down) Time = Time.AddHours(-1);
        }
    }

    /// <summary>A number editor with up/down buttons, arrow keys and mouse wheel.</summary>
    public partial class SpinEdit : ButtonEdit
    {
        public SpinEdit() { base.EditValue = 0m; }
        public override string EditorTypeName { get { return "SpinEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemSpinEdit Properties { get { return base.Properties as RepositoryItemSpinEdit; } }

        public decimal Value
        {
            get { try { return EditValue == null ? 0m : Convert.ToDecimal(EditValue); } catch (FormatException) { return 0m; } }
            set { EditValue = Properties.CheckValue(value); }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                if (value != null && !(value is DBNull) && !(value is decimal))
                    try { value = Convert.ToDecimal(value, CultureInfo.CurrentCulture); } catch (FormatException) { }
                base.EditValue = value;
            }
        }

        protected override void CreateButtons()
        {
            foreach (Control c in new List<Control>(ControlsOfType<Button>())) { Controls.Remove(c); c.Dispose(); }
            EditorButton up = new EditorButton(ButtonPredefines.SpinUp), down = new EditorButton(ButtonPredefines.SpinDown);
            up.Width = down.Width = 16;
            AddButtonControl(up, "", null, up);
            AddButtonControl(down, "", null, down);
        }

        IEnumerable<T> ControlsOfType<T>() where T : Control { foreach (Control c in Controls) if (c is T) yield return (T)c; }

        protected override void OnClickButton(ButtonPressedEventArgs e)
        {
            base.OnClickButton(e);
            if (e.Button.Kind == ButtonPredefines.SpinUp) Spin(true);
            else if (e.Button.Kind == ButtonPredefines.SpinDown) Spin(false);
        }

        void Spin(bool up)
        {
            if (Properties.ReadOnly) return;
            decimal v = Properties.CheckValue(Value + (up ? Properties.Increment : -Properties.Increment));
            SetEditValue(v, true);
            UpdateDisplay();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Up) { Spin(true); e.Handled = true; }
            else if (e.KeyCode == Keys.Down) { Spin(false); e.Handled = true; }
        }

        protected override void OnLeave(EventArgs e)
        {
            decimal v = Properties.CheckValue(Value);
            if (v != Value) Value = v;
            base.OnLeave(e);
        }

        /// <summary>The two spin buttons share the height, one above the other.</summary>
        protected override int ButtonsWidth { get { return 16; } }
        protected override void LayoutInner()
        {
            base.LayoutInner();
            List<Button> bs = new List<Button>(ControlsOfType<Button>());
            if (bs.Count != 2) return;
            int h = Height - 2;
            bs[0].Bounds = new Rectangle(Width - 17, 1, 16, h / 2);
            bs[1].Bounds = new Rectangle(Width - 17, 1 + h / 2, 16, h - h / 2);
        }
    }

    /// <summary>A check box (or radio button when in a radio group) whose EditValue follows Properties.ValueChecked/Unchecked.</summary>
    public partial class CheckEdit : BaseEdit
    {
        readonly CheckBox box;
        bool updating;
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public CheckEdit()
        {
            box = new CheckBox();
            box.AutoCheck = false;
            box.Dock = DockStyle.Fill;
            box.BackColor = Color.Transparent;
            box.UseMnemonic = false;
            box.Click += delegate { Toggle(); };
            Controls.Add(box);
            HookInner(box);
            base.BackColor = Color.Transparent;
            base.EditValue = false;
            Size = new Size(75, 19);
            box.Text = Properties.Caption;
        }

        public override string EditorTypeName { get { return "CheckEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCheckEdit Properties { get { return base.Properties as RepositoryItemCheckEdit; } }

        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; if (box != null) box.Text = value; } }

        public CheckState CheckState
        {
            get { return Properties.GetCheckState(EditValue); }
            set { EditValue = Properties.GetValueByState(value); }
        }
        public bool Checked { get { return CheckState == CheckState.Checked; } set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }

        void Toggle()
        {
            if (Properties.ReadOnly || !Enabled) return;
            CheckState next;
            if (Properties.RadioGroupIndex >= 0) { if (Checked) return; next = CheckState.Checked; }
            else if (CheckState == CheckState.Checked) next = Properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
            else if (CheckState == CheckState.Indeterminate) next = CheckState.Unchecked;
            else next = CheckState.Checked;
            SetEditValue(Properties.GetValueByState(next), true);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && e.KeyChar == ' ' && !box.Focused) { Toggle(); e.Handled = true; }
        }

        protected override void OnEditValueChanged()
        {
            UpdateDisplay();
            // Radio group: checking one unchecks the others of the same group index in the same parent.
            if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
                foreach (Control c in Parent.Controls)
                {
                    CheckEdit other = c as CheckEdit;
                    if (other != null && other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex && other.Checked) other.Checked = false;
                }
            base.OnEditValueChanged();
            if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            if (CheckStateChanged != null) CheckStateChanged(this, EventArgs.Empty);
            Properties.RaiseCheckedChanged(this, EventArgs.Empty);
        }

        protected override void UpdateDisplay()
        {
            if (box == null || updating) return;
            updating = true;
            try
            {
                box.CheckState = CheckState;
                box.Text = Properties.Caption;
                bool radio = Properties.RadioGroupIndex >= 0 || Properties.CheckStyle == CheckStyles.Radio;
                box.Appearance = Appearance.Normal;
                box.FlatStyle = radio ? FlatStyle.Flat : FlatStyle.Standard;
                Image pic = CheckState == CheckState.Checked ? Properties.PictureChecked : CheckState == CheckState.Unchecked ? Properties.PictureUnchecked : Properties.PictureGrayed;
                box.Image = Properties.CheckStyle == CheckStyles.UserDefined ? pic : null;
                ApplyAppearance(box);
                box.BackColor = Color.Transparent;
                HorzAlignment h = Properties.Appearance.TextOptions.HAlignment;
                box.TextAlign = h == HorzAlignment.Center ? ContentAlignment.MiddleCenter : h == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                box.Enabled = Enabled;
            }
            finally { updating = false; }
        }
    }

    /// <summary>A group of radio buttons, one per item; EditValue is the chosen item's value.</summary>
    public partial class RadioGroup : BaseEdit
    {
        readonly List<RadioButton> buttons = new List<RadioButton>();
        bool updating;
        public event EventHandler SelectedIndexChanged;

        public RadioGroup() { Size = new Size(100, 96); }
        public override string EditorTypeName { get { return "RadioGroup"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemRadioGroup Properties { get { return base.Properties as RepositoryItemRadioGroup; } }
        protected override bool HasBorder { get { return true; } }

        int selectedIndex = -1;

        /// <summary>The chosen item; kept apart from EditValue, as several items may share a value.</summary>
        public int SelectedIndex
        {
            get
            {
                if (selectedIndex >= 0 && selectedIndex < Properties.Items.Count && Equals(Properties.Items[selectedIndex].Value, EditValue)) return selectedIndex;
                return EditValue == null ? -1 : Properties.Items.GetItemIndexByValue(EditValue);
            }
            set { Select(value, false); }
        }

        void Select(int index, bool byUser)
        {
            if (index < 0 || index >= Properties.Items.Count) { selectedIndex = -1; SetEditValue(null, byUser); UpdateDisplay(); return; }
            bool changedIndex = index != selectedIndex;
            object old = EditValue;
            selectedIndex = index;
            object v = Properties.Items[index].Value;
            if (Equals(old, v)) { UpdateDisplay(); if (changedIndex) RaiseIndexChanged(); }
            else if (!SetEditValue(v, byUser)) selectedIndex = Properties.Items.GetItemIndexByValue(old);
            UpdateDisplay();
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set { selectedIndex = value == null ? -1 : Properties.Items.GetItemIndexByValue(value); base.EditValue = value; }
        }

        protected override void ApplyProperties()
        {
            foreach (RadioButton b in buttons) { Controls.Remove(b); b.Dispose(); }
            buttons.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                RadioGroupItem item = Properties.Items[i];
                RadioButton b = new RadioButton();
                b.Text = item.Description;
                b.Enabled = item.Enabled && Enabled && !Properties.ReadOnly;
                b.AutoCheck = false;
                b.BackColor = Color.Transparent;
                int index = i;
                b.Click += delegate { if (!Properties.ReadOnly) Select(index, true); };
                HookInner(b);
                Controls.Add(b);
                buttons.Add(b);
            }
            LayoutButtons();
        }

        void LayoutButtons()
        {
            int n = buttons.Count;
            if (n == 0) return;
            int cols = Properties.Columns > 0 ? Properties.Columns : (Width > Height * 2 && Height < 40 ? n : 1);
            int rows = (n + cols - 1) / cols;
            int w = (Width - 4) / cols, h = Math.Max(1, (Height - 4) / rows);
            for (int i = 0; i < n; i++)
            {
                ApplyAppearance(buttons[i]);
                buttons[i].BackColor = Color.Transparent;
                buttons[i].Bounds = new Rectangle(2 + (i % cols) * w, 2 + (i / cols) * h, w, Math.Min(h, 24));
            }
        }

        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); LayoutButtons(); }

        protected override void UpdateDisplay()
        {
            if (updating) return;
            updating = true;
            int sel = SelectedIndex;
            for (int i = 0; i < buttons.Count; i++) buttons[i].Checked = i == sel;
            updating = false;
        }

        protected override void OnEditValueChanged()
        {
            UpdateDisplay();
            base.OnEditValueChanged();
            RaiseIndexChanged();
        }

        void RaiseIndexChanged()
        {
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
            Properties.RaiseSelectedIndexChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>An image editor on a PictureBox; EditValue is an Image or image bytes. Its menu loads or clears the image.</summary>
    public partial class PictureEdit : BaseEdit
    {
        readonly PictureBox picture;
        public event EventHandler ImageChanged;

        public PictureEdit()
        {
            picture = new PictureBox();
            picture.Dock = DockStyle.Fill;
            picture.BackColor = Color.Transparent;
            Controls.Add(picture);
            HookInner(picture);
            Size = new Size(100, 96);
            picture.MouseUp += delegate (object s, MouseEventArgs e) { if (e.Button == MouseButtons.Right && Properties.ShowMenu) ShowImageMenu(e.Location); };
        }

        public override string EditorTypeName { get { return "PictureEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPictureEdit Properties { get { return base.Properties as RepositoryItemPictureEdit; } }
        protected override bool HasBorder { get { return true; } }

        public Image Image
        {
            get { return RepositoryItemPictureEdit.ToImage(EditValue); }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            UpdateDisplay();
            base.OnEditValueChanged();
            if (ImageChanged != null) ImageChanged(this, EventArgs.Empty);
            Properties.RaiseImageChanged(this, EventArgs.Empty);
        }

        protected override void UpdateDisplay()
        {
            if (picture == null) return;
            picture.Image = Image;
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Stretch: picture.SizeMode = PictureBoxSizeMode.StretchImage; break;
                case PictureSizeMode.Zoom: picture.SizeMode = PictureBoxSizeMode.Zoom; break;
                case PictureSizeMode.Squeeze:
                    Image img = picture.Image;
                    picture.SizeMode = img != null && (img.Width > picture.Width || img.Height > picture.Height) ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.CenterImage;
                    break;
                default: picture.SizeMode = PictureBoxSizeMode.CenterImage; break;
            }
            if (Properties.Appearance.Options.UseBackColor) picture.BackColor = Properties.Appearance.BackColor;
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); UpdateDisplay(); }

        void ShowImageMenu(Point location)
        {
            // The menu in this stub offers only Load, Copy, Paste and Delete; the DevExpress
            // PictureEdit menu also has Cut and Save.
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Load...", null, delegate { LoadImage(); }).Enabled = !Properties.ReadOnly;
            menu.Items.Add("Copy", null, delegate { if (Image != null) Clipboard.SetImage(Image); }).Enabled = Image != null;
            menu.Items.Add("Paste", null, delegate { if (Clipboard.ContainsImage()) SetEditValue(Clipboard.GetImage(), true); }).Enabled = !Properties.ReadOnly;
            menu.Items.Add("Delete", null, delegate { SetEditValue(null, true); }).Enabled = !Properties.ReadOnly && Image != null;
            menu.Show(picture, location);
        }

        /// <summary>Asks for an image file and takes it as the value.</summary>
        public void LoadImage()
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Filter = "Images|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.ico;*.tif;*.tiff|All files|*.*";
                if (d.ShowDialog(this) != DialogResult.OK) return;
                using (FileStream fs = File.OpenRead(d.FileName)) SetEditValue(new Bitmap(Image.FromStream(fs)), true);
            }
        }
        public void CutImage() { CopyImage(); SetEditValue(null, true); }
        public void CopyImage() { if (Image != null) Clipboard.SetImage(Image); }
        public void PasteImage() { if (Clipboard.ContainsImage()) SetEditValue(Clipboard.GetImage(), true); }
    }

    public partial class ImageEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "ImageEdit"; } }
        public Image Image { get { return RepositoryItemPictureEdit.ToImage(EditValue); } set { EditValue = value; } }
    }

    /// <summary>A progress bar painted by the editor; Position is the value.</summary>
    public partial class ProgressBarControl : BaseEdit
    {
        public ProgressBarControl() { base.EditValue = 0; Size = new Size(100, 18); }
        public override string EditorTypeName { get { return "ProgressBarControl"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemProgressBar Properties { get { return base.Properties as RepositoryItemProgressBar; } }
        protected override bool HasBorder { get { return true; } }

        public int Position
        {
            get { try { return EditValue == null ? 0 : Convert.ToInt32(EditValue); } catch (FormatException) { return 0; } }
            set { EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); }
        }
        public void PerformStep() { Position += Properties.Step; }
        public void Increment(int value) { Position += value; }
        public void ResetPosition() { Position = Properties.Minimum; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            e.Graphics.FillRectangle(SystemBrushes.Window, r);
            int range = Properties.Maximum - Properties.Minimum;
            if (range > 0)
            {
                int w = (int)((long)(r.Width - 4) * (Position - Properties.Minimum) / range);
                Color c = Properties.StartColor.IsEmpty ? SystemColors.Highlight : Properties.StartColor;
                using (SolidBrush b = new SolidBrush(c)) e.Graphics.FillRectangle(b, new Rectangle(2, 2, Math.Max(0, w), r.Height - 4));
            }
            string title = Properties.ShowTitle ? Properties.GetDisplayText(Position) : "";
            if (!string.IsNullOrEmpty(title))
                TextRenderer.DrawText(e.Graphics, title, Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            base.OnPaint(e);
        }
    }

    public partial class MarqueeProgressBarControl : ProgressBarControl
    {
        /// <summary>
        /// This stub inherits the plain ProgressBarControl painting, so it shows a bar sized by
        /// Position and no moving block; DevExpress animates a marquee block continuously.
        /// </summary>
        public override string EditorTypeName { get { return "MarqueeProgressBarControl"; } }
    }

    /// <summary>A slider on a TrackBar; EditValue is its int value.</summary>
    public partial class TrackBarControl : BaseEdit
    {
        readonly TrackBar bar;
        bool updating;
        public event EventHandler ValueChanged;
        public TrackBarControl()
        {
            bar = new TrackBar();
            bar.Dock = DockStyle.Fill;
            bar.ValueChanged += delegate { if (!updating) SetEditValue(bar.Value, true); };
            Controls.Add(bar);
            HookInner(bar);
            base.EditValue = 0;
            Size = new Size(104, 45);
        }
        public override string EditorTypeName { get { return "TrackBarControl"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTrackBar Properties { get { return base.Properties as RepositoryItemTrackBar; } }
        public int Value
        {
            get { try { return EditValue == null ? 0 : Convert.ToInt32(EditValue); } catch (FormatException) { return 0; } }
            set { EditValue = value; }
        }
        protected override void ApplyProperties()
        {
            if (bar == null) return;
            updating = true;
            bar.Minimum = Properties.Minimum; bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            bar.SmallChange = Properties.SmallChange; bar.LargeChange = Properties.LargeChange; bar.TickFrequency = Math.Max(1, Properties.TickFrequency);
            bar.Orientation = Properties.Orientation; bar.TickStyle = Properties.TickStyle; bar.Enabled = Enabled && !Properties.ReadOnly;
            updating = false;
        }
        protected override void UpdateDisplay()
        {
            if (bar == null) return;
            updating = true;
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Value));
            updating = false;
        }
        protected override void OnEditValueChanged()
        {
            UpdateDisplay();
            base.OnEditValueChanged();
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
            Properties.RaiseValueChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>A text editor showing a link; a click opens it.</summary>
    public partial class HyperLinkEdit : ButtonEdit
    {
        public event OpenLinkEventHandler OpenLink;
        public HyperLinkEdit()
        {
            MaskBox.Cursor = Cursors.Hand;
            MaskBox.Click += delegate { if (Properties.SingleClick) ShowBrowser(); };
            MaskBox.DoubleClick += delegate { if (!Properties.SingleClick) ShowBrowser(); };
        }
        public override string EditorTypeName { get { return "HyperLinkEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemHyperLinkEdit Properties { get { return base.Properties as RepositoryItemHyperLinkEdit; } }
        public void ShowBrowser()
        {
            // This stub only raises the OpenLink handlers and nothing starts the link; DevExpress
            // opens the link through the shell unless a handler marks the event handled.
            if (EditValue == null) return;
            OpenLinkEventArgs e = new OpenLinkEventArgs(EditValue);
            if (OpenLink != null) OpenLink(this, e);
            Properties.RaiseOpenLink(this, e);
        }
        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            MaskBox.ForeColor = Properties.LinkColor;
            MaskBox.Font = new Font(Font, FontStyle.Underline);
        }
    }

    /// <summary>An editor whose drop-down shows Properties.PopupControl.</summary>
    public partial class PopupContainerEdit : PopupBaseEdit
    {
        public event QueryDisplayTextEventHandler QueryDisplayText { add { Properties.QueryDisplayText += value; } remove { Properties.QueryDisplayText -= value; } }
        public event QueryResultValueEventHandler QueryResultValue { add { Properties.QueryResultValue += value; } remove { Properties.QueryResultValue -= value; } }
        public PopupContainerEdit() { Properties.TextEditStyle = TextEditStyles.Standard; }
        public override string EditorTypeName { get { return "PopupContainerEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPopupContainerEdit Properties { get { return base.Properties as RepositoryItemPopupContainerEdit; } }

        protected override Control GetPopupContent()
        {
            PopupContainerControl c = Properties.PopupControl;
            if (c == null) return null;
            c.OwnerEdit = this;
            if (c.Parent != null) c.Parent.Controls.Remove(c);
            return c;
        }

        protected override object GetPopupResult(out bool accept)
        {
            QueryResultValueEventArgs e = new QueryResultValueEventArgs();
            e.Value = EditValue;
            Properties.RaiseQueryResultValue(this, e);
            accept = !Equals(e.Value, EditValue);
            return e.Value;
        }
    }

    /// <summary>The panel a PopupContainerEdit shows as its drop-down.</summary>
    public partial class PopupContainerControl : PanelControl
    {
        public PopupContainerControl() { Visible = false; BorderStyle = BorderStyles.NoBorder; Size = new Size(200, 200); }
        public PopupContainerEdit OwnerEdit { get; internal set; }
    }

    public partial class ColorEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "ColorEdit"; } }
        public Color Color { get { return EditValue is Color ? (Color)EditValue : Color.Empty; } set { EditValue = value; } }
    }
}
