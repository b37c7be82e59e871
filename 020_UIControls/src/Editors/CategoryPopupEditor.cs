using System.ComponentModel;
using DevExpress.XtraEditors;

namespace UIControls.Editors
{
    /// <summary>
    /// The editor of RepositoryItemCategoryPopupEdit: a popup container edit whose popup holds the
    /// category tick tree.
    /// </summary>
    public class CategoryPopupEdit : PopupContainerEdit
    {
        static CategoryPopupEdit()
        {
            RepositoryItemCategoryPopupEdit.RegisterCategoryPopupEdit();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        new public RepositoryItemCategoryPopupEdit Properties { get { return base.Properties as RepositoryItemCategoryPopupEdit; } }

        public override string EditorTypeName { get { return RepositoryItemCategoryPopupEdit.CategoryPopupEditName; } }
    }
}
