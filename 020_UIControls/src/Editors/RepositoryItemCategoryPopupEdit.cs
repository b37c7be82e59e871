using System;
using DevExpress.XtraTreeList;
using BLL;

namespace UIControls.Editors
{
    public partial class RepositoryItemCategoryPopupEdit
    {
        /// <summary>
        /// Loads the categories (contact or appointment ones, after UseContactCats) into the tree,
        /// with their colour images; the session comes from Session or else from SessionRequired.
        /// </summary>
        public void LoadCategories()
        {
            if (this.DesignMode)
                return;

            if (null == this.Session)
            {
                if (null == this.SessionRequired)
                    throw new Exception("SessionRequired event not registered. Please register to provide a valid session.");

                SessionEventArgs args = new SessionEventArgs(null);
                this.SessionRequired(this, args);
                this.Session = args.Session;
                if (null == this.Session)
                    throw new Exception("Session must not be null");
            }

            allCategories = App.Instance.GetCategories(this.Session, this.UseContactCats);
            treeList.StateImageList = App.Instance.GetCategoryImages(this.Session, out categoryIndices, this.UseContactCats);
            treeList.DataSource = allCategories;
        }

        /// <summary>
        /// Shows each category's colour image in front of its name.
        /// </summary>
        void treeList_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            Category cat = treeList.GetDataRecordByNode(e.Node) as Category;
            int index;
            if (cat != null && categoryIndices != null && categoryIndices.TryGetValue(cat.OID.ToString(), out index))
                e.NodeImageIndex = index;
            else
                e.NodeImageIndex = -1;
        }
    }
}
