// Stand-in for DevExpress XtraGrid: members that 019 StandardModules and 020 UIControls call,
// added to the partial classes of this stand-in.
namespace DevExpress.XtraGrid.Views.Base
{
    public partial class ColumnView
    {
        /// <summary>
        /// GroupCount as the designer sets it: the first that many columns of the SortInfo added
        /// next are grouped.
        /// </summary>
        internal int designGroupCount;
    }
}
