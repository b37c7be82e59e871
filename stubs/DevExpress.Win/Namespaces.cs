// Stand-in for DevExpress namespaces the parts import without using a type from them
// (DevExpress.Utils.Menu, .Utils.Serializing.Helpers, XtraEditors.Popup/.Filtering/.Designer):
// each holds one small type so that the imports resolve.
namespace DevExpress.Utils.Menu
{
    /// <summary>A menu entry of an editor's context menu.</summary>
    public partial class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
    }
}

namespace DevExpress.Utils.Serializing.Helpers
{
    public enum XtraSerializationVisibility { Hidden, Visible, Content }
}

namespace DevExpress.XtraEditors.Popup
{
    public enum PopupState { Closed, Open }
}

namespace DevExpress.XtraEditors.Filtering
{
    public enum FilterControlFocusedItem { None, Group, Property, Operation, Value }
}

namespace DevExpress.XtraEditors.Filtering.Templates
{
    public enum FilterTemplateKind { Default }
}

namespace DevExpress.XtraEditors.Designer
{
    public enum DesignerKind { Default }
}
