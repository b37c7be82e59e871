// Stand-in for DevExpress.XtraEditors.Mask: the mask settings an editor carries. The edit mask is
// kept as the editor's edit/display format; typed text is parsed by the editor.
using System;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// Mask settings that only store values and raise AfterChange when EditMask, MaskType or Assign
    /// changes them; unlike DevExpress editors, nothing here checks typed text against the mask.
    /// </summary>
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class MaskProperties
    {
        public MaskProperties() { EditMask = ""; PlaceHolder = '_'; SaveLiteral = true; IgnoreMaskBlank = true; ShowPlaceHolders = true; }
        public event EventHandler AfterChange;
        string editMask;
        MaskType maskType;
        public string EditMask { get { return editMask; } set { editMask = value; Changed(); } }
        public MaskType MaskType { get { return maskType; } set { maskType = value; Changed(); } }
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool ShowPlaceHolders { get; set; }
        public bool SaveLiteral { get; set; }
        public char PlaceHolder { get; set; }
        public bool IgnoreMaskBlank { get; set; }
        public bool BeepOnError { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }
        public void Assign(MaskProperties m)
        {
            editMask = m.editMask; maskType = m.maskType; UseMaskAsDisplayFormat = m.UseMaskAsDisplayFormat; ShowPlaceHolders = m.ShowPlaceHolders;
            SaveLiteral = m.SaveLiteral; PlaceHolder = m.PlaceHolder; IgnoreMaskBlank = m.IgnoreMaskBlank; BeepOnError = m.BeepOnError; AutoComplete = m.AutoComplete;
            Changed();
        }
        void Changed() { if (AfterChange != null) AfterChange(this, EventArgs.Empty); }
    }
}
