// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit (added for 005's
// account list): a lookup editor whose drop-down is a grid view.
namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public partial class GridColumn
    {
        /// <summary>Groups the view by this column (added for 005's date groups).</summary>
        public void Group() { if (GroupIndex < 0) GroupIndex = 0; }
        public void UnGroup() { GroupIndex = -1; }
    }
}
