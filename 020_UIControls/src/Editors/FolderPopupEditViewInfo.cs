/*
 * Holds view info for a popup container editor and exposes its repository item typed as
 * RepositoryItemFolderPopupEdit.
 */
using DevExpress.XtraEditors.ViewInfo;

namespace UIControls.Editors
{
    public class FolderPopupEditViewInfo : PopupContainerEditViewInfo
    {
        public FolderPopupEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item)
            : base(item)
        {
        }

        RepositoryItemFolderPopupEdit repositoryItem;
        public RepositoryItemFolderPopupEdit RepositoryItem
        {
            get
            {
                // Casts Item once and caches it; a differently typed item throws
                // InvalidCastException.
                if (repositoryItem == null)
                    repositoryItem = (RepositoryItemFolderPopupEdit)Item;

                return repositoryItem;
            }
        }
    }
}
