using System;
using System.Xml.Serialization;
using System.Drawing;


namespace ActivityFeed.SocialNetworks.Facebook
{
	/// <summary>
	/// Objekt zum die Daten eines Facebook Fotoalbums zu speichern.
	/// </summary>
	public class FacebookAlbum : FacebookItem
	{
		#region Properties
		/// <summary>
		/// Titelbild
		/// </summary>
		public Bitmap Cover { get; set; }

		/// <summary>
		/// Anzahl der Fotos
		/// z. b. "234"
		/// </summary>
		public string Size { get; set; }

		/// <summary>
		/// Albumname (optional)
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Name und Anzahl der Fotos
		/// </summary>
		public string NameAndSize { get { return string.Format("{0} ({1})", ItemName, Size); } }

		#endregion


		#region CTORs

		/// <summary>
		/// Ctor
		/// </summary>
		public FacebookAlbum() { }


		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="uid"></param>
		/// <param name="firstname"></param>
		/// <param name="lastname"></param>
		/// <param name="activitytype"></param>
		/// <param name="timestamp"></param>
        public FacebookAlbum(string uid, string FirstName, string LastName, string ActivityType, Int64 Timestamp)
            : base(uid, FirstName, LastName, ActivityType, Timestamp)
        {
            // Albums built with a timestamp sort by that timestamp.
            this.SortOrder = this.Timestamp;
        }


		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="uid"></param>
		/// <param name="firstname"></param>
		/// <param name="lastname"></param>
		/// <param name="activitytype"></param>
        public FacebookAlbum(string uid, string FirstName, string LastName, string ActivityType)
            : base(uid, FirstName, LastName, ActivityType)
        { }


		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="activitytype"></param>
		/// <param name="activitytypemessage"></param>
        public FacebookAlbum(string ActivityType, string ActivityTypeMessage)
            : base(ActivityType, ActivityTypeMessage)
        {
            this.SortOrder = this.Timestamp;
        }


		#endregion







		#region Functions

		/// <summary>
		/// Vergleich zweier FacebookAlbum-Objecte
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
            // This instance only supplies the FacebookAlbum type for the check below.
            FacebookAlbum tmpBase = new SocialNetworks.Facebook.FacebookAlbum();

			// Null returns false, and the runtime type must match exactly, so a subclass or
			// another item type with the same ItemId never counts as equal.
			if (obj != null && tmpBase.GetType().Equals(obj.GetType()))
			{
				tmpBase = (FacebookAlbum)obj;
				try
				{
					// Equality rests on ItemId alone, so a renamed album or one with a changed
					// photo count still counts as the same album.
					if (this.ItemId == tmpBase.ItemId)
						return true;
					else
						return false;
				}
				catch (InvalidCastException castEx)
				{
					// An invalid cast is logged and treated as not equal.
					Base.Logger.ErrorInstance.WriteLog(castEx.Message, castEx.StackTrace);
					return false;
				}
			}
			else
				return false;
		}



		/// <summary>
		/// Text-Repräsentation des Objektfalls
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// With ItemName "Holiday" and Size "234" the result ends in "| Holiday | 234".
			return string.Format("{0} | {1} | {2}", this.UserDisplayName, this.ItemName, this.Size);
		}

		#endregion
	}
}
