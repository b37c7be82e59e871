/*
 * Collects the items added, changed or deleted locally ("FromHere") and remotely ("FromRemote")
 * for one table name, and turns the remote lists into a short user-facing summary. Callers fill
 * the six public lists directly, and Reset swaps in empty lists. Both summary methods count and
 * bullet the items of the three remote lists. They then choose a detailed or a compact layout
 * depending on how many of those lists are non-empty. All wording comes from the Strings resource
 * class.
 */
using System;
using System.Collections.Generic;
using BLL.Resources;
using BLL.SyncClient;

namespace BLL.DAL
{
    public class DetailedSyncStats
    {
        #region Members
        private string tablename;
        private DateTime lastRowCount;

        /// <summary>
        /// Only the three FromRemote lists contribute to the text that either summary method
        /// returns.
        /// </summary>
        public List<ItemSummary> AddedFromHere = new List<ItemSummary>();
        public List<ItemSummary> ChangedFromHere = new List<ItemSummary>();
        public List<ItemSummary> DeletedFromHere = new List<ItemSummary>();
        public List<ItemSummary> AddedFromRemote = new List<ItemSummary>();
        public List<ItemSummary> ChangedFromRemote = new List<ItemSummary>();
        public List<ItemSummary> DeletedFromRemote = new List<ItemSummary>();
        #endregion

        #region Methods
        /// <summary>
        /// Assigns new empty lists instead of clearing the old ones, so a caller still holding a
        /// reference to an earlier list keeps its contents; Tablename and LastRowCount are left
        /// unchanged.
        /// </summary>
        public void Reset()
        {
            this.AddedFromHere = new List<ItemSummary>();
            this.ChangedFromHere = new List<ItemSummary>();
            this.DeletedFromHere = new List<ItemSummary>();
            this.AddedFromRemote = new List<ItemSummary>();
            this.ChangedFromRemote = new List<ItemSummary>();
            this.DeletedFromRemote = new List<ItemSummary>();

        }

        /// <summary>
        /// The lists are already created by their field initializers, so only the name needs
        /// setting here.
        /// </summary>
        public DetailedSyncStats(string _tablename)
        {
            Tablename = _tablename;
        }
        #endregion

        #region Accesor Methods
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

        /// <summary>
        /// Works in three passes: bullet lines per category, a count of non-empty categories, then
        /// one header per non-empty category. When exactly one category has items, its header ends
        /// with a colon and is followed by its bullet lines; otherwise only the headers are
        /// written, one per line. Example: remote additions A and B and nothing else give "2 " +
        /// SUMINFO_ADD + ":\n- A\n- B\n"; one addition and three deletions give "1 " + SUMINFO_ADD1
        /// + "\n3 " + SUMINFO_DEL + "\n".
        /// </summary>
        public String GetSummaryTextActingUser()
        {
            string ret = "";

            int add = 0;
            string AddString = "";
            foreach (ItemSummary s in AddedFromRemote)
            {
                add++;
                AddString += "- " + s.NameString + "\n";
            }
            int change = 0;
            string ChangeString = "";
            foreach (ItemSummary s in ChangedFromRemote)
            {
                change++;
                ChangeString += "- " + s.NameString + "\n";
            }
            int delete = 0;
            string DeleteString = "";
            foreach (ItemSummary s in DeletedFromRemote)
            {
                delete++;
                DeleteString += "- " + s.NameString + "\n";
            }
            // count is the number of non-empty categories, 0 to 3, and decides between the
            // detailed and the compact layout below.
            int count = 0;
            if (add > 0) count++;
            if (change > 0) count++;
            if (delete > 0) count++;

            if (AddString != "")
            {
                // The singular resource is used only for exactly one item; a count of zero never
                // reaches this line because an empty list leaves AddString empty.
                ret += (add + " " + (add==1 ? Strings.SUMINFO_ADD1 : Strings.SUMINFO_ADD));
                if (count == 1)
                {
                    ret += ":\n" + AddString;
                }
                else
                {
                    ret += "\n";
                }
            }
            if (ChangeString != "")
            {
                // Adds a separator only when the earlier text lacks a trailing newline, so two
                // headers never end up on one line.
                if (ret != "" && ! ret.EndsWith("\n"))
                {
                    ret += "\n";
                }
                ret += (change + " " + (change==1 ? Strings.SUMINFO_CHANGE1 : Strings.SUMINFO_CHANGE));
                if (count == 1)
                {
                    ret += ":\n" + ChangeString;
                }
                else
                {
                    ret += "\n";
                }
            }
            if (DeleteString != "")
            {
                if (ret != "" && ! ret.EndsWith("\n"))
                {
                    ret += "\n";
                }
                ret += (delete + " " + (delete==1 ? Strings.SUMINFO_DEL1 : Strings.SUMINFO_DEL));
                if (count == 1)
                {
                    ret += ":\n" + DeleteString;
                }
                else
                {
                    ret += "\n";
                }
            }
            // With no remote items at all, SUMINFO_NULL is returned instead of an empty string.
            if (ret == "")
            {
                ret = Strings.SUMINFO_NULL;
            }
            return ret;
        }

