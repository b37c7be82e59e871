/*
 * Collects the items added, changed and deleted during synchronization, split into those sent from
 * this machine and those received from the remote side, and renders them. Add merges summaries
 * from several passes into one. The remote lists, filtered to items flagged for the acting user,
 * feed three views: plain filtered lists, a short text, and a DevExpress tooltip capped per group.
 * ToString instead counts every item in all six lists.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;

namespace BLL.SyncClient
{
	public class SynchronizationSummary
	{
		string tablename;
		DateTime lastRowCount;

		/// <summary>
		/// The six lists are public fields that Reset replaces, so a caller should hold the summary
		/// rather than a single list to see later contents.
		/// </summary>
		public List<ItemSummary> AddedFromHere = new List<ItemSummary>();
		public List<ItemSummary> ChangedFromHere = new List<ItemSummary>();
		public List<ItemSummary> DeletedFromHere = new List<ItemSummary>();
		public List<ItemSummary> AddedFromRemote = new List<ItemSummary>();
		public List<ItemSummary> ChangedFromRemote = new List<ItemSummary>();
		public List<ItemSummary> DeletedFromRemote = new List<ItemSummary>();

		public void Reset()
		{
			// New lists are created rather than cleared, so a list obtained earlier keeps its
			// items.
			AddedFromHere = new List<ItemSummary>();
			ChangedFromHere = new List<ItemSummary>();
			DeletedFromHere = new List<ItemSummary>();
			AddedFromRemote = new List<ItemSummary>();
			ChangedFromRemote = new List<ItemSummary>();
			DeletedFromRemote = new List<ItemSummary>();
		}
		/// <summary>
		/// Appends every item of the other summary to the matching list without de-duplication, so
		/// adding the same summary twice doubles its entries; null is ignored.
		/// </summary>
		public void Add(SynchronizationSummary synchronizationSummary)
		{
			if (synchronizationSummary == null)
				return;
			
			foreach (ItemSummary item in synchronizationSummary.AddedFromHere)
			{
				AddedFromHere.Add(item);
			}
			foreach (ItemSummary item in synchronizationSummary.ChangedFromHere)
			{
				ChangedFromHere.Add(item);
			}
			foreach (ItemSummary item in synchronizationSummary.DeletedFromHere)
			{
				DeletedFromHere.Add(item);
			}
			foreach (ItemSummary item in synchronizationSummary.AddedFromRemote)
			{
				AddedFromRemote.Add(item);
			}
			foreach (ItemSummary item in synchronizationSummary.ChangedFromRemote)
			{
				ChangedFromRemote.Add(item);
			}
			foreach (ItemSummary item in synchronizationSummary.DeletedFromRemote)
			{
				DeletedFromRemote.Add(item);
			}
		}

		/// <summary>
		/// Each of the three ...ForMe methods returns a new list, in the original order, of the
		/// remote items whose ForActingUser flag is set.
		/// </summary>
		public List<ItemSummary> AddedFromRemoteForMe()
		{
			List<ItemSummary> result = new List<ItemSummary>();
			foreach (ItemSummary item in AddedFromRemote)
			{
				if (item.ForActingUser)
					result.Add(item);
			}
			return result;
		}
		public List<ItemSummary> ChangedFromRemoteForMe()
		{
			List<ItemSummary> result = new List<ItemSummary>();
			foreach (ItemSummary item in ChangedFromRemote)
			{
				if (item.ForActingUser)
					result.Add(item);
			}
			return result;
		}
		public List<ItemSummary> DeletedFromRemoteForMe()
		{
			List<ItemSummary> result = new List<ItemSummary>();
			foreach (ItemSummary item in DeletedFromRemote)
			{
				if (item.ForActingUser)
					result.Add(item);
			}
			return result;
		}
		/// <summary>
		/// Counts the acting user's remote additions, changes and deletions. When exactly one group
		/// is non-empty, its items are listed by name under the count; otherwise only the counts
		/// appear, one per line. For example, two added and one deleted give "2 &lt;added
		/// text&gt;\n1 &lt;deleted text&gt;\n", while three changed alone give the count, a colon
		/// and three "- name" lines.
		/// </summary>
		public string GetSummaryTextActingUser()
		{
			try
			{
				string summary = "";

				// filter the summary for the acting user
				int n = 0;
				string items = "";
				foreach (ItemSummary item in AddedFromRemote)
				{
					if (item.ForActingUser)
					{
						n++;
						items += "- " + item.NameString + "\n";
					}
				}
				int m = 0;
				string itemsM = "";
				foreach (ItemSummary item in ChangedFromRemote)
				{
					if (item.ForActingUser)
					{
						m++;
						itemsM += "- " + item.NameString + "\n";
					}
				}
				int l = 0;
				string itemsL = "";
				foreach (ItemSummary item in DeletedFromRemote)
				{
					if (item.ForActingUser)
					{
						l++;
						itemsL += "- " + item.NameString + "\n";
					}
				}

				// n_groups counts the non-empty groups and decides whether item names are listed.
				int n_groups = 0;
				if (n > 0)
					n_groups++;
				if (m > 0)
					n_groups++;
				if (l > 0)
					n_groups++;

				if (items != "")
				{
					// Uses the singular text for a count of exactly one and the plural text
					// otherwise.
					summary += n + " " + ((n == 1) ? Resources.Strings.SUMINFO_ADD1 : Resources.Strings.SUMINFO_ADD);
					if (n_groups == 1)
						summary += ":\n" + items;
					else
						summary += "\n";
				}
				if (itemsM != "")
				{
					if (summary != "" && !(summary.EndsWith("\n")))
						summary += "\n";
					summary += m + " " + ((m == 1) ? Resources.Strings.SUMINFO_CHANGE1 : Resources.Strings.SUMINFO_CHANGE);
					if (n_groups == 1)
						summary += ":\n" + itemsM;
					else
						summary += "\n";
				}
				if (itemsL != "")
				{
					if (summary != "" && !(summary.EndsWith("\n")))
						summary += "\n";
					summary += l + " " + ((l == 1) ? Resources.Strings.SUMINFO_DEL1 : Resources.Strings.SUMINFO_DEL);
					if (n_groups == 1)
						summary += ":\n" + itemsL;
					else
						summary += "\n";
				}

				// When no group has a matching item, the resource's empty-summary text is
				// returned.
				if (summary == "")
					summary = Resources.Strings.SUMINFO_NULL;
				return summary;
			}
			catch (Exception ex)
			{
				Trace.Tracer.WriteLine(ex.ToString(), Trace.Tracer.MessageTypes.Error);
				// Any failure is logged, and a fixed error text is returned instead of a partial
				// summary.
				return "Error - No Info";
			}
		}
		/// <summary>
		/// Counts all six lists regardless of user, with Windows line breaks.
		/// </summary>
		public override string ToString()
		{
			string txt = "Synchronization statistics:\r\n\r\n";
			txt += "Items added from this pc: " + AddedFromHere.Count + "\r\n";
			txt += "Items changed from this pc: " + ChangedFromHere.Count + "\r\n";
			txt += "Items deleted from this pc: " + DeletedFromHere.Count + "\r\n\r\n";

			txt += "Items added from server: " + AddedFromRemote.Count + "\r\n";
			txt += "Items changed from server: " + ChangedFromRemote.Count + "\r\n";
			txt += "Items deleted from server: " + DeletedFromRemote.Count + "\r\n";

			return txt;
		}
		/// <summary>
		/// Builds the tooltip in the order deleted, changed, added. A group's bold title appears
		/// only if it has at least one item for the acting user. Up to maxItemsPerGroup items
		/// follow, each with an icon chosen by item type; the next matching item adds "..." and
		/// ends the group. With a limit of 3 and five items the result is the title, three names,
		/// "..."; a limit of 0 gives the title and "..." only.
		/// </summary>
		public DevExpress.Utils.SuperToolTip CreateSuperTip(Session session, int maxItemsPerGroup)
		{
			DevExpress.Utils.SuperToolTip superTip = new DevExpress.Utils.SuperToolTip();
			try
			{
				// filter the summary for the acting user
				App.Instance.GetActingUser(session);

				bool first = true;
				int n = 0;
				foreach (ItemSummary item in DeletedFromRemote)
				{
					if (item.ForActingUser)
					{
						if (first)
						{
							DevExpress.Utils.ToolTipItem titleItem = new DevExpress.Utils.ToolTipItem();
                            titleItem.Text = BLL.Resources.Strings.ITEMS_DELETED;
                            titleItem.Font = new System.Drawing.Font(titleItem.Font, System.Drawing.FontStyle.Bold);
							superTip.Items.Add(titleItem);
							first = false;
						}

						DevExpress.Utils.ToolTipItem toolTipItem = new DevExpress.Utils.ToolTipItem();
						if (n < maxItemsPerGroup)
						{
							toolTipItem.Text = item.Name;
							if (item.Type == typeof(FolderApptItem))
                                toolTipItem.Image = BLL.Resources.Images.clockdel_16;
							else if (item.Type == typeof(FolderTaskItem))
                                toolTipItem.Image = BLL.Resources.Images.docdel_16;
							else if (item.Type == typeof(FolderNoteItem))
                                toolTipItem.Image = BLL.Resources.Images.notepaddel_16;
							else if (item.Type == typeof(FolderContactItem))
                                toolTipItem.Image = BLL.Resources.Images.admindel_16;
							// Item types other than the four tested get a name but no icon.
							superTip.Items.Add(toolTipItem);
							n++;
						}
						else
						{
							toolTipItem.Text = "...";
							superTip.Items.Add(toolTipItem);
							break;
						}
					}
				}

				first = true;
				n = 0;
				foreach (ItemSummary item in ChangedFromRemote)
				{
					if (item.ForActingUser)
					{
						if (first)
						{
							DevExpress.Utils.ToolTipItem titleItem = new DevExpress.Utils.ToolTipItem();
                            titleItem.Text = BLL.Resources.Strings.ITEMS_UPDATED;
                            titleItem.Font = new System.Drawing.Font(titleItem.Font, System.Drawing.FontStyle.Bold);
							superTip.Items.Add(titleItem);
							first = false;
						}

						DevExpress.Utils.ToolTipItem toolTipItem = new DevExpress.Utils.ToolTipItem();
						if (n < maxItemsPerGroup)
						{
							toolTipItem.Text = item.Name;
							if (item.Type == typeof(FolderApptItem))
                                toolTipItem.Image = BLL.Resources.Images.CLOCK_16;
							else if (item.Type == typeof(FolderTaskItem))
                                toolTipItem.Image = BLL.Resources.Images.DOCUMENT_16;
							else if (item.Type == typeof(FolderNoteItem))
                                toolTipItem.Image = BLL.Resources.Images.NOTEPAD_16;
							else if (item.Type == typeof(FolderContactItem))
                                toolTipItem.Image = BLL.Resources.Images.ADMINISTRATOR_16;
							superTip.Items.Add(toolTipItem);
							n++;
						}
						else
						{
							toolTipItem.Text = "...";
							superTip.Items.Add(toolTipItem);
							break;
						}
					}
				}

				first = true;
				n = 0;
				foreach (ItemSummary item in AddedFromRemote)
				{
					if (item.ForActingUser)
					{
						if (first)
						{
							DevExpress.Utils.ToolTipItem titleItem = new DevExpress.Utils.ToolTipItem();
                            titleItem.Text = BLL.Resources.Strings.ITEMS_ADDED;
                            titleItem.Font = new System.Drawing.Font(titleItem.Font, System.Drawing.FontStyle.Bold);
							superTip.Items.Add(titleItem);
							first = false;
						}

						DevExpress.Utils.ToolTipItem toolTipItem = new DevExpress.Utils.ToolTipItem();
						if (n < maxItemsPerGroup)
						{
							toolTipItem.Text = item.Name;
							if (item.Type == typeof(FolderApptItem))
                                toolTipItem.Image = Resources.Images.clockadd_16;
							else if (item.Type == typeof(FolderTaskItem))
                                toolTipItem.Image = Resources.Images.docadd_16;
							else if (item.Type == typeof(FolderNoteItem))
                                toolTipItem.Image = Resources.Images.notepadadd_16;
							else if (item.Type == typeof(FolderContactItem))
                                toolTipItem.Image = Resources.Images.adminadd_16;
							superTip.Items.Add(toolTipItem);
							n++;
						}
						else
						{
							toolTipItem.Text = "...";
							superTip.Items.Add(toolTipItem);
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// A failure is logged, and the tooltip built up to that point is still returned.
				Trace.Tracer.WriteLine(ex.ToString(), Trace.Tracer.MessageTypes.Error);
			}

			return superTip;
		}

		/// <summary>
		/// Plain stored values that no method here sets or reads.
		/// </summary>
		public string Tablename
		{
			get { return tablename; }
			set { tablename = value; }
		}

		public DateTime LastRowCount
		{
			get { return lastRowCount; }
			set { lastRowCount = value; }
		}

	}
}
