/*
 * Shows a Facebook mailbox as a tree of the threads in one folder, and shows the focused thread's
 * messages as cards in the grid. The form also acts as an observable: it forwards requests to
 * registered observers through Notify, such as refreshing the mailbox, fetching a thread's
 * messages or sending a message. UpdateData reads MailBox.Folders and builds tree nodes tagged
 * with thread objects. Focusing a node binds the grid to that thread's Messages. Refresh and send
 * run Notify on a background thread; the updateing flag is set before a refresh, cleared in
 * NotifyCallback, and drives the loading picture in OnPaint.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ActivityFeed.SocialNetworks.Facebook;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using ActivityFeed.Base.Observer;
using ActivityFeed.Base;

namespace ActivityFeed.Forms {
	public partial class MailBoxFormFacebook :DevExpress.XtraEditors.XtraForm ,IObservable{
		
		/// <summary>
		/// Holds Notify so it can be started with BeginInvoke; it is reassigned before each
		/// asynchronous call.
		/// </summary>
		NotifyDelegate notifyDelegate = null;
		private delegate void UpdateDataDelegate();
		public static object lockvar = "";
		/// <summary>
		/// ThreadId of the thread last focused in the tree, or 0 until one is focused; the web link
		/// and btnSend_Click both read it.
		/// </summary>
		private long currentThread {get;set;}
		private List<IObserver> ObserverList {get;set;}
		private TreeListNode NodeInbox{get;set;}
		private TreeListNode NodeOutbox { get; set; }
		private TreeListNode NodeUpdates { get; set; } 
		private FacebookMailbox MailBox{get;set;}
		/// <summary>
		/// True while an asynchronous mailbox refresh is running; UpdateMailbox checks it so that
		/// refreshes never overlap.
		/// </summary>
		private bool updateing { get; set; }
		/// <summary>
		/// UpdateData checks inbox, then outbox, then updates, so the first true flag decides which
		/// folder is shown.
		/// </summary>
		private bool inbox {get;set;}
		private bool outbox {get;set;}
		private bool updates { get; set; } 
		 public MailBoxFormFacebook(ref FacebookMailbox mailbox) {
			InitializeComponent();
			ObserverList = new List<IObserver>();
			MailBox = mailbox;
			inbox = true;
			outbox = false;
			updates = false;
			// AutoHeight lets each body card grow to fit the message text.
			repositoryItemMemoEdit1.AutoHeight = true;
			repositoryItemMemoEdit1.ScrollBars = ScrollBars.Vertical;
			UpdateData();
			treeListFolders.ExpandAll();
		 }
		
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			DevExpress.Skins.Skin skin = DevExpress.Skins.CommonSkins.GetSkin(this.LookAndFeel.ActiveLookAndFeel);
			Color foreColor =skin.Colors["Control"];
			if (splitContainerControl1.Controls.Count > 1) {
				splitContainerControl1.Controls[1].BackColor = 
				layoutViewMessages.Appearance.ViewBackground.BackColor =
				BackColor = foreColor;
			}
			notifyDelegate = Notify;
			updateing = true;
			// The refresh runs on a pool thread, while the UpdateData call below shows only the
			// data already in the mailbox.
			notifyDelegate.BeginInvoke(new ObserverEventArgs("UpdateMailbox"), NotifyCallback, "UpdateMailbox");
			Invalidate();
			UpdateData();
			if (treeListFolders.Nodes.Count > 0) {
				treeListFolders.Nodes[0].ExpandAll();
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			// The picture is switched only when the form repaints; NotifyCallback clears the flag
			// but does not call Invalidate.
			if (updateing) {
				pictureBox1.Visible = true;
			}
			else {
				pictureBox1.Visible = false;
			}
			base.OnPaint(e);
		}
		private void MailBoxForm_Load(object sender, EventArgs e) {
			
		}
		
		private void treeListFolders_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e) {
			// Folder nodes carry the string tag "folder", and thread nodes carry their
			// FacebookMessageThread.
			if (e.Node != null && e.Node.Tag!=null && !e.Node.Tag.Equals("folder")) {
				int folderId = (int)((FacebookMessageThread)e.Node.Tag).FolderId;
				// A thread with FolderId 2 is looked up under key "4". The thread must be present
				// in that folder's list, otherwise IndexOf returns -1 and the indexer below
				// throws.
				if (folderId == 2) {
					folderId = 4;
				}
				FacebookMessageThread tmpThread =((FacebookMessageThread)e.Node.Tag);
				int indexOfThread =MailBox.Folders[folderId.ToString()].Threads.IndexOf(tmpThread);
				
				// Messages are fetched synchronously, and only when none are cached. The grid then
				// binds to tmpThread.Messages, so fetched messages appear only if observers fill
				// that same list.
				if (MailBox.Folders[folderId.ToString()].Threads[indexOfThread].Messages.Count == 0) {
					Dictionary<string, object> properties = new Dictionary<string, object>();
					properties.Add("folder_id", tmpThread.FolderId);
					properties.Add("thread_id", tmpThread.ThreadId);
					ObserverEventArgs evArgs = new ObserverEventArgs("UpdateAllMessages", properties);
					this.Notify(evArgs);
				}
				currentThread = tmpThread.ThreadId;
				gridControlMailBoxMessages.DataSource = tmpThread.Messages;
				labelThreadMember.Text = string.Format("{0}", tmpThread.Subject);
			}
		}
		
			
		public void AddObserver(IObserver observer) {
			ObserverList.Add(observer);
		}

		public void RemoveObserver(IObserver observer) {
			ObserverList.Remove(observer);
		}

		/// <summary>
		/// Every observer is called, even after one has returned false. The result is false if any
		/// observer returns false, and true when the list is empty.
		/// </summary>
		public bool Notify(ObserverEventArgs action) {
			bool ret = true;
			foreach (IObserver observer in ObserverList) {
				if (!observer.Update(this, action)) {
					ret = false;
				}
			}
			return ret;
		}

		public void UpdateData() {
			// From another thread, the method posts itself to the UI thread and returns
			// immediately.
			if (!this.InvokeRequired) {
				// Key "0" is read even when another folder is shown, so it must exist; the outbox
				// and updates branches replace this copy with their own folder's list.
				var tmp = MailBox.Folders["0"].Threads;
				var allThreads = new List<FacebookMessageThread>();
				allThreads.AddRange(tmp);
				treeListFolders.Nodes.Clear();
				if (inbox) {
					NodeInbox = treeListFolders.AppendNode(null, null);
					NodeInbox.SetValue("Folder", MailBox.Folders["0"].Name);
					NodeInbox.Tag = "folder";
					NodeInbox.Nodes.Clear();
					foreach (var thread in allThreads) {
						var node = treeListFolders.AppendNode(null, NodeInbox);
						// For example, an unread thread "Hi" with 3 messages is shown as "Hi (3)
						// new", and a read one as "Hi (3) ".
						node.SetValue("Folder", string.Format("{0} ({1}) {2}", thread.Subject, thread.MessageCount, thread.Unread ? "new" : ""));
						node.Tag = thread;
					}
				}else if (outbox) {
					NodeOutbox = treeListFolders.AppendNode(null, null);
					NodeOutbox.SetValue("Folder", MailBox.Folders["1"].Name);
					NodeOutbox.Tag = "folder";
					NodeOutbox.Nodes.Clear();
					allThreads = MailBox.Folders["1"].Threads;
					foreach (var thread in allThreads) {
						var node = treeListFolders.AppendNode(null, NodeOutbox);
						node.SetValue("Folder", string.Format("{0} ({1}) {2}", thread.Subject, thread.MessageCount, thread.Unread ? "new" : ""));
						node.Tag = thread;
					}
				}else if (updates) {
					NodeUpdates = treeListFolders.AppendNode(null, null);
					NodeUpdates.SetValue("Folder", MailBox.Folders["4"].Name);
					NodeUpdates.Tag = "folder";
					NodeUpdates.Nodes.Clear();
					allThreads = MailBox.Folders["4"].Threads;
					foreach (var thread in allThreads) {
						var node = treeListFolders.AppendNode(null, NodeUpdates);
						node.SetValue("Folder", string.Format("{0} ({1}) {2}", thread.Subject, thread.MessageCount, thread.Unread ? "new" : ""));
						node.Tag = thread;
					}
				}
				treeListFolders.Refresh();
				treeListFolders.ExpandAll();
				if (treeListFolders.Nodes.Count > 0) {
					treeListFolders.Nodes[0].ExpandAll();
				}
			}else {
				UpdateDataDelegate newDel = new UpdateDataDelegate(this.UpdateData);
				this.BeginInvoke(newDel, null);
			}
		}

		private void btnWebMailbox_Click_1(object sender, EventArgs e) {
			Tools.OpenUrlInBrowser("http://www.facebook.com/?ref=home#!/?page=1&sk=messages&tid="+currentThread);
		}

		public void UpdateMailbox() {
			// A click during a running refresh is ignored.
			if (!updateing) {
				notifyDelegate = Notify;
				updateing = true;
				notifyDelegate.BeginInvoke(new ObserverEventArgs("UpdateMailbox"), NotifyCallback, "UpdateMailbox");
			}
		}

		private void UpdateMailboxButton_Click(object sender, EventArgs e) {
			UpdateMailbox();
		}

		public void NotifyCallback(IAsyncResult ar) {
			updateing = false;
		}

		private void btnSend_Click(object sender, EventArgs e) {
			string messageBody = te_message.Text;
			// For example, text of 12 characters gives its first 9, "Hello" gives "Hell", and an
			// empty text gives "".
			string messageSubject = te_message.Text.Substring(0, te_message.Text.Length >= 10 ? 9 : Math.Max(te_message.Text.Length - 1, 0));
			// Recipients are gathered from the matching thread in every folder, and duplicates are
			// removed.
			List<string> facebook_user_ids = MailBox.Folders.Values.SelectMany(f => f.Threads).Where(t => t.ThreadId == currentThread).SelectMany(t => t.Recipients).Select(r => r.ToString()).Distinct().ToList();
			string version = "1.0";
			ObserverEventArgs arg = new ObserverEventArgs("SendPN");
			arg.Params = new Dictionary<string, object>();
			arg.EventType = "SendPN";
			arg.Params.Add("uid", facebook_user_ids);
			var urlParams = new NameValueCollection();
			urlParams.Add("subject", messageSubject);
			urlParams.Add("body", messageBody);
			urlParams.Add("method", "mailbox.send");
			urlParams.Add("v", version);
			arg.Params.Add("urlParameter", urlParams);
			notifyDelegate = Notify;
			// The send's completion also runs NotifyCallback, which clears updateing even while a
			// refresh is running.
			notifyDelegate.BeginInvoke(arg, NotifyCallback, "SendPN");
		}

		/// <summary>
		/// Each folder button sets exactly one flag and rebuilds the tree; the grid stays bound to
		/// the thread shown before.
		/// </summary>
		private void btnIn_Click(object sender, EventArgs e) {
			inbox = true;
			outbox = false;
			updates = false;
			UpdateData();
		}

		private void btnOut_Click(object sender, EventArgs e) {
			inbox = false;
			outbox = true;
			updates = false;
			UpdateData();
		}

		private void btnUpdates_Click(object sender, EventArgs e) {
			inbox = false;
			outbox = false;
			updates = true;
			UpdateData();
		}
		
		
	}
}
