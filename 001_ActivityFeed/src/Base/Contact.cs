using System;
using System.Collections.Generic;
using System.Drawing;

namespace ActivityFeed.Base
{
    /// <summary>
    /// One person of the contact list: the accounts the person has in the networks, keyed by
    /// network ("fb", "li", "tw"). Name, picture and links are taken from the accounts.
    /// </summary>
    public class Contact : IComparable
    {
        public Contact()
        {
            Accounts = new Dictionary<string, Account>();
        }

        public Contact(Account account) : this()
        {
            AddOrReplaceAccount(account);
        }

        public Dictionary<string, Account> Accounts { get; set; }

        /// <summary>
        /// Adds the account under its network key, replacing one there, and takes over its name,
        /// picture, indicator and link.
        /// </summary>
        public void AddOrReplaceAccount(Account account)
        {
            Accounts[account.SocialNetwork ?? ""] = account;
            if (string.IsNullOrEmpty(FirstName) && string.IsNullOrEmpty(LastName) || account.SocialNetwork == "li")
            {
                FirstName = account.FirstName;
                LastName = account.LastName;
            }
            if (account.Picture != null && (Picture == null || account.SocialNetwork == "li")) Picture = account.Picture;
            if (account.SnIndicator != null) SnIndicator = account.SnIndicator;
            IsMe = IsMe || account.IsMe;
            if (!string.IsNullOrEmpty(account.GartarelID)) GartarelID = account.GartarelID;
            if (account.GetType().GetProperty("Birthday") != null)
            {
                DateTime b = (DateTime)account.GetType().GetProperty("Birthday").GetValue(account, null);
                if (b != new DateTime()) Birthday = b;
            }
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Name { get { return string.Format("{0} {1}", FirstName, LastName).Trim(); } }
        public Bitmap Picture { get; set; }
        public Bitmap SnIndicator { get; set; }
        public DateTime Birthday { get; set; }
        public bool IsMe { get; set; }
        public string GartarelID { get; set; }

        public int ActivityCount
        {
            get
            {
                int count = 0;
                foreach (Account a in Accounts.Values) if (a.ActivityList != null) count += a.ActivityList.Count;
                return count;
            }
        }

        /// <summary>Own contact first, then by name.</summary>
        public int CompareTo(object obj)
        {
            Contact other = (Contact)obj;
            if (IsMe != other.IsMe) return IsMe ? -1 : 1;
            return string.Compare(Name, other.Name, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
