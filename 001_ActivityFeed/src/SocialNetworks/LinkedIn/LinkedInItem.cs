/*
 * Represents one LinkedIn feed update as a ListItem that can be copied with its own comment list,
 * compared by type, user, time and id, and ordered by SortOrder.
 */
using System;
using ActivityFeed.Base;

namespace ActivityFeed.SocialNetworks.LinkedIn
{
    /// <summary>
    /// An update of the LinkedIn network feed; equal to another one of the same type, user and
    /// time, ordered newest first.
    /// </summary>
    public class LinkedInItem : ListItem, ICloneable
    {
        public LinkedInItem() { }

        public bool IsCommentable { get; set; }

        public object Clone()
        {
            LinkedInItem clone = (LinkedInItem)MemberwiseClone();
            // MemberwiseClone shares the Comments list, so copying the list lets comments be added
            // to or removed from the clone without touching the original; the comment items
            // themselves stay shared.
            clone.Comments = new System.Collections.Generic.List<ListItem>(Comments);
            return clone;
        }

        public override bool Equals(object obj)
        {
            LinkedInItem item = obj as LinkedInItem;
            // The exact-type check keeps a subclass instance from equalling a plain item. ItemType
            // is compared ignoring case, the other fields exactly.
            return item != null && item.GetType() == GetType()
                && string.Equals(item.ItemType, ItemType, StringComparison.OrdinalIgnoreCase)
                && item.UserID == UserID && item.Timestamp == Timestamp && item.ItemId == ItemId;
        }

        public override int GetHashCode()
        {
            return Timestamp.GetHashCode();
        }

        public override int CompareTo(object obj)
        {
            ListItem other = (ListItem)obj;
            // A larger SortOrder sorts first. Ties fall back to an ordinal comparison of ItemType,
            // then UserID.
            if (SortOrder != other.SortOrder) return SortOrder < other.SortOrder ? 1 : -1;
            int m = string.Compare(ItemType, other.ItemType, StringComparison.Ordinal);
            return m != 0 ? m : string.Compare(UserID, other.UserID, StringComparison.Ordinal);
        }
    }
}