        /// <summary>
        /// Builds bullet text for all six lists. The returned string is composed only from the
        /// remote counts and lists, with the same layout and SUMINFO_NULL fallback as
        /// GetSummaryTextActingUser.
        /// </summary>
        public String GetCompleteSummaryTextActingUser()
        {
            string ret = "";

            int add = 0;
            string AddString = "";
            foreach (ItemSummary s in AddedFromRemote)
            {
                add++;
                AddString += "- " + s.NameString + "\n";
            }
            int change = 0;
            string ChangeString = "";
            foreach (ItemSummary s in ChangedFromRemote)
            {
                change++;
                ChangeString += "- " + s.NameString + "\n";
            }
            int delete = 0;
            string DeleteString = "";
            foreach (ItemSummary s in DeletedFromRemote)
            {
                delete++;
                DeleteString += "- " + s.NameString + "\n";
            }

            int addOther = 0;
            string AddStringOther = "";
            foreach (ItemSummary s in AddedFromHere)
            {
                addOther++;
                AddStringOther += "- " + s.NameString + "\n";
            }
            int changeOther = 0;
            string ChangeStringOther = "";
            foreach (ItemSummary s in ChangedFromHere)
            {
                changeOther++;
                ChangeStringOther += "- " + s.NameString + "\n";
            }
            int deleteOther = 0;
            string DeleteStringOther = "";
            foreach (ItemSummary s in DeletedFromHere)
            {
                deleteOther++;
                DeleteStringOther += "- " + s.NameString + "\n";
            }

            int count = 0;
            if (add > 0) count++;
            if (change > 0) count++;
            if (delete > 0) count++;

            if (AddString != "")
            {
                ret += (add + " " + (add==1 ? Strings.SUMINFO_ADD1 : Strings.SUMINFO_ADD));
                if (count == 1)
                {
                    ret += ":\n" + AddString;
                }
                else
                {
                    ret += "\n";
                }
            }
            if (ChangeString != "")
            {
                if (ret != "" && ! ret.EndsWith("\n"))
                {
                    ret += "\n";
                }
                ret += (change + " " + (change==1 ? Strings.SUMINFO_CHANGE1 : Strings.SUMINFO_CHANGE));
                if (count == 1)
                {
                    ret += ":\n" + ChangeString;
                }
                else
                {
                    ret += "\n";
                }
            }
            if (DeleteString != "")
            {
                if (ret != "" && ! ret.EndsWith("\n"))
                {
                    ret += "\n";
                }
                ret += (delete + " " + (delete==1 ? Strings.SUMINFO_DEL1 : Strings.SUMINFO_DEL));
                if (count == 1)
                {
                    ret += ":\n" + DeleteString;
                }
                else
                {
                    ret += "\n";
                }
            }
            if (ret == "")
            {
                ret = Strings.SUMINFO_NULL;
            }
            return ret;
        }
        #endregion
    }
}
