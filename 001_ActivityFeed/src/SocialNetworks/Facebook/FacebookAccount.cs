using System;
using System.Collections.Generic;
using ActivityFeed.Base;

namespace ActivityFeed.SocialNetworks.Facebook
{
    /// <summary>
    /// Profile of one member; per-section timestamps let albums, connections and groups be
    /// refreshed apart from the main profile.
    /// </summary>
    public class FacebookAccount : Account
    {

        /// <summary>
        /// Account constructtor
        /// </summary>
        /// <param name="uid">Uid</param>
        /// <param name="firstName">First name</param>
        /// <param name="lastName">Last name</param>
        public FacebookAccount(string uid, string firstName, string lastName)
            : this()
        {
            // This constructor calls the parameterless one, so SocialNetwork is set
            // and Groups and Albums start as empty lists here.
            this.UserID = uid;
            this.FirstName = firstName;
            this.LastName = lastName;
            // Sets the start to the Unix epoch, 1970-01-01 00:00, so any real update time compares
            // as later.
            this.UpdateTime = new DateTime(1970, 1, 1);
        }

        /// <summary>
        /// Account constructtor
        /// </summary>
        /// <param name="uid">Uid</param>
        public FacebookAccount(string uid)
        {
            this.UserID = uid;
            this.FirstName = "default";
            this.LastName = "default";
            this.UpdateTime = new DateTime(1970, 1, 1);
        }

        /// <summary>
        /// Sets SocialNetwork to "fb" and creates the Groups and Albums
        /// lists.
        /// </summary>
        public FacebookAccount()
        {
            this.SocialNetwork = "fb";
            // new DateTime() is 0001-01-01 00:00 (DateTime.MinValue), earlier than the 1970 value
            // the other constructors give UpdateTime.
            this.UpdateTimeAlbums = new DateTime();
            this.UpdateTimeConnections = new DateTime();
            this.UpdateTimeGroups = new DateTime();
            // Empty lists rather than null, so callers can add or iterate without a null check.
            this.Groups = new List<FacebookGroup>();
            this.Albums = new List<FacebookAlbum>();
        }

        /// <summary>
        /// User's hobbies.
        /// </summary>
        public string Activities { get; set; }

		/// <summary>
		/// The user’s albums 
		/// </summary>
        public List<FacebookAlbum> Albums { get; set; }

        /// <summary>
        /// User's birthday.
        /// </summary>
        public DateTime Birthday { get; set; }

        /// <summary>
        /// User's favorite books.
        /// </summary>
        public string FavouriteBooks { get; set; }

        /// <summary>
        /// User's favorite TV shows.
        /// </summary>
        public string FavouriteTv { get; set; }

        /// <summary>
        /// User's favorite quotes.
        /// </summary>
        public string FavouriteQuotes { get; set; }

        /// <summary>
        /// User's favorite music.
        /// </summary>
        public string FavouriteMusic { get; set; }

        /// <summary>
        /// User's favorite movies.
        /// </summary>
        public string FavouriteMovies { get; set; }

        /// <summary>
        /// User's gender.
        /// </summary>
        public string Gender { get; set; }

        /// <summary>
        /// Groups of the user
        /// </summary>
        public List<FacebookGroup> Groups { get; set; }

        /// <summary>
        /// Pages relating to the user
        /// </summary>
        public string Likes { get; set; }

        /// <summary>
        /// User's notes.
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        /// User's relationship statuses.
        /// </summary>
        public string RelationshipStatus { get; set; }
        
        /// <summary>
        /// Last time when account albums were  updated
        /// </summary>
        public DateTime UpdateTimeAlbums { get; set; }

        /// <summary>
        /// Last time when account connections were  updated
        /// </summary>
        public DateTime UpdateTimeConnections { get; set; }

        /// <summary>
        /// Last time when account groups were updated
        /// </summary>
        public DateTime UpdateTimeGroups { get; set; }

    }
}
