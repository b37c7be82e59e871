#region Imports

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace ActivityFeed.Base
{
    /// <summary>
    /// Provides a class that is aware of a feed item type.
    /// </summary>
    public abstract class ListItem : IComparable
    {
        /// <summary>
        /// Each derived item must supply its own equality and ordering; the base defines neither.
        /// </summary>
        public abstract override bool Equals(Object obj);
        public abstract int CompareTo(Object obj);
        
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ListItem"/> class.
        /// </summary>
        /// <param name="uid">The uid.</param>
        /// <param name="FirstName">First name.</param>
        /// <param name="LastName">Last name.</param>
        /// <param name="ActivityType">Type of the activity.</param>
        /// <param name="Timestamp">The timestamp.</param>
        public ListItem(string uid, string FirstName, string LastName, string ActivityType, long Timestamp)
            : this(uid, FirstName, LastName, ActivityType)
        {
            // The seconds count from 1 January 1970, the start the parameterless constructor uses:
            // 60 gives one minute past it.
            this.Timestamp = new DateTime(1970, 1, 1).AddSeconds(Timestamp);
            // SortOrder starts equal to Timestamp but is a separate property and can be changed on
            // its own.
            this.SortOrder = this.Timestamp;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListItem"/> class.
        /// </summary>
        /// <param name="uid">The uid.</param>
        /// <param name="FirstName">First name.</param>
        /// <param name="LastName">Last name.</param>
        /// <param name="ActivityType">Type of the activity.</param>
        public ListItem(string uid, string FirstName, string LastName, string ActivityType)
            : this(ActivityType)
        {
            UserID = uid;
            UserFirstName = FirstName;
            UserLastName = LastName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListItem"/> class.
        /// </summary>
        /// <param name="ActivityType">Type of the activity.</param>
        public ListItem(string ActivityType)
        {
            // This constructor leaves UserID null and Timestamp and SortOrder at their defaults;
            // only the parameterless one sets "0" and a fixed start.
            UserFirstName = "";
            UserMiddleName = "";
            UserLastName = "";

            ItemType = ActivityType;
            // Every constructor creates Comments, so replies can be added without a null check.
            Comments = new List<ListItem>();
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ListItem"/> class.
        /// </summary>
        public ListItem()
        {
            UserFirstName = "";
            UserMiddleName = "";
            UserLastName = "";
            UserID = "0";

            Timestamp = new DateTime(1970, 1, 1);
            SortOrder = Timestamp;

            ItemType = "defaultActivity";
            Comments = new List<ListItem>();
        }

        #region List item attributes

        /// <summary>
        /// Gets or sets the item id.
        /// </summary>
        /// <value>
        /// The item id.
        /// </value>
        public string ItemId { get; set; }

        /// <summary>
        /// Gets or sets the item picture.
        /// </summary>
        /// <value>
        /// The item picture.
        /// </value>
        public string ItemPicture { get; set; }

        /// <summary>
        /// Gets or sets the item message.
        /// </summary>
        /// <value>
        /// The item message.
        /// </value>
        public string ItemMessage { get; set; }

        /// <summary>
        /// Gets or sets the name of the item.
        /// </summary>
        /// <value>
        /// The name of the item.
        /// </value>
        public string ItemName { get; set; }

        /// <summary>
        /// Gets or sets the item caption.
        /// </summary>
        /// <value>
        /// The item caption.
        /// </value>
        public string ItemCaption { get; set; }

        /// <summary>
        /// Gets or sets the item description.
        /// </summary>
        /// <value>
        /// The item description.
        /// </value>
        public string ItemDescription { get; set; }

        /// <summary>
        /// Gets or sets the item icon.
        /// </summary>
        /// <value>
        /// The item icon.
        /// </value>
        public string ItemIcon { get; set; }

        /// <summary>
        /// Gets or sets the item link.
        /// </summary>
        /// <value>
        /// The item link.
        /// </value>
        public string ItemLink { get; set; }

        #endregion

        #region Users from JSON that posted this activity

        /// <summary>
        /// Gets or sets the user's id
        /// </summary>
        public string UserID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user's first name
        /// </summary>
        public string UserFirstName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user's middle name
        /// </summary>
        public string UserMiddleName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user's last name
        /// </summary>
        public string UserLastName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user's name
        /// </summary>
        public string UserName
        {
            // Always yields at least " ", even when both names are empty.
            private get
            {
                return string.Format("{0} {1}", UserFirstName, UserLastName);
            }
            set
            {
                // Only the first two space-separated words are kept: "Ann Lee Smith" gives "Ann"
                // and "Lee". A single word leaves UserLastName unchanged. A null value throws.
                UserFirstName = value.Split(' ')[0];
                if (value.Split(' ').Length > 1)
                    UserLastName = value.Split(' ')[1];
            }
        }

        /// <summary>
        /// Gets or sets the user's profile link
        /// </summary>
        public string UserLink
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user's profile picture id
        /// </summary>
        public string UserPicture
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the user's display name
        /// </summary>
        public string UserDisplayName
        {
            get
            {
                if (!string.IsNullOrEmpty(UserName))
                    return UserName;
                return string.Format("{0} {1}", UserFirstName, UserLastName);
            }
        }
        
        #endregion

        #region User that other id parameters represent (includes the sid)

        /// <summary>
        /// Gets or sets the user id that this activity is posted to
        /// </summary>
        public long ToId { get; set; }

        /// <summary>
        /// Gets or sets to sid.
        /// </summary>
        /// <value>
        /// To sid.
        /// </value>
        public string ToSid { get; set; }

        /// <summary>
        /// Gets or sets the link to the user's profile that this activity was posted to
        /// </summary>
        public string ToLink { get; set; }

        /// <summary>
        /// Gets or sets the profile picture id of the user that this activity was posted to
        /// </summary>
        public string ToPicture { get; set; }

        /// <summary>
        /// To the name.
        /// </summary>
        /// <value>
        /// To name.
        /// </value>
        public string ToName
        {
            // The getter always returns "", so ToDisplayName always builds the name from
            // ToFirstName and ToLastName.
            private get
            {
                return "";
            }
            set
            {
                // Same split as UserName: only the first two words are kept, and one word leaves
                // ToLastName unchanged.
                ToFirstName = value.Split(' ')[0];
                if (value.Split(' ').Length > 1)
                    ToLastName = value.Split(' ')[1];
            }
        }

        /// <summary>
        /// Gets to display name.
        /// </summary>
        /// <value>
        /// To display name.
        /// </value>
        public string ToDisplayName
        {
            get
            {
                if (!string.IsNullOrEmpty(ToName))
                    return ToName;
                // With ToFirstName "Ann" and ToLastName null this gives "Ann ".
                return string.Format("{0} {1}", ToFirstName, ToLastName);
            }
        }

        /// <summary>
        /// Gets or sets the name of the first.
        /// </summary>
        /// <value>
        /// The name of the first.
        /// </value>
        public string ToFirstName { get; set; }

        /// <summary>
        /// Gets or sets the name of the last.
        /// </summary>
        /// <value>
        /// The name of the last.
        /// </value>
        public string ToLastName { get; set; }

        #endregion

        #region Miscellaneous attributes

        /// <summary>
        /// Gets or sets the date timestamp.
        /// </summary>
        /// <value>
        /// The timestamp.
        /// </value>
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Gets or sets the sort order.
        /// </summary>
        /// <value>
        /// The sort order.
        /// </value>
        public DateTime SortOrder { get; set; }

        /// <summary>
        /// Gets or sets the type of the activity
        /// </summary>
        public string ItemType { get; set; }

        
        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>
        /// The comments.
        /// </value>
        public List<ListItem> Comments { get; set; }

        #endregion

        /// <summary>
        /// Fixes list items posted by facebook ids.
        /// </summary>
        /// <param name="listItem">Object list item containing valid owner.</param>
        internal void SetOwner(ListItem listItem)
        {
            // Copies only the poster fields; item content, Timestamp, comments and the To fields
            // are left as they are.
            // This runs before the direct copies, which overwrite the first and last names it
            // re-splits from "First Last": first "Mary Ann" with last "Lee" stays "Mary Ann" and "Lee".
            UserName = listItem.UserName;
            UserFirstName = listItem.UserFirstName;
            UserID = listItem.UserID;
            UserLastName = listItem.UserLastName;
            UserLink = listItem.UserLink;
            UserMiddleName = listItem.UserMiddleName;
            UserPicture = listItem.UserPicture;
        }

        /// <summary>
        /// To the string.
        /// </summary>
        /// <returns>Friendly string.</returns>
        public override string ToString()
        {
            // Gives, for example, "Ann Lee | status".
            return UserDisplayName + " | " + ItemType;
        }
    }
}
