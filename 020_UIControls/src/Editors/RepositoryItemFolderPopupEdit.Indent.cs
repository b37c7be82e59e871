/*
 * Hands painting of the popup tree list's node indents to FolderTreeIndent, with this editor's
 * cached owner colours and indent width.
 */
using DevExpress.XtraTreeList;

namespace UIControls.Editors
{
    public partial class RepositoryItemFolderPopupEdit
    {
        void tree_CustomDrawNodeIndent(object sender, CustomDrawNodeIndentEventArgs e)
        {
            FolderTreeIndent.Draw(treeList, e, ref ownerIdColors, ref oneIndentWidth);
        }
    }
}
