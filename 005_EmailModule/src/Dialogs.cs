/*
 * Small dialogs and helpers for the mail module: a prompt for a new folder's name that builds
 * either an IMAP server name or a local directory path from it, a Yes/No read-receipt prompt, a
 * picker over a directory tree, and a snapshot of which tree-list nodes are expanded and focused.
 * NewFolder checks its input while closing, and the caller reads the result properties only after
 * an OK close. EmailTreeListViewState needs SaveState before LoadState. It matches nodes by their
 * FolderID value, so the tree may be rebuilt between the two calls. The Outlook import window only
 * shows a fixed message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace EmailModule
{
    /// <summary>Asks for the name of a new folder below parent (an IMAP folder of acc, or a local folder).</summary>
    public class NewFolder : XtraForm
    {
        private readonly MailAccount account;
        private readonly MailFolder parent;
        /// <summary>
        /// When false, NewImapFolderName returns the bare name whatever the parent is.
        /// </summary>
        private readonly bool imap;
        internal readonly TextEdit teName = new TextEdit();

        public NewFolder(MailAccount acc, MailFolder parent, bool imap)
        {
            account = acc;
            this.parent = parent;
            this.imap = imap;
            Text = Res.Strings.FOL_LOCALFOLDERS;
            ClientSize = new Size(300, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            teName.SetBounds(10, 10, 280, 20);
            SimpleButton ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            ok.SetBounds(130, 50, 75, 25);
            SimpleButton cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(215, 50, 75, 25);
            Controls.AddRange(new Control[] { teName, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            // Runs on every close but refuses only an OK close whose trimmed name is empty; for
            // example "   " trims to "", shows the message and keeps the form open, while Cancel
            // always closes.
            FormClosing += delegate(object s, FormClosingEventArgs e)
            {
                if (DialogResult == DialogResult.OK && FolderName.Length == 0)
                {
                    XtraMessageBox.Show(Res.Strings.VAL_EMPTYFOLDERNAME);
                    e.Cancel = true;
                }
            };
        }

        /// <summary>
        /// Null text counts as empty, and leading and trailing spaces never reach the server name
        /// or the path.
        /// </summary>
        private string FolderName { get { return (teName.Text ?? "").Trim(); } }

        /// <summary>The server name of the new folder: the parent's name, the delimiter and the new name.</summary>
        public string NewImapFolderName
        {
            get
            {
                // The bare name is used when there is no IMAP parent, the parent has no name, or
                // the parent is top level, with no parent of its own or one named "root".
                if (!imap || parent == null || !parent.IsImap || string.IsNullOrEmpty(parent.FolderName)
                    || parent.ParentFolder == null || parent.ParentFolder.FolderName == "root")
                    return FolderName;
                // Example: parent "Archive" below a non-root folder, delimiter ".", new name "Old"
                // gives "Archive.Old"; with no account the delimiter falls back to "/".
                return parent.FolderName + (account != null ? account.ImapDelimiter : "/") + FolderName;
            }
        }

        /// <summary>The directory of the new local folder.</summary>
        public string NewLocalFolderPath
        {
            get
            {
                // With no parent the new directory goes straight into the application's
                // local-folders directory.
                string dir = parent != null ? parent.PathAbsolute : EmailApp.Instance.MailDataLocalFolders;
                return Path.Combine(dir, FolderName);
            }
        }
    }

    /// <summary>Asks whether a read receipt is to be sent (Yes/No).</summary>
    public class ReadRequestMessageBox : XtraForm
    {
        /// <summary>
        /// Public so the caller sets the question text before showing the form.
        /// </summary>
        public LabelControl lblInfo = new LabelControl();

        public ReadRequestMessageBox()
        {
            ClientSize = new Size(360, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            lblInfo.SetBounds(10, 10, 340, 40);
            SimpleButton yes = new SimpleButton { Text = "Yes", DialogResult = DialogResult.Yes };
            yes.SetBounds(190, 65, 75, 25);
            SimpleButton no = new SimpleButton { Text = "No", DialogResult = DialogResult.No };
            no.SetBounds(275, 65, 75, 25);
            Controls.AddRange(new Control[] { lblInfo, yes, no });
            // Enter answers Yes and Escape answers No.
            AcceptButton = yes;
            CancelButton = no;
        }
    }

    /// <summary>A tree of the folders below RootDirectoryPath to pick one from.</summary>
    public class FolderBrowser : UserControl
    {
        private readonly TreeView tree = new TreeView();

        public FolderBrowser()
        {
            tree.Dock = DockStyle.Fill;
            // Keeps the chosen node highlighted while the tree has no focus.
            tree.HideSelection = false;
            // the choice is kept: Mono clears the tree's selection when the dialog closes
            tree.AfterSelect += delegate(object s, TreeViewEventArgs e) { selected = (string)e.Node.Tag; };
            Controls.Add(tree);
        }

        public bool IsImap { get; set; }
        public string RootDirectoryPath { get; set; }

        /// <summary>Fills the tree, showing each folder under its display name.</summary>
        public void makeNice()
        {
            // Clearing first means a second call rebuilds the tree instead of appending to it; a
            // blank or missing root leaves the tree empty.
            tree.Nodes.Clear();
            if (string.IsNullOrEmpty(RootDirectoryPath) || !Directory.Exists(RootDirectoryPath))
                return;
            // The root itself gets no node; its subdirectories become the top level.
            Fill(tree.Nodes, RootDirectoryPath);
            tree.ExpandAll();
        }

        private void Fill(TreeNodeCollection nodes, string dir)
        {
            // Depth-first: each subdirectory becomes a node and its own subdirectories go below
            // it; an exception from GetDirectories is not caught here.
            foreach (string sub in Directory.GetDirectories(dir))
            {
                MailFolder folder = EmailApp.Instance.GetMailFolderByPath(sub);
                // The registered mail folder's display name is used when there is one and it is
                // not blank; otherwise the directory's own name, so ".../Inbox" shows as "Inbox".
                TreeNode node = nodes.Add(folder != null && !string.IsNullOrEmpty(folder.DisplayName)
                    ? folder.DisplayName : Path.GetFileName(sub));
                // The full path is stored so that the AfterSelect handler can read it back as the
                // selection.
                node.Tag = sub;
                Fill(node.Nodes, sub);
            }
        }

        /// <summary>
        /// Stays null until the user selects a node.
        /// </summary>
        private string selected;

        public string SelectedFolderPath
        {
            get { return selected; }
        }
    }

    /// <summary>Keeps which folders of the tree are expanded and the focused one, and puts them back.</summary>
    public class EmailTreeListViewState
    {
        /// <summary>
        /// FolderID values, as text, of the nodes that were expanded at the last SaveState.
        /// </summary>
        private readonly HashSet<string> expanded = new HashSet<string>();
        private string focused;

        public EmailTreeListViewState(TreeList treeList)
        {
            TreeList = treeList;
        }

        public TreeList TreeList { get; set; }

        public void SaveState()
        {
            // Each save replaces the earlier snapshot; the walk also visits children of collapsed
            // nodes.
            expanded.Clear();
            Walk(TreeList.Nodes, delegate(TreeListNode n)
            {
                if (n.Expanded) expanded.Add(Key(n));
            });
            focused = TreeList.FocusedNode != null ? Key(TreeList.FocusedNode) : null;
        }

        public void LoadState()
        {
            // Only expands and never collapses: nodes not in the set keep their current state.
            Walk(TreeList.Nodes, delegate(TreeListNode n)
            {
                string key = Key(n);
                if (expanded.Contains(key)) n.Expanded = true;
                // If several nodes share the focused key, the last one visited takes the focus.
                if (key == focused) TreeList.FocusedNode = n;
            });
        }

        private static string Key(TreeListNode n)
        {
            object v = n.GetValue("FolderID");
            // A node without a FolderID gets the key "".
            return v == null ? "" : v.ToString();
        }

        /// <summary>
        /// Pre-order: each node is visited before its children, at every depth.
        /// </summary>
        private static void Walk(TreeListNodes nodes, Action<TreeListNode> action)
        {
            foreach (TreeListNode n in nodes)
            {
                action(n);
                Walk(n.Nodes, action);
            }
        }
    }
}

namespace OutlookEmailImport
{
    /// <summary>
    /// The import of mails from Outlook into a local folder. Outlook is a Windows host program
    /// that is not there on this machine, so the window only says so.
    /// </summary>
    public class OutlookImportView : XtraForm
    {
        /// <summary>
        /// The target folder and account number are only kept for the caller to read back; the
        /// window itself does not use them.
        /// </summary>
        public OutlookImportView(string folder, int accountNr)
        {
            TargetFolder = folder;
            AccountNr = accountNr;
            Text = "Outlook";
            ClientSize = new Size(320, 90);
            LabelControl info = new LabelControl { Text = "Microsoft Outlook is not available." };
            info.SetBounds(10, 10, 300, 30);
            SimpleButton close = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            close.SetBounds(235, 55, 75, 25);
            Controls.AddRange(new Control[] { info, close });
        }

        public string TargetFolder { get; private set; }
        public int AccountNr { get; private set; }
    }
}
