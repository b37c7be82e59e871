// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit (005's account list):
// a lookup editor whose drop-down is a grid view.
namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; }
    }
}
