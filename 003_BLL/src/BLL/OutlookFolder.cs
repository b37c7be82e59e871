/*
 * Holds a folder's display path together with the identifiers of the folder and its store.
 */
namespace BLL {
    public class OutlookFolder {
        public string Path;
        public string FolderId;
        public object StoreId;
        public OutlookFolder(string path, string folderId, object storeId) {
            this.Path = path;
            this.FolderId = folderId;
            this.StoreId = storeId;
        }

        /// <summary>
        /// Returning the path means anything that formats the object as text shows the folder path.
        /// </summary>
        public override string ToString() {
            return Path;
        }
    }
}
