/*
 * A popup container editor whose Properties are typed as RepositoryItemFolderPopupEdit; its static
 * constructor registers that item type before the editor is used.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using System.ComponentModel;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;

namespace UIControls.Editors
{
    public class FolderPopupEdit : PopupContainerEdit
    {
        /// <summary>
        /// Runs once, before the first instance or static member use, so registration precedes
        /// creating any FolderPopupEdit.
        /// </summary>
        static FolderPopupEdit()
        {
            RepositoryItemFolderPopupEdit.RegisterFolderPopupEdit();
        }

        /// <summary>
        /// Content serialization makes the designer save the item's settings; the as cast returns
        /// null when the base item has another type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        new public RepositoryItemFolderPopupEdit Properties { get { return base.Properties as RepositoryItemFolderPopupEdit; } }

        public override string EditorTypeName { get { return "FolderPopupEdit"; } }

        public FolderPopupEdit()
            : base()
        {
        }
    }
}
