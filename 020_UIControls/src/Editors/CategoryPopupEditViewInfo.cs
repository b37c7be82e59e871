/*
 * Holds view info for a popup container editor and exposes its repository item typed as
 * RepositoryItemCategoryPopupEdit.
 */
using DevExpress.XtraEditors.ViewInfo;

namespace UIControls.Editors
{
    public class CategoryPopupEditViewInfo : PopupContainerEditViewInfo
    {
        public CategoryPopupEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item)
            : base(item)
        {
        }

        RepositoryItemCategoryPopupEdit repositoryItem;
        public RepositoryItemCategoryPopupEdit RepositoryItem
        {
            get
            {
                // Casts Item on first access and caches it; any other item type throws
                // InvalidCastException.
                if (repositoryItem == null)
                    repositoryItem = (RepositoryItemCategoryPopupEdit)Item;

                return repositoryItem;
            }
        }
    }
}
