using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using System.ComponentModel;
using BLL;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Xpo;

namespace UIControls
{
    public class CyraTorPopupResourceEdit : PopupContainerEdit
    {
        /// <summary>
        /// The tree shown in the drop-down; this control forwards Folders, CheckedFolders and
        /// FolderChecked to it.
        /// </summary>
        CyraTorResourceEdit resourceEdit = new CyraTorResourceEdit();

        PopupContainerControl popupContainer = new PopupContainerControl();

        /// <summary>
        /// Occurs when a folder is checked (or unchecked).
        /// </summary>
        public event EventHandler<FolderCheckEventArgs> FolderChecked;

        /// <summary>
        /// Initializes a new instance of the <see cref="CyraTorPopupResourceEdit"/> class.
        /// </summary>
        public CyraTorPopupResourceEdit()
        {
            resourceEdit.FolderChecked += new EventHandler<FolderCheckEventArgs>(resourceEdit_FolderChecked);
            resourceEdit.Dock = System.Windows.Forms.DockStyle.Fill;

            // Before each drop-down opens, every node is expanded; the shown text is rebuilt from
            // the ticked folders.
            this.QueryPopUp += new CancelEventHandler(CyraTorPopupResourceEdit_QueryPopUp);
            this.QueryDisplayText += new QueryDisplayTextEventHandler(CyraTorPopupResourceEdit_QueryDisplayText);

            popupContainer.Controls.Add(resourceEdit);
            // Fixed 300 by 300 pop-up; the tree fills it.
            popupContainer.Width = 300;
            popupContainer.Height = 300;
            // The container holding the tree becomes this editor's drop-down.
            this.Properties.PopupControl = popupContainer;
        }

        /// <summary>
        /// Handles the FolderChecked event of the resourceEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="UIControls.FolderCheckEventArgs"/> instance containing the event data.</param>
        private void resourceEdit_FolderChecked(object sender, FolderCheckEventArgs e)
        {
            if (FolderChecked != null)
            {
                // The sender passed on is the inner tree, not this control.
                FolderChecked(sender, e);
            }
        }

        #region Properties
        /// <summary>
        /// Gets or sets the folders.
        /// </summary>
        /// <value>The folders.</value>
        public XPCollection<Folder> Folders
        {
            get { return resourceEdit.Folders; }
            set { resourceEdit.Folders = value; }
        }

        /// <summary>
        /// Gets the checked folders.
        /// </summary>
        /// <value>The checked folders.</value>
        public List<Folder> CheckedFolders
        {
            // The same list instance the tree uses.
            get { return resourceEdit.CheckedFolders; }
        }
        #endregion

        #region Events processing

        /// <summary>
        /// Handles the QueryDisplayText event of the CyraTorPopupResourceEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.QueryDisplayTextEventArgs"/> instance containing the event data.</param>
        private void CyraTorPopupResourceEdit_QueryDisplayText(object sender, QueryDisplayTextEventArgs e)
        {
            string displayText = "";
            // Names are listed in the order the folders were ticked.
            foreach (Folder folder in resourceEdit.CheckedFolders)
            {
                displayText += folder.ResourceDisplayName + ", ";
            }

            // Drops the trailing separator: "A, B, " becomes "A, B". With nothing ticked the text
            // stays empty.
            if (displayText.Length > 2)
                displayText = displayText.Remove(displayText.Length - 2, 2);

            e.DisplayText = displayText;
        }

        /// <summary>
        /// Handles the QueryPopUp event of the ResourceEdit control. Expands all nodes before popup window will be showed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void CyraTorPopupResourceEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            resourceEdit.ExpandAllNodes();
        }
        #endregion
    }
}
