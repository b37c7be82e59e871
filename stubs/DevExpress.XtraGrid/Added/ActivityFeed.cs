// Stand-in for DevExpress XtraGrid/XtraTreeList: column options that 001 ActivityFeed's designers
// set, added to the partial classes of this stand-in (kept; cell merging and date filter
// popups are not part of the stand-in).
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Columns
{
    public partial class OptionsColumn
    {
        public DefaultBoolean AllowMerge { get; set; }
    }

    public partial class OptionsColumnFilter
    {
        public DefaultBoolean ImmediateUpdatePopupDateFilterOnCheck { get; set; }
        public DefaultBoolean ImmediateUpdatePopupDateFilterOnDateChange { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public partial class TreeListOptionsColumn
    {
        public bool AllowMoveToCustomizationForm { get; set; } = true;
    }
}
