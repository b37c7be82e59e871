/*
 * Publishes one status text to every network key in keys without blocking the UI, then reports
 * which networks took it and which did not. The click handler checks the text, disables the button
 * and starts Publish through the delegate's BeginInvoke. PublishCallback then runs on a pool
 * thread, takes the message from EndInvoke, queues Close onto the UI thread and shows the result.
 * publishDelegate carries the call from start to finish, so it must be set before BeginInvoke, and
 * the callback reads it back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ActivityFeed.Base;
using ActivityFeed.Resources;

namespace ActivityFeed.Forms
{
    /// <summary>
    /// Publishes a status text to the given networks ("fb", "li", "tw") in the background and
    /// tells the outcome per network.
    /// </summary>
    public class InteractionFormSetStatus : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Publish indexes this directly, so a key other than fb, li or tw throws
        /// KeyNotFoundException inside the background call.
        /// </summary>
        private static readonly Dictionary<string, string> NetworkNames = new Dictionary<string, string> { { "fb", "Facebook" }, { "li", "LinkedIn" }, { "tw", "Twitter" } };
        private readonly Dictionary<string, SocialNetwork> networks;
        private readonly List<string> keys;
        private readonly DevExpress.XtraEditors.MemoEdit tbStatus = new DevExpress.XtraEditors.MemoEdit();
        private readonly DevExpress.XtraEditors.SimpleButton btnSend = new DevExpress.XtraEditors.SimpleButton();
        private Func<string, string> publishDelegate;

        public InteractionFormSetStatus(Dictionary<string, SocialNetwork> networks, List<string> keys)
        {
            this.networks = networks;
            this.keys = keys;
            // Only a single "li" or "tw" key gets its own title; a single "fb", several keys or
            // none all get the all-networks title.
            Text = keys.Count == 1 && keys[0] == "li" ? Strings.PUBLISH_TEXT_LI : keys.Count == 1 && keys[0] == "tw" ? Strings.PUBLISH_TEXT_TW : Strings.PUBLISH_TEXT_ALL;
            ClientSize = new System.Drawing.Size(360, 160);
            StartPosition = FormStartPosition.CenterScreen;
            tbStatus.Dock = DockStyle.Fill;
            tbStatus.Properties.NullValuePrompt = Strings.INTERACTIONFORM_SUBJECTNULLVALUE_STATUS;
            btnSend.Text = "OK";
            btnSend.Dock = DockStyle.Bottom;
            btnSend.Click += btnSend_Click;
            Controls.Add(tbStatus);
            Controls.Add(btnSend);
        }

        /// <summary>The status text.</summary>
        public string Status
        {
            get { return tbStatus.Text; }
            set { tbStatus.Text = value; }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Status.Trim()))
            {
                MessageBox.Show(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_STATUS, Strings.FAILURE);
                return;
            }
            // The button is never re-enabled, because the form closes once publishing ends.
            btnSend.Enabled = false;
            publishDelegate = Publish;
            publishDelegate.BeginInvoke(Status, PublishCallback, null);
        }

        /// <summary>Sets the status in each network; the message telling how it went.</summary>
        private string Publish(string status)
        {
            List<string> published = new List<string>(), failed = new List<string>();
            foreach (string key in keys)
            {
                // A key with no entry in networks counts as failed, and && keeps SetStatus from
                // being called for it.
                if (networks.ContainsKey(key) && networks[key].SetStatus(status)) published.Add(NetworkNames[key]);
                else failed.Add(NetworkNames[key]);
            }
            string message = published.Count > 0 ? string.Format(Strings.SUCESSFULLY_PUBLISHED_TO_X, string.Join(", ", published)) : "";
            // Example: keys fb and tw with only fb succeeding give the success line naming
            // Facebook, a newline, then the failure line naming Twitter. With no successes the
            // failure line stands alone, without a leading newline.
            if (failed.Count > 0) message += (message.Length > 0 ? Environment.NewLine : "") + string.Format(Strings.PUBLISHING_TO_X_FAILED, string.Join(", ", failed));
            return message;
        }

        private void PublishCallback(IAsyncResult ar)
        {
            string message = publishDelegate.EndInvoke(ar);
            // The callback runs on a pool thread, so Close is marshalled to the UI thread. The
            // message box below is shown from the pool thread with no owner window.
            BeginInvoke(new MethodInvoker(Close));
            MessageBox.Show(message, message.Contains(Strings.SUCCESS) ? Strings.SUCCESS : Strings.FAILURE);
        }
    }
}
