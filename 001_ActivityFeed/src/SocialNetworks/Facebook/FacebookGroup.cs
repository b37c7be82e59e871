using System;
using System.Drawing;

using ActivityFeed.Base;

namespace ActivityFeed.SocialNetworks.Facebook
{
    /// <summary>
    /// A facebook group class
    /// </summary>
    public class FacebookGroup : FacebookItem
    {
                /// <summary>
        /// Returns the string representation of the last update time
        /// </summary>
        public string LastUpdate 
        { 
            // Formats the timestamp as local short date, " @ ", then local short time; the value
            // given to the setter is stored but never read here.
            get {
                    DateTime updated = this.Timestamp;
                    DateTime time = updated.ToLocalTime();
                    return time.ToShortDateString() + " @ " + Timestamp.ToLocalTime().ToShortTimeString();
                } 
            set
            {
                lastUpdate = value;
            }
        }
         string lastUpdate;

        public FacebookGroup() : base() { }

        public FacebookGroup(string uid, string FirstName, string LastName, string ActivityType, long Timestamp) : base(uid, FirstName, LastName, ActivityType, Timestamp)
        {
        }

        public FacebookGroup(string uid, string FirstName, string LastName, string ActivityType) : base(uid, FirstName, LastName, ActivityType)
        {
        }
        /// <summary>
        /// Bitmap representing the group's picture
        /// </summary>
        public Bitmap Picture { get; set; }

        /// <summary>
        /// The size of the picture bitmap
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// The same ItemId means equal whatever the timestamps; otherwise groups order by
        /// timestamp, oldest first. Any other type gives -1, and a null obj throws.
        /// </summary>
        public override int CompareTo(Object obj)
        {
            if (this.GetType() == obj.GetType())       //We don't need the full check here
            {
                if(this.ItemId.Equals(((FacebookGroup)obj).ItemId))
                    return 0;
                else
                    return this.Timestamp.CompareTo(((FacebookGroup)obj).Timestamp);
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Equality rests on ItemId through CompareTo. GetHashCode is not overridden here, so
        /// hashed collections may not group equal items together.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this.GetType() == obj.GetType())       //We don't need the full check here
            {
                if (this.CompareTo(obj) == 0 )
                    return true;

                return false;
            }
            return false;
        }

        public override string ToString()
        {
            return this.ItemName;
        }


    }
}
