/*
 * Represents one Facebook activity-feed entry on top of the shared ListItem base, adding a like
 * count, a source, links and a page flag. Equals decides whether two entries describe the same
 * activity, so duplicates can be recognised, and CompareTo orders entries with higher SortOrder
 * first, then by ItemType, then by UserID. Both methods log any exception and return a fixed
 * result instead of throwing.
 */
using ActivityFeed.Base;
using System;
using System.Windows.Forms;

namespace ActivityFeed.SocialNetworks.Facebook
{
    public class FacebookItem : ListItem
    {
        #region Public Property

        /// <summary>
        /// Like count, set by the caller; neither Equals nor CompareTo reads it.
        /// </summary>
        public int ItemLikes { get; set; }

        public string ItemSource { get; set; }

        public string ItemLinkPost { get; set; }

        public string ItemLinkWallToWall { get; set; }

        public bool ItemIsFromPage { get; set; }

        #endregion Public Property

        #region Constructor

        public FacebookItem(string uid, string FirstName, string LastName, string ActivityType, long Timestamp) : base(uid, FirstName, LastName, ActivityType, Timestamp)
        {
        }

        public FacebookItem(string uid, string FirstName, string LastName, string ActivityType) : base(uid, FirstName, LastName, ActivityType)
        {
        }

        public FacebookItem(string ActivityType, string ActivityTypeMessage)
        {
        }

        public FacebookItem()
        {
        }

        #endregion Constructor

        #region Public Method

        public override bool Equals(object obj)
        {
            // Only the exact same runtime type can match, so a subclass instance compared with a
            // FacebookItem gives false in either direction.
            if (obj != null && this.GetType() == obj.GetType())
            {
                try
                {
                    FacebookItem item = (FacebookItem)obj;

                    // The type check ignores case, so "Photo" and "photo" pass this step as the
                    // same type.
                    if (item.ItemType != null && item.ItemType.Equals(this.ItemType, StringComparison.OrdinalIgnoreCase))
                    {
                        if (item.UserID == this.UserID)
                        {
                            if (item.Timestamp == this.Timestamp)
                            {
                                //if picture then comparing Item Id as well only if its Uploaded Photoes.
                                if (item.ItemType == "photo")
                                {
                                    if (item.ItemId == this.ItemId)
                                        return true;

                                    return false;
                                }
                                else if (item.ItemType == "comment")
                                {
                                    if (item.ItemId == this.ItemId)
                                        return true;

                                    return false;
                                }
                                else
                                {
                                    // Any other type matches on type, user and timestamp alone;
                                    // two "status" entries from one user at timestamp 1000 are
                                    // equal whatever their links or likes.
                                    return true;
                                }
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    // A failed cast or comparison is logged and treated as not equal.
                    Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public override int CompareTo(object obj)
        {
            try
            {
                ListItem o = (ListItem)obj;

                // The reversed sign puts higher SortOrder first: this at 5 against obj at 3
                // returns -1, so this sorts before obj.
                if (this.SortOrder < o.SortOrder)
                    return 1;
                else if (this.SortOrder > o.SortOrder)
                    return -1;

                // With equal SortOrder, order falls to ItemType, then to UserID when the types
                // match.
                int result = this.ItemType.CompareTo(o.ItemType);

                if (result == 0)
                {
                    result = this.UserID.CompareTo(o.UserID);
                    return result;
                }

                return result;
            }
            catch (Exception ex)
            {
                // Any failure, such as obj not being a ListItem or this ItemType being null, is
                // logged and this item sorts before obj.
                Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
                return -1;
            }
        }

        #endregion Public Method
    }
}
