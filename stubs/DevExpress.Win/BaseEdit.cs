// Stand-in for DevExpress.XtraEditors.BaseEdit, TextEdit, MemoEdit, ButtonEdit and the popup
// editors: a Control holding the nearest Windows Forms control (a TextBox as MaskBox, buttons,
// drop-downs). EditValue holds the value; typing sets it (parsed by the repository item) and
// raises EditValueChanging/EditValueChanged on the editor and on its Properties.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public partial class BaseEdit : Control, ISupportInitialize
    {
        RepositoryItem properties;
        object editValue;
        ErrorProvider errorProvider;
        string errorText = "";
        protected bool fromUser;

        public BaseEdit()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            TabStop = true;
            base.BackColor = SystemColors.Window;
        }

        public virtual string EditorTypeName { get { return "BaseEdit"; } }

        /// <summary>The editor's settings, made from the registration of its EditorTypeName.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get
            {
                if (properties == null)
                {
                    properties = CreateRepositoryItem();
                    properties.OwnerEdit = this;
                }
                return properties;
            }
        }

        protected virtual RepositoryItem CreateRepositoryItem()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            return info != null ? info.CreateRepositoryItem() : new RepositoryItem();
        }

        /// <summary>Makes this editor work on the given settings (an in-place editor of a cell).</summary>
        public void SetRepositoryItem(RepositoryItem item)
        {
            properties = item;
            InplaceType = InplaceType.Grid;
            item.EnsureLoaded();
            OnPropertiesChangedCore();
        }

        public InplaceType InplaceType { get; set; }
        public bool IsModified { get; set; }
        public object StyleController { get; set; }
        public DevExpress.XtraBars.IDXMenuManager MenuManager { get; set; }
        public bool EnterMoveNextControl { get; set; }
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public bool ShowToolTips { get; set; } = true;
        public UserLookAndFeel LookAndFeel { get { return Properties.LookAndFeel; } }
        public BorderStyles BorderStyle { get { return Properties.BorderStyle; } set { Properties.BorderStyle = value; OnPropertiesChangedCore(); } }
        public virtual bool IsEditorActive { get { return ContainsFocus; } }
        public virtual bool EditorContainsFocus { get { return ContainsFocus; } }
        public bool ReadOnly { get { return Properties.ReadOnly; } set { Properties.ReadOnly = value; OnPropertiesChangedCore(); } }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Modified;
        public event ConvertEditValueEventHandler ParseEditValue { add { Properties.ParseEditValue += value; } remove { Properties.ParseEditValue -= value; } }
        public event CustomDisplayTextEventHandler CustomDisplayText { add { Properties.CustomDisplayText += value; } remove { Properties.CustomDisplayText -= value; } }
        public event EventHandler PropertiesChanged;

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value, false); }
        }

        /// <summary>Sets the value; from typing, the shown text is left as typed.</summary>
        protected bool SetEditValue(object value, bool byUser)
        {
            if (value is DBNull) value = null;
            if (Equals(editValue, value) && !(value is Image)) return true;
            ChangingEventArgs ch = new ChangingEventArgs(editValue, value);
            OnEditValueChanging(ch);
            if (ch.Cancel) { if (byUser) UpdateDisplay(); return false; }
            editValue = ch.NewValue;
            fromUser = byUser;
            try
            {
                if (byUser) { IsModified = true; if (Modified != null) Modified(this, EventArgs.Empty); }
                if (!byUser) UpdateDisplay();
                OnEditValueChanged();
            }
            finally { fromUser = false; }
            return true;
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            if (EditValueChanging != null) EditValueChanging(this, e);
            Properties.RaiseEditValueChanging(this, e);
        }

        protected virtual void OnEditValueChanged()
        {
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this, EventArgs.Empty);
            Invalidate();
        }

        /// <summary>Shows the current value (text, check state, image, …).</summary>
        protected virtual void UpdateDisplay() { Invalidate(); }

        /// <summary>Applies changed settings to the inner controls.</summary>
        protected virtual void ApplyProperties() { }

        internal void OnPropertiesChangedCore()
        {
            ApplyProperties();
            UpdateDisplay();
            if (PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty);
        }

        /// <summary>An error shown by the editor: an icon (with the text as its tip) inside a text editor, beside other editors.</summary>
        public virtual string ErrorText
        {
            get { return errorText; }
            set
            {
                errorText = value ?? "";
                if (DrawsErrorIcon)
                {
                    if (errorTip == null) errorTip = new ToolTip();
                    errorTip.SetToolTip(this, errorText.Length == 0 ? null : errorText);
                    PerformLayout();
                    Invalidate();
                    return;
                }
                if (errorText.Length == 0 && errorProvider == null) return;
                if (errorProvider == null) { errorProvider = new ErrorProvider(); errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink; }
                errorProvider.SetError(this, errorText);
            }
        }
        ToolTip errorTip;
        public Image ErrorIcon { get; set; }
        /// <summary>Whether the editor draws the error icon itself (in its client area).</summary>
        protected virtual bool DrawsErrorIcon { get { return false; } }
        protected int ErrorIconWidth { get { return DrawsErrorIcon && errorText.Length > 0 ? 18 : 0; } }
        protected virtual int ButtonsWidthForError { get { return 0; } }
        public virtual string DisplayText { get { return Properties.GetDisplayText(editValue); } }
        public object OldEditValue { get; protected set; }

        public virtual bool DoValidate()
        {
            CancelEventArgs e = new CancelEventArgs();
            OnValidating(e);
            if (!e.Cancel) OnValidated(EventArgs.Empty);
            return !e.Cancel;
        }
        public virtual void Reset() { EditValue = null; }
        public virtual void SelectAll() { }
        /// <summary>
        /// SendKey and SendMouse ignore their arguments in this stub. DevExpress instead passes the
        /// key or mouse event on to the editor as if it had come from the user.
        /// </summary>
        public virtual void SendKey(object message, KeyEventArgs e) { }
        public virtual void SendMouse(MouseEventArgs e) { }
        /// <summary>
        /// Gives the Control's PreferredSize here, where DevExpress measures the editor's content
        /// to find its best size.
        /// </summary>
        public virtual Size CalcBestSize() { return PreferredSize; }

        protected override void OnHandleCreated(EventArgs e)
        {
            Properties.EnsureLoaded();
            base.OnHandleCreated(e);
            ApplyProperties();
            UpdateDisplay();
        }

        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); ApplyProperties(); UpdateDisplay(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); ApplyProperties(); UpdateDisplay(); }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); UpdateDisplay(); }
        bool applyingBackColor;
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            if (applyingBackColor) return;
            applyingBackColor = true;
            try { ApplyProperties(); UpdateDisplay(); }
            finally { applyingBackColor = false; }
        }

        // The editor's own events also go to its Properties, as handlers set there expect.
        protected override void OnClick(EventArgs e) { base.OnClick(e); Properties.RaiseClick(this, e); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); Properties.RaiseDoubleClick(this, e); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); Properties.RaiseMouseDown(this, e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); Properties.RaiseMouseUp(this, e); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); Properties.RaiseMouseMove(this, e); }
        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); Properties.RaiseMouseEnter(this, e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); Properties.RaiseMouseLeave(this, e); }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled) Properties.RaiseKeyDown(this, e);
            if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter && FindForm() != null) { FindForm().SelectNextControl(this, true, true, true, true); e.Handled = true; }
        }
        protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); if (!e.Handled) Properties.RaiseKeyUp(this, e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { base.OnKeyPress(e); if (!e.Handled) Properties.RaiseKeyPress(this, e); }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); Properties.RaiseEnter(this, e); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); Properties.RaiseLeave(this, e); }
        protected override void OnValidating(CancelEventArgs e) { base.OnValidating(e); Properties.RaiseValidating(this, e); }

        /// <summary>Passes an inner control's keyboard and mouse events on as this editor's own.</summary>
        protected void HookInner(Control inner)
        {
            inner.KeyDown += delegate (object s, KeyEventArgs e) { OnKeyDown(e); };
            inner.KeyUp += delegate (object s, KeyEventArgs e) { OnKeyUp(e); };
            inner.KeyPress += delegate (object s, KeyPressEventArgs e) { OnKeyPress(e); };
            inner.MouseDown += delegate (object s, MouseEventArgs e) { OnMouseDown(Translate(inner, e)); };
            inner.MouseUp += delegate (object s, MouseEventArgs e) { OnMouseUp(Translate(inner, e)); };
            inner.MouseMove += delegate (object s, MouseEventArgs e) { OnMouseMove(Translate(inner, e)); };
            inner.MouseEnter += delegate (object s, EventArgs e) { OnMouseEnter(e); };
            inner.MouseLeave += delegate (object s, EventArgs e) { OnMouseLeave(e); };
            inner.Click += delegate (object s, EventArgs e) { OnClick(e); };
            inner.DoubleClick += delegate (object s, EventArgs e) { OnDoubleClick(e); };
        }

        MouseEventArgs Translate(Control inner, MouseEventArgs e)
        {
            Point p = PointToClient(inner.PointToScreen(e.Location));
            return new DXMouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        protected AppearanceObject ActiveAppearance
        {
            get
            {
                if (!Enabled && Properties.AppearanceDisabled.Options.UseBackColor) return Properties.AppearanceDisabled;
                if (Properties.ReadOnly && (Properties.AppearanceReadOnly.Options.UseBackColor || Properties.AppearanceReadOnly.Options.UseForeColor)) return Properties.AppearanceReadOnly;
                if (ContainsFocus && Properties.AppearanceFocused.Options.UseBackColor) return Properties.AppearanceFocused;
                return Properties.Appearance;
            }
        }

        /// <summary>Colours and font from the appearance onto an inner control.</summary>
        protected void ApplyAppearance(Control c)
        {
            AppearanceObject a = ActiveAppearance;
            Color back = a.Options.UseBackColor && !a.BackColor.IsEmpty ? a.BackColor : BackColor;
            if (back.A < 255 && !(c is Label) && !(c is CheckBox) && !(c is RadioButton)) back = Parent != null ? Parent.BackColor : SystemColors.Window;
            if (back.A == 255 || c is Label || c is CheckBox || c is RadioButton) c.BackColor = back;
            c.ForeColor = a.Options.UseForeColor && !a.ForeColor.IsEmpty ? a.ForeColor : ForeColor;
            c.Font = a.Options.UseFont ? a.Font : Font;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Properties.BorderStyle != BorderStyles.NoBorder && HasBorder)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Properties.Appearance.Options.UseBorderColor ? Properties.Appearance.BorderColor : SystemColors.ControlDark, ButtonBorderStyle.Solid);
            if (ErrorIconWidth > 0)
            {
                Rectangle r = new Rectangle(Width - ButtonsWidthForError - 18, (Height - 16) / 2, 16, 16);
                if (ErrorIcon != null) e.Graphics.DrawImage(ErrorIcon, r);
                else e.Graphics.DrawIcon(SystemIcons.Error, r);
            }
        }
        protected virtual bool HasBorder { get { return false; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && errorProvider != null) errorProvider.Dispose();
            if (disposing && errorTip != null) errorTip.Dispose();
            base.Dispose(disposing);
        }
    }

    public enum InplaceType { Standalone, Grid, Bars }

    /// <summary>The TextBox inside a text editor.</summary>
    public partial class TextBoxMaskBox : TextBox
    {
        public TextBoxMaskBox() { BorderStyle = System.Windows.Forms.BorderStyle.None; }
        public object OwnerEdit { get; internal set; }
        public string MaskBoxText { get { return Text; } set { Text = value; } }
    }

    public partial class TextEdit : BaseEdit
    {
        bool updatingText, showingPrompt;
        readonly TextBoxMaskBox maskBox;

        public TextEdit()
        {
            maskBox = new TextBoxMaskBox();
            maskBox.OwnerEdit = this;
            Controls.Add(maskBox);
            HookInner(maskBox);
            maskBox.TextChanged += MaskBox_TextChanged;
            maskBox.GotFocus += delegate { if (showingPrompt) { showingPrompt = false; UpdateDisplay(); } };
            maskBox.LostFocus += delegate { UpdateDisplay(); };
            Size = new Size(100, 20);
            LayoutInner();
        }

        public override string EditorTypeName { get { return "TextEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTextEdit Properties { get { return base.Properties as RepositoryItemTextEdit; } }
        public TextBoxMaskBox MaskBox { get { return maskBox; } }
        protected override bool HasBorder { get { return true; } }
        protected override bool DrawsErrorIcon { get { return true; } }

        public override string Text
        {
            get { return showingPrompt ? "" : maskBox.Text; }
            set
            {
                object v;
                try { v = Properties.ParseText(value ?? ""); }
                catch (FormatException) { v = value; }
                EditValue = v;
            }
        }

        public int SelectionStart { get { return maskBox.SelectionStart; } set { maskBox.SelectionStart = value; } }
        public int SelectionLength { get { return maskBox.SelectionLength; } set { maskBox.SelectionLength = value; } }
        public string SelectedText { get { return maskBox.SelectedText; } set { maskBox.SelectedText = value; } }
        public string[] Lines { get { return maskBox.Lines; } set { maskBox.Lines = value; } }
        public bool CanUndo { get { return maskBox.CanUndo; } }
        public void Select(int start, int length) { maskBox.Select(start, length); }
        public override void SelectAll() { maskBox.SelectAll(); }
        public void DeselectAll() { maskBox.DeselectAll(); }
        public void ScrollToCaret() { maskBox.ScrollToCaret(); }
        public void Cut() { maskBox.Cut(); }
        public void Copy() { maskBox.Copy(); }
        public void Paste() { maskBox.Paste(); }
        public void Undo() { maskBox.Undo(); }
        public void AppendText(string text) { maskBox.AppendText(text); }
        public new bool Focus() { return maskBox.Focus(); }
        public override bool Focused { get { return maskBox.Focused; } }

        void MaskBox_TextChanged(object sender, EventArgs e)
        {
            if (updatingText) return;
            try { ParseTyped(); } finally { OnTextChanged(EventArgs.Empty); }
        }

        void ParseTyped()
        {
            object v;
            ConvertEditValueEventArgs pe = new ConvertEditValueEventArgs(maskBox.Text);
            Properties.RaiseParseEditValue(this, pe);
            if (pe.Handled) v = pe.Value;
            else
            {
                try { v = Properties.ParseText(maskBox.Text); }
                catch (FormatException) { return; }
                catch (OverflowException) { return; }
            }
            SetEditValue(v, true);
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); maskBox.Focus(); }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); if (!fromUser) OnTextChanged(EventArgs.Empty); }

        protected override void UpdateDisplay()
        {
            if (maskBox == null) return;
            object v = EditValue;
            string text;
            bool focused = maskBox.Focused;
            ConvertEditValueEventArgs fe = new ConvertEditValueEventArgs(v);
            Properties.RaiseFormatEditValue(this, fe);
            if (fe.Handled) v = fe.Value;
            text = v is string ? (string)v : focused ? Properties.GetEditText(v) : Properties.GetDisplayText(v);
            bool prompt = !focused && string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(Properties.NullValuePrompt) && Properties.PasswordChar == '\0' && !Properties.UseSystemPasswordChar;
            updatingText = true;
            try
            {
                showingPrompt = prompt;
                string shown = prompt ? Properties.NullValuePrompt : text;
                if (maskBox.Text != shown) maskBox.Text = shown;
                ApplyAppearance(maskBox);
                if (prompt) maskBox.ForeColor = SystemColors.GrayText;
                maskBox.UseSystemPasswordChar = !prompt && Properties.UseSystemPasswordChar;
                maskBox.PasswordChar = prompt ? '\0' : Properties.PasswordChar;
            }
            finally { updatingText = false; }
        }

        protected override void ApplyProperties()
        {
            if (maskBox == null) return;
            RepositoryItemTextEdit p = Properties;
            maskBox.ReadOnly = p.ReadOnly || TextEditorDisabled;
            // A MaxLength of zero or less becomes the TextBox default of 32767 characters in this
            // stub, while DevExpress reads zero as no limit.
            maskBox.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            maskBox.CharacterCasing = p.CharacterCasing;
            maskBox.HideSelection = p.HideSelection;
            maskBox.Enabled = Enabled;
            ApplyAppearance(maskBox);
            base.BackColor = maskBox.BackColor;
            HorzAlignment h = p.Appearance.TextOptions.HAlignment;
            maskBox.TextAlign = h == HorzAlignment.Center ? HorizontalAlignment.Center : h == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            ApplyMultiline(maskBox);
            if (AutoHeightActive) Height = AutoHeightValue;
            LayoutInner();
        }

        bool AutoHeightActive { get { return maskBox != null && !maskBox.Multiline && Properties.AutoHeight; } }
        int AutoHeightValue { get { return maskBox.PreferredHeight + (Properties.BorderStyle == BorderStyles.NoBorder ? 0 : 6); } }

        /// <summary>With AutoHeight, the height follows the font, whatever height is asked for.</summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (AutoHeightActive) height = AutoHeightValue;
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected virtual bool TextEditorDisabled { get { return false; } }
        protected virtual void ApplyMultiline(TextBox box) { box.Multiline = false; }

        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); LayoutInner(); }

        /// <summary>Places the text box in the client area left of the buttons.</summary>
        protected virtual void LayoutInner()
        {
            if (maskBox == null) return;
            Rectangle r = TextBounds;
            maskBox.Bounds = r;
        }

        protected virtual Rectangle TextBounds
        {
            get
            {
                int b = Properties.BorderStyle == BorderStyles.NoBorder ? 0 : 3;
                Rectangle r = new Rectangle(b, b, Math.Max(0, Width - 2 * b - ButtonsWidth - ErrorIconWidth), Math.Max(0, Height - 2 * b));
                if (!maskBox.Multiline && maskBox.PreferredHeight < r.Height) { r.Y += (r.Height - maskBox.PreferredHeight) / 2; r.Height = maskBox.PreferredHeight; }
                return r;
            }
        }
        protected virtual int ButtonsWidth { get { return 0; } }
    }

    public partial class MemoEdit : TextEdit
    {
        public MemoEdit() { Size = new Size(100, 96); }
        public override string EditorTypeName { get { return "MemoEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMemoEdit Properties { get { return base.Properties as RepositoryItemMemoEdit; } }
        protected override void ApplyMultiline(TextBox box)
        {
            box.Multiline = true;
            box.WordWrap = Properties.WordWrap;
            box.ScrollBars = Properties.ScrollBars;
            box.AcceptsReturn = Properties.AcceptsReturn;
            box.AcceptsTab = Properties.AcceptsTab;
        }
    }

    /// <summary>A text editor with buttons at its right side.</summary>
    public partial class ButtonEdit : TextEdit
    {
        readonly System.Collections.Generic.List<Button> buttonControls = new System.Collections.Generic.List<Button>();
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public ButtonEdit() { }
        public override string EditorTypeName { get { return "ButtonEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemButtonEdit Properties { get { return base.Properties as RepositoryItemButtonEdit; } }
        /// <summary>
        /// Both DisableTextEditor and HideTextEditor only make the text box read-only here. In
        /// DevExpress, HideTextEditor leaves out the text box and shows only the buttons.
        /// </summary>
        protected override bool TextEditorDisabled { get { return Properties.TextEditStyle != TextEditStyles.Standard; } }

        protected override void ApplyProperties()
        {
            CreateButtons();
            base.ApplyProperties();
        }

        /// <summary>One Button per visible EditorButton.</summary>
        protected virtual void CreateButtons()
        {
            foreach (Button b in buttonControls) { Controls.Remove(b); b.Dispose(); }
            buttonControls.Clear();
            foreach (EditorButton eb in Properties.Buttons)
            {
                if (!eb.Visible) continue;
                AddButtonControl(eb, eb.GetDisplayText(), eb.Image, eb);
            }
        }

        protected Button AddButtonControl(EditorButton eb, string text, Image image, object tag)
        {
            Button b = new Button();
            b.FlatStyle = FlatStyle.Flat;
            b.FlatAppearance.BorderSize = 0;
            b.TabStop = false;
            b.Text = text;
            b.Image = image;
            b.Tag = tag;
            b.Font = new Font(FontFamily.GenericSansSerif, 7f);
            b.Padding = Padding.Empty;
            b.Margin = Padding.Empty;
            b.Enabled = eb.Enabled && Enabled;
            b.BackColor = SystemColors.Control;
            b.Width = eb.Width > 0 ? eb.Width : 18;
            b.Click += delegate { OnButtonControlClick(b, eb); };
            if (eb.Arrow.HasValue)
            {
                ArrowDirection dir = eb.Arrow.Value;
                b.Paint += delegate (object s, PaintEventArgs pe)
                {
                    Rectangle r = b.ClientRectangle;
                    int w = Math.Min(8, r.Width - 6), h = w / 2 + 1;
                    int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
                    Point[] tri = dir == ArrowDirection.Down ? new[] { new Point(cx - w / 2, cy - h / 2), new Point(cx + w / 2 + 1, cy - h / 2), new Point(cx, cy + h / 2 + 1) }
                        : dir == ArrowDirection.Up ? new[] { new Point(cx - w / 2, cy + h / 2), new Point(cx + w / 2 + 1, cy + h / 2), new Point(cx, cy - h / 2 - 1) }
                        : dir == ArrowDirection.Right ? new[] { new Point(cx - h / 2, cy - w / 2), new Point(cx - h / 2, cy + w / 2 + 1), new Point(cx + h / 2 + 1, cy) }
                        : new[] { new Point(cx + h / 2, cy - w / 2), new Point(cx + h / 2, cy + w / 2 + 1), new Point(cx - h / 2 - 1, cy) };
                    pe.Graphics.FillPolygon(b.Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, tri);
                };
            }
            Controls.Add(b);
            buttonControls.Add(b);
            return b;
        }

        protected virtual void OnButtonControlClick(Button control, EditorButton button) { PerformClick(button); }

        public void PerformClick(EditorButton button)
        {
            ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
            if (ButtonPressed != null) ButtonPressed(this, e);
            Properties.RaiseButtonPressed(this, e);
            OnClickButton(e);
        }

        protected virtual void OnClickButton(ButtonPressedEventArgs e)
        {
            if (ButtonClick != null) ButtonClick(this, e);
            Properties.RaiseButtonClick(this, e);
        }

        protected override int ButtonsWidth { get { int w = 0; foreach (Button b in buttonControls) w += b.Width; return w; } }
        protected override int ButtonsWidthForError { get { return ButtonsWidth; } }

        protected override void LayoutInner()
        {
            base.LayoutInner();
            if (buttonControls == null) return;
            int bw = Properties.BorderStyle == BorderStyles.NoBorder ? 0 : 1;
            int x = Width - bw;
            int h = Math.Max(0, Height - 2 * bw);
            for (int i = buttonControls.Count - 1; i >= 0; i--)
            {
                Button b = buttonControls[i];
                x -= b.Width;
                b.Bounds = new Rectangle(x, bw, b.Width, h);
            }
        }
    }

    /// <summary>An editor whose button opens a drop-down below it.</summary>
    public partial class PopupBaseEdit : ButtonEdit
    {
        ToolStripDropDown dropDown;
        Control popupContent;
        bool closing;

        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;

        public override string EditorTypeName { get { return "PopupBaseEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPopupBase Properties { get { return base.Properties as RepositoryItemPopupBase; } }
        public bool IsPopupOpen { get { return dropDown != null && dropDown.Visible; } }

        public PopupBaseEdit()
        {
            MaskBox.MouseDown += delegate (object s, MouseEventArgs e)
            {
                if (TextEditorDisabled && e.Button == MouseButtons.Left && !Properties.ReadOnly && Properties.ShowDropDown != ShowDropDown.Never) { if (IsPopupOpen) ClosePopup(); else ShowPopup(); }
            };
            MaskBox.KeyDown += delegate (object s, KeyEventArgs e)
            {
                if ((e.KeyCode == Keys.Down && e.Alt) || e.KeyCode == Keys.F4) { ShowPopup(); e.Handled = true; }
            };
        }

        protected override void OnClickButton(ButtonPressedEventArgs e)
        {
            base.OnClickButton(e);
            if (e.Button.Index == 0 && !Properties.ReadOnly && (e.Button.Kind == ButtonPredefines.Combo || e.Button.Kind == ButtonPredefines.DropDown || e.Button.Kind == ButtonPredefines.Down || this is PopupContainerEdit || this is DateEdit))
            {
                if (IsPopupOpen) ClosePopup(); else ShowPopup();
            }
        }

        /// <summary>The control shown in the drop-down (made anew or kept by the editor).</summary>
        protected virtual Control GetPopupContent() { return null; }
        /// <summary>The value the drop-down gives when it closes and accepts.</summary>
        protected virtual object GetPopupResult(out bool accept) { accept = false; return EditValue; }

        public virtual void ShowPopup()
        {
            if (IsPopupOpen) return;
            Properties.EnsureLoaded();
            CancelEventArgs q = new CancelEventArgs();
            if (QueryPopUp != null) QueryPopUp(this, q);
            Properties.RaiseQueryPopUp(this, q);
            if (q.Cancel) return;
            popupContent = GetPopupContent();
            if (popupContent == null) return;
            dropDown = new ToolStripDropDown();
            dropDown.AutoSize = false;
            dropDown.Padding = Padding.Empty;
            dropDown.Margin = Padding.Empty;
            Size size = popupContent.Size;
            if (!Properties.PopupFormSize.IsEmpty) size = Properties.PopupFormSize;
            if (size.Width < Width) size.Width = Width;
            popupContent.Size = size;
            ToolStripControlHost host = new ToolStripControlHost(popupContent);
            host.AutoSize = false;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            host.Size = size;
            dropDown.Items.Add(host);
            // A hosted control may size itself anew in the drop-down (a calendar does); the drop-down follows it.
            if (popupContent.Width > size.Width || popupContent.Height > size.Height)
            {
                size = new Size(Math.Max(size.Width, popupContent.Width), Math.Max(size.Height, popupContent.Height));
                host.Size = size;
            }
            dropDown.Size = new Size(size.Width + 2, size.Height + 2);
            dropDown.Closed += delegate (object s, ToolStripDropDownClosedEventArgs e) { OnDropDownClosed(e.CloseReason); };
            popupContent.Visible = true;
            dropDown.Show(this, new Point(0, Height));
            if (popupContent.Width > host.Width || popupContent.Height > host.Height)
            {
                host.Size = new Size(Math.Max(host.Width, popupContent.Width), Math.Max(host.Height, popupContent.Height));
                dropDown.Size = new Size(host.Width + 2, host.Height + 2);
                popupContent.Location = Point.Empty;
            }
            if (Popup != null) Popup(this, EventArgs.Empty);
            Properties.RaisePopup(this, EventArgs.Empty);
        }

        /// <summary>Closes the drop-down, taking over its value.</summary>
        public virtual void ClosePopup() { if (IsPopupOpen) dropDown.Close(ToolStripDropDownCloseReason.CloseCalled); }
        public virtual void CancelPopup() { if (IsPopupOpen) { closeCancelled = true; dropDown.Close(ToolStripDropDownCloseReason.Keyboard); } }
        bool closeCancelled;

        void OnDropDownClosed(ToolStripDropDownCloseReason reason)
        {
            if (closing) return;
            closing = true;
            try
            {
                bool accept;
                object value = GetPopupResult(out accept);
                if (closeCancelled) accept = false;
                closeCancelled = false;
                CloseUpEventArgs e = new CloseUpEventArgs(value, accept);
                if (CloseUp != null) CloseUp(this, e);
                Properties.RaiseCloseUp(this, e);
                // The content is kept by its owner (e.g. a PopupContainerControl); take it out of the host.
                ToolStripControlHost host = dropDown.Items.Count > 0 ? dropDown.Items[0] as ToolStripControlHost : null;
                // The host would still dispose the content when finalized (off the UI thread, which Mono's X11 back buffer fails on).
                if (host != null && popupContent != null) { dropDown.Items.Clear(); popupContent.Parent = null; GC.SuppressFinalize(host); }
                if (e.AcceptValue) SetEditValue(e.Value, true);
                UpdateDisplay();
                ClosedEventArgs c = new ClosedEventArgs(reason == ToolStripDropDownCloseReason.Keyboard ? PopupCloseMode.Cancel : PopupCloseMode.Normal);
                if (Closed != null) Closed(this, c);
                Properties.RaiseClosed(this, c);
            }
            finally { closing = false; }
        }
    }
}

namespace DevExpress.XtraEditors
{
    public partial class BaseEdit
    {
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so each setting made between them takes
        /// effect at once. In DevExpress they hold back the editor's updates until EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
