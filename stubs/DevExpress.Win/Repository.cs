// Stand-in for DevExpress.XtraEditors.Repository: the repository items, i.e. the settings and
// events of an editor ("Properties"), shared by a standalone editor and by grid/tree cells.
// An editor raises its events both on itself and on its repository item.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;

// the tree's in-place check box (DevExpress.XtraGrid's TreeList) raises its repository item's mouse events
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DevExpress.XtraGrid")]

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItem : Component, ISupportInitialize
    {
        static readonly object editValueChanged = new object(), editValueChanging = new object(), customDisplayText = new object(),
            parseEditValue = new object(), formatEditValue = new object(), click = new object(), doubleClick = new object(),
            mouseDown = new object(), mouseUp = new object(), mouseMove = new object(), keyDown = new object(), keyUp = new object(),
            keyPress = new object(), enter = new object(), leave = new object(), validating = new object(), propertiesChanged = new object(),
            mouseEnter = new object(), mouseLeave = new object();

        int updateCount;
        bool loaded;

        public RepositoryItem()
        {
            AutoHeight = true;
            Enabled = true;
            AllowFocused = true;
            NullText = "";
            Appearance = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            LookAndFeel = new UserLookAndFeel(this);
        }

        public virtual string EditorTypeName { get { return "BaseEdit"; } }
        public string Name { get; set; }
        public object Tag { get; set; }
        bool fReadOnly;
        public bool ReadOnly { get { return fReadOnly; } set { fReadOnly = value; OnPropertiesChanged(); } }
        bool fEnabled;
        public bool Enabled { get { return fEnabled; } set { fEnabled = value; OnPropertiesChanged(); } }
        /// <summary>
        /// Setting AutoHeight raises no PropertiesChanged in this stub, unlike DevExpress, where
        /// the change is passed on so the editor's height is recalculated.
        /// </summary>
        public bool AutoHeight { get; set; }
        bool fAllowFocused;
        public bool AllowFocused { get { return fAllowFocused; } set { fAllowFocused = value; OnPropertiesChanged(); } }
        public bool UseParentBackground { get; set; }
        BorderStyles fBorderStyle;
        public BorderStyles BorderStyle { get { return fBorderStyle; } set { fBorderStyle = value; OnPropertiesChanged(); } }
        string fNullText;
        public string NullText { get { return fNullText; } set { fNullText = value; OnPropertiesChanged(); } }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public AccessibleRole AccessibleRole { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public AppearanceObject AppearanceFocused { get; private set; }
        public AppearanceObject AppearanceReadOnly { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public int EditValueChangedDelay { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public DevExpress.Utils.HorzAlignment ExportMode { get; set; }
        /// <summary>The standalone editor that owns these settings (null for a repository's item).</summary>
        public BaseEdit OwnerEdit { get; internal set; }
        public bool IsLoaded { get { return loaded; } }
        public bool IsLockUpdate { get { return updateCount > 0; } }

        public event EventHandler EditValueChanged { add { Events.AddHandler(editValueChanged, value); } remove { Events.RemoveHandler(editValueChanged, value); } }
        public event ChangingEventHandler EditValueChanging { add { Events.AddHandler(editValueChanging, value); } remove { Events.RemoveHandler(editValueChanging, value); } }
        public event CustomDisplayTextEventHandler CustomDisplayText { add { Events.AddHandler(customDisplayText, value); } remove { Events.RemoveHandler(customDisplayText, value); } }
        public event ConvertEditValueEventHandler ParseEditValue { add { Events.AddHandler(parseEditValue, value); } remove { Events.RemoveHandler(parseEditValue, value); } }
        public event ConvertEditValueEventHandler FormatEditValue { add { Events.AddHandler(formatEditValue, value); } remove { Events.RemoveHandler(formatEditValue, value); } }
        public event EventHandler Click { add { Events.AddHandler(click, value); } remove { Events.RemoveHandler(click, value); } }
        public event EventHandler DoubleClick { add { Events.AddHandler(doubleClick, value); } remove { Events.RemoveHandler(doubleClick, value); } }
        public event MouseEventHandler MouseDown { add { Events.AddHandler(mouseDown, value); } remove { Events.RemoveHandler(mouseDown, value); } }
        public event MouseEventHandler MouseUp { add { Events.AddHandler(mouseUp, value); } remove { Events.RemoveHandler(mouseUp, value); } }
        public event MouseEventHandler MouseMove { add { Events.AddHandler(mouseMove, value); } remove { Events.RemoveHandler(mouseMove, value); } }
        public event EventHandler MouseEnter { add { Events.AddHandler(mouseEnter, value); } remove { Events.RemoveHandler(mouseEnter, value); } }
        public event EventHandler MouseLeave { add { Events.AddHandler(mouseLeave, value); } remove { Events.RemoveHandler(mouseLeave, value); } }
        public event KeyEventHandler KeyDown { add { Events.AddHandler(keyDown, value); } remove { Events.RemoveHandler(keyDown, value); } }
        public event KeyEventHandler KeyUp { add { Events.AddHandler(keyUp, value); } remove { Events.RemoveHandler(keyUp, value); } }
        public event KeyPressEventHandler KeyPress { add { Events.AddHandler(keyPress, value); } remove { Events.RemoveHandler(keyPress, value); } }
        public event EventHandler Enter { add { Events.AddHandler(enter, value); } remove { Events.RemoveHandler(enter, value); } }
        public event EventHandler Leave { add { Events.AddHandler(leave, value); } remove { Events.RemoveHandler(leave, value); } }
        public event CancelEventHandler Validating { add { Events.AddHandler(validating, value); } remove { Events.RemoveHandler(validating, value); } }
        public event EventHandler PropertiesChanged { add { Events.AddHandler(propertiesChanged, value); } remove { Events.RemoveHandler(propertiesChanged, value); } }

        /// <summary>Raises one of this item's events (by its handler type) with the editor as sender.</summary>
        protected internal void RaiseEvent(object key, object sender, EventArgs e)
        {
            Delegate d = Events[key];
            // DynamicInvoke wraps an exception thrown by a handler in a TargetInvocationException,
            // whereas DevExpress calls its handlers directly, so their exceptions come out
            // unchanged.
            if (d != null) d.DynamicInvoke(sender, e);
        }
        protected internal void RaiseEditValueChanged(object sender, EventArgs e) { RaiseEvent(editValueChanged, sender, e); }
        protected internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) { RaiseEvent(editValueChanging, sender, e); }
        protected internal void RaiseClick(object sender, EventArgs e) { RaiseEvent(click, sender, e); }
        protected internal void RaiseDoubleClick(object sender, EventArgs e) { RaiseEvent(doubleClick, sender, e); }
        protected internal void RaiseMouseDown(object sender, MouseEventArgs e) { RaiseEvent(mouseDown, sender, e); }
        protected internal void RaiseMouseUp(object sender, MouseEventArgs e) { RaiseEvent(mouseUp, sender, e); }
        protected internal void RaiseMouseMove(object sender, MouseEventArgs e) { RaiseEvent(mouseMove, sender, e); }
        protected internal void RaiseMouseEnter(object sender, EventArgs e) { RaiseEvent(mouseEnter, sender, e); }
        protected internal void RaiseMouseLeave(object sender, EventArgs e) { RaiseEvent(mouseLeave, sender, e); }
        protected internal void RaiseKeyDown(object sender, KeyEventArgs e) { RaiseEvent(keyDown, sender, e); }
        protected internal void RaiseKeyUp(object sender, KeyEventArgs e) { RaiseEvent(keyUp, sender, e); }
        protected internal void RaiseKeyPress(object sender, KeyPressEventArgs e) { RaiseEvent(keyPress, sender, e); }
        protected internal void RaiseEnter(object sender, EventArgs e) { RaiseEvent(enter, sender, e); }
        protected internal void RaiseLeave(object sender, EventArgs e) { RaiseEvent(leave, sender, e); }
        protected internal void RaiseValidating(object sender, CancelEventArgs e) { RaiseEvent(validating, sender, e); }
        protected internal void RaiseParseEditValue(object sender, ConvertEditValueEventArgs e) { RaiseEvent(parseEditValue, sender, e); }
        protected internal void RaiseFormatEditValue(object sender, ConvertEditValueEventArgs e) { RaiseEvent(formatEditValue, sender, e); }
        protected internal void RaiseCustomDisplayText(object sender, CustomDisplayTextEventArgs e) { RaiseEvent(customDisplayText, sender, e); }

        public virtual void BeginUpdate() { updateCount++; }
        public virtual void EndUpdate() { if (updateCount > 0 && --updateCount == 0) OnPropertiesChanged(); }
        public virtual void CancelUpdate() { if (updateCount > 0) updateCount--; }
        public virtual void BeginInit() { BeginUpdate(); }
        public virtual void EndInit() { EndUpdate(); }

        /// <summary>Tells the owning editor (and listeners) that a setting changed.</summary>
        protected internal virtual void OnPropertiesChanged()
        {
            if (updateCount > 0) return;
            RaiseEvent(propertiesChanged, this, EventArgs.Empty);
            if (OwnerEdit != null) OwnerEdit.OnPropertiesChangedCore();
        }

        /// <summary>Runs once, when the first editor or cell uses these settings.</summary>
        protected virtual void OnLoaded() { }
        public void EnsureLoaded()
        {
            if (loaded) return;
            loaded = true;
            OnLoaded();
        }

        /// <summary>Copies settings and event handlers from another item.</summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null) return;
            BeginUpdate();
            try
            {
                Name = item.Name; Tag = item.Tag; ReadOnly = item.ReadOnly; Enabled = item.Enabled; AutoHeight = item.AutoHeight;
                AllowFocused = item.AllowFocused; BorderStyle = item.BorderStyle; NullText = item.NullText; UseParentBackground = item.UseParentBackground;
                AccessibleName = item.AccessibleName; AccessibleDescription = item.AccessibleDescription;
                Appearance.Assign(item.Appearance); AppearanceDisabled.Assign(item.AppearanceDisabled);
                AppearanceFocused.Assign(item.AppearanceFocused); AppearanceReadOnly.Assign(item.AppearanceReadOnly);
                DisplayFormat.Assign(item.DisplayFormat); EditFormat.Assign(item.EditFormat);
                // LookAndFeel and AccessibleRole are not copied in this stub, while a DevExpress
                // Assign copies all of an item's settings.
                EditValueChangedFiringMode = item.EditValueChangedFiringMode;
                Events.AddHandlers(item.Events);
            }
            finally { EndUpdate(); }
        }

        /// <summary>The text shown for a value: the format, then the CustomDisplayText handlers.</summary>
        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            string text = editValue == null || editValue is DBNull ? NullText : (format ?? DisplayFormat).GetDisplayText(editValue);
            CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(editValue, text);
            RaiseCustomDisplayText(OwnerEdit ?? (object)this, e);
            return e.DisplayText;
        }
        public string GetDisplayText(object editValue) { return GetDisplayText(DisplayFormat, editValue); }

        /// <summary>An editor of this item's kind that works on these very settings (used for cells).</summary>
        public virtual BaseEdit CreateEditor()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            BaseEdit edit = info != null && info.EditorType != null ? (BaseEdit)Activator.CreateInstance(info.EditorType) : new TextEdit();
            edit.SetRepositoryItem(this);
            return edit;
        }

        public virtual RepositoryItem CreateCopy()
        {
            RepositoryItem copy = (RepositoryItem)Activator.CreateInstance(GetType());
            copy.Assign(this);
            return copy;
        }

        /// <summary>Turns text typed into the editor into its value; plain text by default.</summary>
        protected internal virtual object ParseText(string text) { return text; }
        /// <summary>The text an editor shows for a value while it edits.</summary>
        protected internal virtual string GetEditText(object value) { return GetDisplayText(EditFormat.IsEmpty ? DisplayFormat : EditFormat, value); }
        public override string ToString() { return Name ?? GetType().Name; }
    }

    public partial class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItemCollection() { }
        public RepositoryItemCollection(object owner) { Owner = owner; }
        public object Owner { get; private set; }
        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }
        public RepositoryItem this[string name] { get { foreach (RepositoryItem i in List) if (i.Name == name) return i; return null; } }
        public int Add(RepositoryItem item) { return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }
        public RepositoryItem Add(string editorTypeName)
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[editorTypeName];
            RepositoryItem item = info != null ? info.CreateRepositoryItem() : new RepositoryItemTextEdit();
            Add(item);
            return item;
        }
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem i in items) Add(i); }
        public bool Contains(RepositoryItem item) { return List.Contains(item); }
        public int IndexOf(RepositoryItem item) { return List.IndexOf(item); }
        public void Remove(RepositoryItem item) { List.Remove(item); }
    }

    /// <summary>A component that keeps repository items for several grids/editors.</summary>
    public partial class PersistentRepository : Component
    {
        public PersistentRepository() { Items = new RepositoryItemCollection(this); }
        public PersistentRepository(IContainer container) : this() { if (container != null) container.Add(this); }
        public RepositoryItemCollection Items { get; private set; }
    }

    // ---- the items ----

    public partial class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit() { Mask = new MaskProperties(); NullValuePrompt = ""; }
        public override string EditorTypeName { get { return "TextEdit"; } }
        public MaskProperties Mask { get; private set; }
        int fMaxLength;
        public int MaxLength { get { return fMaxLength; } set { fMaxLength = value; OnPropertiesChanged(); } }
        char fPasswordChar;
        public char PasswordChar { get { return fPasswordChar; } set { fPasswordChar = value; OnPropertiesChanged(); } }
        bool fUseSystemPasswordChar;
        public bool UseSystemPasswordChar { get { return fUseSystemPasswordChar; } set { fUseSystemPasswordChar = value; OnPropertiesChanged(); } }
        CharacterCasing fCharacterCasing;
        public CharacterCasing CharacterCasing { get { return fCharacterCasing; } set { fCharacterCasing = value; OnPropertiesChanged(); } }
        string fNullValuePrompt;
        public string NullValuePrompt { get { return fNullValuePrompt; } set { fNullValuePrompt = value; OnPropertiesChanged(); } }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool HideSelection { get; set; } = true;
        public bool ValidateOnEnterKey { get; set; }
        public bool AllowNullInput { get; set; } = true;
        public DefaultBoolean AllowNullInputDefault { get; set; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemTextEdit s = item as RepositoryItemTextEdit;
            if (s == null) return;
            Mask.Assign(s.Mask); MaxLength = s.MaxLength; PasswordChar = s.PasswordChar; UseSystemPasswordChar = s.UseSystemPasswordChar;
            CharacterCasing = s.CharacterCasing; NullValuePrompt = s.NullValuePrompt; NullValuePromptShowForEmptyValue = s.NullValuePromptShowForEmptyValue;
        }
        /// <summary>With a mask used as display format, values are shown in the mask's pattern.</summary>
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            if (Mask.UseMaskAsDisplayFormat && !string.IsNullOrEmpty(Mask.EditMask) && (Mask.MaskType == MaskType.Numeric || Mask.MaskType == MaskType.DateTime || Mask.MaskType == MaskType.DateTimeAdvancingCaret) && editValue is IFormattable && (format == null || format.IsEmpty))
            {
                FormatInfo f = new FormatInfo();
                f.FormatType = FormatType.Custom; f.FormatString = Mask.EditMask;
                return base.GetDisplayText(f, editValue);
            }
            return base.GetDisplayText(format, editValue);
        }
    }

    public partial class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public RepositoryItemMemoEdit() { WordWrap = true; ScrollBars = ScrollBars.Vertical; AcceptsReturn = true; AutoHeight = false; }
        public override string EditorTypeName { get { return "MemoEdit"; } }
        bool fWordWrap;
        public bool WordWrap { get { return fWordWrap; } set { fWordWrap = value; OnPropertiesChanged(); } }
        ScrollBars fScrollBars;
        public ScrollBars ScrollBars { get { return fScrollBars; } set { fScrollBars = value; OnPropertiesChanged(); } }
        public bool AcceptsReturn { get; set; }
        public bool AcceptsTab { get; set; }
        public int LinesCount { get; set; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemMemoEdit s = item as RepositoryItemMemoEdit;
            if (s == null) return;
            WordWrap = s.WordWrap; ScrollBars = s.ScrollBars; AcceptsReturn = s.AcceptsReturn; AcceptsTab = s.AcceptsTab;
        }
    }

    public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        static readonly object buttonClick = new object(), buttonPressed = new object();
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.CollectionChanged += delegate { OnPropertiesChanged(); };
            if (CreatesDefaultButton) Buttons.AddDefault(new EditorButton(DefaultButtonKind));
        }
        protected virtual bool CreatesDefaultButton { get { return true; } }
        protected virtual ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Ellipsis; } }
        public override string EditorTypeName { get { return "ButtonEdit"; } }
        public EditorButtonCollection Buttons { get; private set; }
        TextEditStyles fTextEditStyle;
        public TextEditStyles TextEditStyle { get { return fTextEditStyle; } set { fTextEditStyle = value; OnPropertiesChanged(); } }
        public BorderStyles ButtonsStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick { add { Events.AddHandler(buttonClick, value); } remove { Events.RemoveHandler(buttonClick, value); } }
        public event ButtonPressedEventHandler ButtonPressed { add { Events.AddHandler(buttonPressed, value); } remove { Events.RemoveHandler(buttonPressed, value); } }
        protected internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { RaiseEvent(buttonClick, sender, e); }
        protected internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) { RaiseEvent(buttonPressed, sender, e); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemButtonEdit s = item as RepositoryItemButtonEdit;
            if (s == null) return;
            Buttons.Assign(s.Buttons); TextEditStyle = s.TextEditStyle;
        }
    }

    public partial class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        static readonly object queryPopUp = new object(), queryCloseUp = new object(), popup = new object(), closeUp = new object(), closed = new object();
        protected override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Combo; } }
        public override string EditorTypeName { get { return "PopupBaseEdit"; } }
        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;
        public Size PopupFormSize { get; set; }
        public Size PopupFormMinSize { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public bool ShowPopupShadow { get; set; }
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public event CancelEventHandler QueryPopUp { add { Events.AddHandler(queryPopUp, value); } remove { Events.RemoveHandler(queryPopUp, value); } }
        public event CancelEventHandler QueryCloseUp { add { Events.AddHandler(queryCloseUp, value); } remove { Events.RemoveHandler(queryCloseUp, value); } }
        public event EventHandler Popup { add { Events.AddHandler(popup, value); } remove { Events.RemoveHandler(popup, value); } }
        public event CloseUpEventHandler CloseUp { add { Events.AddHandler(closeUp, value); } remove { Events.RemoveHandler(closeUp, value); } }
        public event ClosedEventHandler Closed { add { Events.AddHandler(closed, value); } remove { Events.RemoveHandler(closed, value); } }
        protected internal void RaiseQueryPopUp(object sender, CancelEventArgs e) { RaiseEvent(queryPopUp, sender, e); }
        protected internal void RaiseQueryCloseUp(object sender, CancelEventArgs e) { RaiseEvent(queryCloseUp, sender, e); }
        protected internal void RaisePopup(object sender, EventArgs e) { RaiseEvent(popup, sender, e); }
        protected internal void RaiseCloseUp(object sender, CloseUpEventArgs e) { RaiseEvent(closeUp, sender, e); }
        protected internal void RaiseClosed(object sender, ClosedEventArgs e) { RaiseEvent(closed, sender, e); }
    }

    public partial class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        static readonly object selectedIndexChanged = new object(), selectedValueChanged = new object();
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
            Items.CollectionChanged += delegate { OnPropertiesChanged(); };
            DropDownRows = 7;
        }
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        public ComboBoxItemCollection Items { get; private set; }
        public int DropDownRows { get; set; }
        public bool Sorted { get; set; }
        public bool CycleOnDblClick { get; set; }
        public bool UseCtrlScroll { get; set; }
        public bool ImmediatePopup { get; set; }
        public HighlightStyle HighlightedItemStyle { get; set; }
        public event EventHandler SelectedIndexChanged { add { Events.AddHandler(selectedIndexChanged, value); } remove { Events.RemoveHandler(selectedIndexChanged, value); } }
        public event EventHandler SelectedValueChanged { add { Events.AddHandler(selectedValueChanged, value); } remove { Events.RemoveHandler(selectedValueChanged, value); } }
        protected internal void RaiseSelectedIndexChanged(object sender, EventArgs e) { RaiseEvent(selectedIndexChanged, sender, e); RaiseEvent(selectedValueChanged, sender, e); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemComboBox s = item as RepositoryItemComboBox;
            if (s == null) return;
            Items.Assign(s.Items); DropDownRows = s.DropDownRows; Sorted = s.Sorted;
        }
    }

    public partial class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
        static readonly object addingMRUItem = new object(), removingMRUItem = new object();
        public RepositoryItemMRUEdit() { MaxItemCount = 10; AllowRemoveMRUItems = true; }
        public override string EditorTypeName { get { return "MRUEdit"; } }
        public int MaxItemCount { get; set; }
        public bool AllowRemoveMRUItems { get; set; }
        public event EventHandler AddingMRUItem { add { Events.AddHandler(addingMRUItem, value); } remove { Events.RemoveHandler(addingMRUItem, value); } }
        /// <summary>Puts a value at the top of the list, keeping at most MaxItemCount entries.</summary>
        public void AddMRUItem(object value)
        {
            if (value == null || value is DBNull || string.IsNullOrEmpty(value.ToString())) return;
            Items.BeginUpdate();
            Items.Remove(value);
            Items.Insert(0, value);
            while (MaxItemCount > 0 && Items.Count > MaxItemCount) Items.RemoveAt(Items.Count - 1);
            Items.EndUpdate();
        }
    }

    public partial class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        /// <summary>
        /// Items here are the plain combo box list and the display text is just the formatted
        /// value, while DevExpress's image combo box shows the description of the item whose value
        /// matches.
        /// </summary>
        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
    }

    public partial class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit()
        {
            DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "d";
            EditFormat.FormatType = FormatType.DateTime; EditFormat.FormatString = "d";
            MinValue = DateTime.MinValue; MaxValue = DateTime.MinValue;
            VistaTimeProperties = new RepositoryItemTimeEdit();
            NullDate = null;
        }
        public override string EditorTypeName { get { return "DateEdit"; } }
        /// <summary>The mask doubles as display and edit format, as the callers set it.</summary>
        public string EditMask
        {
            get { return Mask.EditMask; }
            set { Mask.EditMask = value; Mask.MaskType = MaskType.DateTime; if (!string.IsNullOrEmpty(value)) { DisplayFormat.FormatString = value; EditFormat.FormatString = value; } }
        }
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public object NullDate { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }
        public RepositoryItemTimeEdit VistaTimeProperties { get; private set; }
        public bool ShowClear { get; set; } = true;
        public bool ShowToday { get; set; } = true;
        public DayOfWeek FirstDayOfWeek { get; set; }
        protected internal override object ParseText(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            DateTime d;
            string fmt = EditFormat.FormatString;
            if (!string.IsNullOrEmpty(fmt) && fmt.Length > 1 && DateTime.TryParseExact(text, fmt, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            throw new FormatException(text);
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemDateEdit s = item as RepositoryItemDateEdit;
            if (s == null) return;
            MinValue = s.MinValue; MaxValue = s.MaxValue; NullDate = s.NullDate;
        }
    }

    public partial class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit()
        {
            DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "t";
            EditFormat.FormatType = FormatType.DateTime; EditFormat.FormatString = "t";
        }
        protected override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.SpinUp; } }
        public override string EditorTypeName { get { return "TimeEdit"; } }
        public string EditMask
        {
            get { return Mask.EditMask; }
            set { Mask.EditMask = value; Mask.MaskType = MaskType.DateTime; if (!string.IsNullOrEmpty(value)) { DisplayFormat.FormatString = value; EditFormat.FormatString = value; } }
        }
        public TimeEditStyle TimeEditStyle { get; set; }
        protected internal override object ParseText(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            DateTime d;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault | DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            throw new FormatException(text);
        }
    }

    public partial class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSpinEdit() { Increment = 1; }
        protected override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.SpinUp; } }
        public override string EditorTypeName { get { return "SpinEdit"; } }
        decimal fMinValue;
        public decimal MinValue { get { return fMinValue; } set { fMinValue = value; OnPropertiesChanged(); } }
        decimal fMaxValue;
        public decimal MaxValue { get { return fMaxValue; } set { fMaxValue = value; OnPropertiesChanged(); } }
        public decimal Increment { get; set; }
        public bool IsFloatValue { get; set; } = true;
        public SpinStyles SpinStyle { get; set; }
        public bool AllowMouseWheel { get; set; } = true;
        /// <summary>Keeps a value inside MinValue..MaxValue (no limits while both are 0).</summary>
        public decimal CheckValue(decimal v)
        {
            if (MinValue == 0 && MaxValue == 0) return v;
            return Math.Max(MinValue, Math.Min(MaxValue, v));
        }
        protected internal override object ParseText(string text)
        {
            if (string.IsNullOrEmpty(text)) return 0m;
            decimal d;
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) return d;
            throw new FormatException(text);
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemSpinEdit s = item as RepositoryItemSpinEdit;
            if (s == null) return;
            MinValue = s.MinValue; MaxValue = s.MaxValue; Increment = s.Increment; IsFloatValue = s.IsFloatValue;
        }
    }

    public partial class RepositoryItemCheckEdit : RepositoryItem
    {
        static readonly object checkedChanged = new object(), checkStateChanged = new object(), queryCheckStateByValue = new object();
        public RepositoryItemCheckEdit() { ValueChecked = true; ValueUnchecked = false; Caption = "Check"; DisplayValueChecked = ""; DisplayValueUnchecked = ""; DisplayValueGrayed = ""; RadioGroupIndex = -1; }
        public override string EditorTypeName { get { return "CheckEdit"; } }
        string fCaption;
        public string Caption { get { return fCaption; } set { fCaption = value; OnPropertiesChanged(); } }
        CheckStyles fCheckStyle;
        public CheckStyles CheckStyle { get { return fCheckStyle; } set { fCheckStyle = value; OnPropertiesChanged(); } }
        public StyleIndeterminate NullStyle { get; set; }
        public object ValueChecked { get; set; }
        public object ValueUnchecked { get; set; }
        public object ValueGrayed { get; set; }
        public string DisplayValueChecked { get; set; }
        public string DisplayValueUnchecked { get; set; }
        public string DisplayValueGrayed { get; set; }
        int fRadioGroupIndex;
        public int RadioGroupIndex { get { return fRadioGroupIndex; } set { fRadioGroupIndex = value; OnPropertiesChanged(); } }
        bool fAllowGrayed;
        public bool AllowGrayed { get { return fAllowGrayed; } set { fAllowGrayed = value; OnPropertiesChanged(); } }
        Image fPictureChecked;
        public Image PictureChecked { get { return fPictureChecked; } set { fPictureChecked = value; OnPropertiesChanged(); } }
        Image fPictureUnchecked;
        public Image PictureUnchecked { get { return fPictureUnchecked; } set { fPictureUnchecked = value; OnPropertiesChanged(); } }
        public Image PictureGrayed { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public event EventHandler CheckedChanged { add { Events.AddHandler(checkedChanged, value); } remove { Events.RemoveHandler(checkedChanged, value); } }
        public event EventHandler CheckStateChanged { add { Events.AddHandler(checkStateChanged, value); } remove { Events.RemoveHandler(checkStateChanged, value); } }
        protected internal void RaiseCheckedChanged(object sender, EventArgs e) { RaiseEvent(checkedChanged, sender, e); RaiseEvent(checkStateChanged, sender, e); }
        /// <summary>The check state a value stands for.</summary>
        public CheckState GetCheckState(object value)
        {
            if (Equals(value, ValueChecked) || (value is bool && (bool)value && ValueChecked is bool)) return CheckState.Checked;
            if (Equals(value, ValueUnchecked) || (value is bool && ValueUnchecked is bool)) return CheckState.Unchecked;
            if (value is CheckState) return (CheckState)value;
            return NullStyle == StyleIndeterminate.Unchecked ? CheckState.Unchecked : CheckState.Indeterminate;
        }
        public object GetValueByState(CheckState state)
        {
            return state == CheckState.Checked ? ValueChecked : state == CheckState.Unchecked ? ValueUnchecked : ValueGrayed;
        }
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            CheckState s = GetCheckState(editValue);
            string text = s == CheckState.Checked ? DisplayValueChecked : s == CheckState.Unchecked ? DisplayValueUnchecked : DisplayValueGrayed;
            CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(editValue, text ?? "");
            RaiseCustomDisplayText(OwnerEdit ?? (object)this, e);
            return e.DisplayText;
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemCheckEdit s = item as RepositoryItemCheckEdit;
            if (s == null) return;
            // The DisplayValue texts, PictureGrayed and GlyphAlignment are not copied in this
            // stub, while a DevExpress Assign carries them over too.
            Caption = s.Caption; CheckStyle = s.CheckStyle; NullStyle = s.NullStyle; ValueChecked = s.ValueChecked; ValueUnchecked = s.ValueUnchecked;
            ValueGrayed = s.ValueGrayed; RadioGroupIndex = s.RadioGroupIndex; AllowGrayed = s.AllowGrayed; PictureChecked = s.PictureChecked; PictureUnchecked = s.PictureUnchecked;
        }
    }

    public partial class RepositoryItemRadioGroup : RepositoryItem
    {
        static readonly object selectedIndexChanged = new object();
        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.CollectionChanged += delegate { OnPropertiesChanged(); };
        }
        public override string EditorTypeName { get { return "RadioGroup"; } }
        public RadioGroupItemCollection Items { get; private set; }
        int fColumns;
        public int Columns { get { return fColumns; } set { fColumns = value; OnPropertiesChanged(); } }
        public HorzAlignment GlyphAlignment { get; set; }
        public event EventHandler SelectedIndexChanged { add { Events.AddHandler(selectedIndexChanged, value); } remove { Events.RemoveHandler(selectedIndexChanged, value); } }
        protected internal void RaiseSelectedIndexChanged(object sender, EventArgs e) { RaiseEvent(selectedIndexChanged, sender, e); }
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            int i = Items.GetItemIndexByValue(editValue);
            return i < 0 ? base.GetDisplayText(format, editValue) : Items[i].Description;
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemRadioGroup s = item as RepositoryItemRadioGroup;
            if (s != null) { Items.Assign(s.Items); Columns = s.Columns; }
        }
    }

    public partial class RepositoryItemPictureEdit : RepositoryItem
    {
        static readonly object imageChanged = new object();
        public RepositoryItemPictureEdit() { ShowMenu = true; PictureAlignment = ContentAlignment.MiddleCenter; }
        public override string EditorTypeName { get { return "PictureEdit"; } }
        PictureSizeMode fSizeMode;
        public PictureSizeMode SizeMode { get { return fSizeMode; } set { fSizeMode = value; OnPropertiesChanged(); } }
        public ContentAlignment PictureAlignment { get; set; }
        bool fShowMenu;
        public bool ShowMenu { get { return fShowMenu; } set { fShowMenu = value; OnPropertiesChanged(); } }
        public int CustomHeight { get; set; }
        public PictureStoreMode PictureStoreMode { get; set; }
        public Image ErrorImage { get; set; }
        public Image InitialImage { get; set; }
        public event EventHandler ImageChanged { add { Events.AddHandler(imageChanged, value); } remove { Events.RemoveHandler(imageChanged, value); } }
        protected internal void RaiseImageChanged(object sender, EventArgs e) { RaiseEvent(imageChanged, sender, e); }
        public override string GetDisplayText(FormatInfo format, object editValue) { return ""; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemPictureEdit s = item as RepositoryItemPictureEdit;
            if (s != null) { SizeMode = s.SizeMode; PictureAlignment = s.PictureAlignment; ShowMenu = s.ShowMenu; CustomHeight = s.CustomHeight; }
        }
        /// <summary>An image from an edit value that is an Image or image bytes.</summary>
        public static Image ToImage(object value)
        {
            if (value is Image) return (Image)value;
            byte[] bytes = value as byte[];
            if (bytes != null && bytes.Length > 0)
                try { return Image.FromStream(new System.IO.MemoryStream(bytes)); } catch (ArgumentException) { }
            return null;
        }
    }
    public enum PictureStoreMode { Default, Image, ByteArray }

    public partial class RepositoryItemImageEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "ImageEdit"; } }
        public PictureSizeMode SizeMode { get; set; }
    }

    public partial class RepositoryItemBaseProgressBar : RepositoryItem
    {
        bool fShowTitle;
        public bool ShowTitle { get { return fShowTitle; } set { fShowTitle = value; OnPropertiesChanged(); } }
        bool fPercentView = true;
        public bool PercentView { get { return fPercentView; } set { fPercentView = value; OnPropertiesChanged(); } }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public ProgressKind ProgressKind { get; set; }
    }
    public enum ProgressKind { Horizontal, Vertical }

    public partial class RepositoryItemProgressBar : RepositoryItemBaseProgressBar
    {
        public RepositoryItemProgressBar() { Maximum = 100; Step = 10; }
        public override string EditorTypeName { get { return "ProgressBarControl"; } }
        int fMinimum;
        public int Minimum { get { return fMinimum; } set { fMinimum = value; OnPropertiesChanged(); } }
        int fMaximum;
        public int Maximum { get { return fMaximum; } set { fMaximum = value; OnPropertiesChanged(); } }
        public int Step { get; set; }
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            if (!ShowTitle) return base.GetDisplayText(format, editValue);
            double v = editValue == null || editValue is DBNull ? 0 : Convert.ToDouble(editValue);
            return PercentView && Maximum > Minimum ? ((int)Math.Round(100.0 * (v - Minimum) / (Maximum - Minimum))) + "%" : v.ToString();
        }
    }

    public partial class RepositoryItemTrackBar : RepositoryItem
    {
        static readonly object valueChanged = new object();
        public RepositoryItemTrackBar() { Maximum = 10; SmallChange = 1; LargeChange = 5; TickFrequency = 1; }
        public override string EditorTypeName { get { return "TrackBarControl"; } }
        int fMinimum;
        public int Minimum { get { return fMinimum; } set { fMinimum = value; OnPropertiesChanged(); } }
        int fMaximum;
        public int Maximum { get { return fMaximum; } set { fMaximum = value; OnPropertiesChanged(); } }
        public int SmallChange { get; set; }
        public int LargeChange { get; set; }
        int fTickFrequency;
        public int TickFrequency { get { return fTickFrequency; } set { fTickFrequency = value; OnPropertiesChanged(); } }
        public TickStyle TickStyle { get; set; }
        public Orientation Orientation { get; set; }
        public bool ShowValueToolTip { get; set; }
        public event EventHandler ValueChanged { add { Events.AddHandler(valueChanged, value); } remove { Events.RemoveHandler(valueChanged, value); } }
        protected internal void RaiseValueChanged(object sender, EventArgs e) { RaiseEvent(valueChanged, sender, e); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemTrackBar s = item as RepositoryItemTrackBar;
            if (s != null) { Minimum = s.Minimum; Maximum = s.Maximum; SmallChange = s.SmallChange; LargeChange = s.LargeChange; TickFrequency = s.TickFrequency; }
        }
    }

    public partial class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        static readonly object openLink = new object();
        public RepositoryItemHyperLinkEdit() { LinkColor = Color.Blue; SingleClick = true; StartKey = new KeyShortcut(Keys.None); }
        protected override bool CreatesDefaultButton { get { return false; } }
        public override string EditorTypeName { get { return "HyperLinkEdit"; } }
        public Color LinkColor { get; set; }
        public bool SingleClick { get; set; }
        public KeyShortcut StartKey { get; set; }
        /// <summary>
        /// Caption is only stored here and never becomes the display text, whereas DevExpress shows
        /// a set Caption in place of the link value.
        /// </summary>
        public string Caption { get; set; }
        public bool BrowserWindowStyle { get; set; }
        public event OpenLinkEventHandler OpenLink { add { Events.AddHandler(openLink, value); } remove { Events.RemoveHandler(openLink, value); } }
        /// <summary>Raises OpenLink; unhandled links go to the desktop's browser/mailer.</summary>
        public void RaiseOpenLink(object sender, OpenLinkEventArgs e)
        {
            RaiseEvent(openLink, sender, e);
            if (e.Handled || e.EditValue == null) return;
            try { System.Diagnostics.Process.Start(e.EditValue.ToString()); } catch (Exception) { }
        }
    }

    public partial class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        static readonly object queryDisplayText = new object(), queryResultValue = new object(), queryPopupValue = new object();
        PopupContainerControl popupControl;
        public override string EditorTypeName { get { return "PopupContainerEdit"; } }
        /// <summary>The item itself, for code that reaches its settings as an editor's would.</summary>
        public RepositoryItemPopupContainerEdit Properties { get { return this; } }
        public PopupContainerControl PopupControl { get { return popupControl; } set { popupControl = value; OnPropertiesChanged(); } }
        public bool PopupSizeable { get; set; } = true;
        public bool CloseOnLostFocus { get; set; } = true;
        public bool ShowPopupCloseButton { get; set; } = true;
        public event QueryDisplayTextEventHandler QueryDisplayText { add { Events.AddHandler(queryDisplayText, value); } remove { Events.RemoveHandler(queryDisplayText, value); } }
        public event QueryResultValueEventHandler QueryResultValue { add { Events.AddHandler(queryResultValue, value); } remove { Events.RemoveHandler(queryResultValue, value); } }
        public event QueryValueEventHandler QueryPopupValue { add { Events.AddHandler(queryPopupValue, value); } remove { Events.RemoveHandler(queryPopupValue, value); } }
        protected internal void RaiseQueryResultValue(object sender, QueryResultValueEventArgs e) { RaiseEvent(queryResultValue, sender, e); }
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            string text = base.GetDisplayText(format, editValue);
            QueryDisplayTextEventArgs e = new QueryDisplayTextEventArgs(editValue, text);
            RaiseEvent(queryDisplayText, OwnerEdit ?? (object)this, e);
            return e.DisplayText;
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemPopupContainerEdit s = item as RepositoryItemPopupContainerEdit;
            if (s != null) popupControl = s.popupControl;
        }
    }

    public partial class QueryResultValueEventArgs : EventArgs
    {
        public object Value { get; set; }
    }
    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);
    public partial class QueryValueEventArgs : EventArgs
    {
        public object Value { get; set; }
    }
    public delegate void QueryValueEventHandler(object sender, QueryValueEventArgs e);

    public partial class RepositoryItemFontEdit : RepositoryItemComboBox
    {
        public RepositoryItemFontEdit()
        {
            foreach (FontFamily f in FontFamily.Families) Items.Add(f.Name);
        }
        public override string EditorTypeName { get { return "FontEdit"; } }
        public bool ShowOnlyRegularStyles { get; set; }
    }

    public partial class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "ColorEdit"; } }
        public bool StoreColorAsInteger { get; set; }
    }

    public partial class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        /// <summary>
        /// No lookup is done in this stub: the display text stays the formatted key, whereas
        /// DevExpress shows the DisplayMember of the DataSource row whose ValueMember matches.
        /// </summary>
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
    }
}
