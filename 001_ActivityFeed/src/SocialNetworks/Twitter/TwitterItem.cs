/*
 * Twitter-specific list entry that defines identity and sort order for ListItem. Equals treats two
 * entries as the same when they share runtime type, item type (ignoring case), user ID and
 * timestamp. CompareTo orders by descending SortOrder, then item type, then user ID, without
 * looking at the timestamp. Both methods log any exception through the error logger and fall back
 * to false or -1. UpdateDetailsFromUser copies display fields from a TwitterAccount.
 */
using System;

using ActivityFeed.Base;
using System.Web;
using System.Windows.Forms;

namespace ActivityFeed.SocialNetworks.Twitter
{
    internal class TwitterItem : ListItem
    {
        /// <summary>
        /// Compare twitter items based on item type, user identifier and timestamp. item type and timestamp should be unique on twitter
        /// </summary>
        /// <param name="obj">must be twitter item or method will return false</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Exact type match, so an entry of a derived type never equals a plain TwitterItem.
            if (obj != null && this.GetType() == obj.GetType())
            {
                try
                {
                    TwitterItem item = (TwitterItem)obj;

                    // A null ItemType on the other item gives false, even when this item's
                    // ItemType is null too.
                    if (item.ItemType != null && item.ItemType.Equals(this.ItemType, StringComparison.OrdinalIgnoreCase))
                    {
                        if (item.UserID == this.UserID)
                        {
                            if (item.Timestamp == this.Timestamp)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    ActivityFeed.Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Use this method in order to order the twitter items by sort order, item type and user
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override int CompareTo(object obj)
        {
            try
            {
                // A non-ListItem argument throws here and a null one on the next line; both land
                // in the catch and return -1.
                ListItem otherItem = (ListItem)obj;

                // first order by sort order

                if (this.SortOrder < otherItem.SortOrder)
                {
                    // Higher SortOrder sorts first: this 5 against other 3 returns -1, placing
                    // this item earlier.
                    return 1;
                }
                else if (this.SortOrder > otherItem.SortOrder)
                {
                    return -1;
                }
                else
                {

                    // Uses string.CompareTo, which is case-sensitive and culture-aware, unlike the
                    // ignore-case test in Equals; a null ItemType on this item throws and returns
                    // -1.
                    int m = this.ItemType.CompareTo(otherItem.ItemType);

                    if (m == 0)
                    {
                        m = this.UserID.CompareTo(otherItem.UserID);
                        return m;
                    }
                    else
                    {
                        return m;
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityFeed.Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// Overwrites the entry's user fields; ItemName takes the account's Name, and UserPicture
        /// takes the picture URL rather than an image.
        /// </summary>
        internal void UpdateDetailsFromUser(TwitterAccount twa)
        {
            UserFirstName = twa.FirstName;
            UserLastName = twa.LastName;
            UserLink = twa.ProfileUrl;
            UserMiddleName = twa.MiddleName;
            ItemName = twa.Name;
            UserPicture = twa.PictureURL;
        }
    }
}
