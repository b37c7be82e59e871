using System;
using System.Windows.Forms;

namespace ActivityFeed.Forms.AttachmentPanels
{
    /// <summary>
    /// Provides a control that is responsible for creating link attachments.
    /// </summary>
    public partial class AttachmentLink : System.Windows.Forms.UserControl
    {
        #region Attributes and Properties

        /// <summary>
        /// Gets or sets the link URL.
        /// </summary>
        /// <value>
        /// The link URL.
        /// </value>
        public string LinkUrl { get; private set; }

        /// <summary>
        /// Gets or sets the link picture.
        /// </summary>
        /// <value>
        /// The link picture.
        /// </value>
        public string LinkPictureUrl { get; private set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public string Type { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the link is persistent.
        /// </summary>
        /// <value>
        /// <c>true</c> if the link is persistent; otherwise, <c>false</c>.
        /// </value>
        public bool LinkPersistent { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AttachmentLink"/> class.
        /// </summary>
        public AttachmentLink()
        {
            // This runs before the Name assignment below, so "links" replaces the name the
            // designer gives the control.
            InitializeComponent();
            // Type has a private setter and is assigned only here, so every instance reports
            // "links".
            Type = "links";
            Name = "links";
        }
                
        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the Leave event of the teUrl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void teUrl_Leave(object sender, EventArgs e)
        {
            if (teUrl.Text.Equals(string.Empty)) teUrl.Text = null;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the teUrl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void teUrl_EditValueChanged(object sender, EventArgs e)
        {
            // LinkUrl follows the editor text on every change and stays null until the field is
            // first edited.
            LinkUrl = teUrl.Text;
        }

        /// <summary>
        /// Handles the Leave event of the tePicture control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tePicture_Leave(object sender, EventArgs e)
        {
            if (tePicture.Text.Equals(string.Empty)) tePicture.Text = null;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the tePicture control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tePicture_EditValueChanged(object sender, EventArgs e)
        {
            // LinkPictureUrl mirrors the picture text on each change; the persistent handler below
            // can override it.
            LinkPictureUrl = tePicture.Text;
        }

        /// <summary>
        /// Handles the CheckedChanged event of the cbPersistent control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cbTransient_CheckedChanged(object sender, EventArgs e)
        {
            // Checking persistent clears LinkPictureUrl and disables the picture editor but keeps
            // its text, so unchecking restores the URL from that text without retyping.
            if (cbPersistent.Checked)
            {
                tePicture.Enabled = false;
                LinkPictureUrl = "";
                LinkPersistent = true;
            }
            else
            {
                tePicture.Enabled = true;
                LinkPersistent = false;
                LinkPictureUrl = tePicture.Text;
            }
        }

        #endregion
    }
}
