/*
 * Collects a comment on one feed post, sends it through the SocialNetwork passed in and, once the
 * network accepts it, adds the supplied draft item to the post's comment list and has the feed
 * form redraw. The constructor builds the whole layout in code. The send handler is the only path
 * to the network, and it calls it synchronously on the UI thread, so the form does not respond
 * until AddComment returns.
 */
using System;
using System.Windows.Forms;
using ActivityFeed.Base;
using ActivityFeed.Resources;

namespace ActivityFeed.Forms
{
    /// <summary>
    /// Writes a comment on a post: shows the post's text, sends the comment through the network
    /// and, when it was taken, adds the draft item (the signed-in user's comment) to the post's
    /// comments and renews the feed page.
    /// </summary>
    public class InteractionFormComment : DevExpress.XtraEditors.XtraForm
    {
        private readonly string postId;
        private readonly SocialNetwork network;
        private readonly ListItem post;
        /// <summary>
        /// Item made by the caller that becomes the new comment: its ItemMessage is overwritten
        /// with the sent text, and this same instance is added to post.Comments.
        /// </summary>
        private readonly ListItem draft;
        private readonly ActivityFeedForm feed;
        private readonly DevExpress.XtraEditors.MemoEdit tbComment = new DevExpress.XtraEditors.MemoEdit();
        private readonly DevExpress.XtraEditors.SimpleButton btnSend = new DevExpress.XtraEditors.SimpleButton();

        public InteractionFormComment(string post_id, SocialNetwork network, ListItem post, ListItem draft, ActivityFeedForm feed)
        {
            postId = post_id;
            this.network = network;
            this.post = post;
            this.draft = draft;
            this.feed = feed;
            Text = Strings.BROWSER_MENU_COMMENTS;
            ClientSize = new System.Drawing.Size(360, 200);
            StartPosition = FormStartPosition.CenterScreen;
            Label postText = new Label { Dock = DockStyle.Top, Height = 50, Text = post.UserDisplayName + ": " + post.ItemMessage, AutoEllipsis = true };
            tbComment.Dock = DockStyle.Fill;
            tbComment.Properties.NullValuePrompt = Strings.INTERACTIONFORM_SUBJECTNULLVALUE_MESSAGE;
            btnSend.Text = "OK";
            btnSend.Dock = DockStyle.Bottom;
            btnSend.Click += btnSend_Click;
            // Docked controls are laid out in reverse of the order they were added. The label and
            // button therefore take their top and bottom strips first, and the memo, added first,
            // fills the rest.
            Controls.Add(tbComment);
            Controls.Add(postText);
            Controls.Add(btnSend);
        }

        /// <summary>The comment's text.</summary>
        public string Comment
        {
            get { return tbComment.Text; }
            set { tbComment.Text = value; }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty, but the untrimmed text is what gets sent and
            // stored.
            if (string.IsNullOrEmpty(Comment.Trim()))
            {
                MessageBox.Show(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_MESSAGE, Strings.FAILURE);
                return;
            }
            if (network.AddComment(Comment, postId))
            {
                draft.ItemMessage = Comment;
                post.Comments.Add(draft);
                feed.UpdateBrowser();
                Close();
            }
            else
            {
                // On failure the form stays open with the text kept, so the user can retry.
                MessageBox.Show(string.Format(Strings.PUBLISHING_TO_X_FAILED, network.Name), Strings.FAILURE);
            }
        }
    }
}
