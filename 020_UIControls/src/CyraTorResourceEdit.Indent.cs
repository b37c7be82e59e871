/*
 * Hands painting of the tree's node indents to FolderTreeIndent, with this control's cached owner
 * colours and indent width.
 */
using DevExpress.XtraTreeList;

namespace UIControls
{
    public partial class CyraTorResourceEdit
    {
        void tree_CustomDrawNodeIndent(object sender, CustomDrawNodeIndentEventArgs e)
        {
            FolderTreeIndent.Draw(this, e, ref ownerIdColors, ref oneIndentWidth);
        }
    }
}
