using System;
using System.Collections.Generic;
using System.Drawing;

namespace ActivityFeed.Base
{
    /// <summary>
    /// One person's account in one social network, with the profile parts the feed shows.
    /// Two accounts are equal when network and user id are.
    /// </summary>
    public class Account
    {
        public Account()
        {
            ActivityList = new List<ListItem>();
            WorkInfo = new List<WorkInfo>();
            WorkInfoPast = new List<WorkInfo>();
            EducationInfo = new List<EducationInfo>();
            UpdateTime = new DateTime(1970, 1, 1);
        }

        public string UserID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string Name { get; set; }
        /// <summary>The name shown in lists; first and last name unless set.</summary>
        public string DisplayName
        {
            get { return displayName ?? string.Format("{0} {1}", FirstName, LastName).Trim(); }
            set { displayName = value; }
        }
        private string displayName;
        public string ProfileUrl { get; set; }
        public string PictureURL { get; set; }
        public string UserSquarePictureURL { get; set; }
        public Bitmap Picture { get; set; }
        public Bitmap SnIndicator { get; set; }
        public Bitmap SexPicture { get; set; }
        public bool IsMe { get; set; }
        /// <summary>Network key: "fb", "li" or "tw".</summary>
        public string SocialNetwork { get; set; }
        public List<ListItem> ActivityList { get; set; }
        public List<WorkInfo> WorkInfo { get; set; }
        public List<WorkInfo> WorkInfoPast { get; set; }
        public List<EducationInfo> EducationInfo { get; set; }
        public string AboutMe { get; set; }
        public string Interests { get; set; }
        public string CurrentCity { get; set; }
        public string HometownCity { get; set; }
        public string CurrentStatus { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string Employer { get; set; }
        public string Position { get; set; }
        public string Links { get; set; }
        public string Events { get; set; }
        public DateTime UpdateTime { get; set; }
        /// <summary>True when the account is linked with a contact of the host (GartarelID).</summary>
        public bool Connected { get; set; }
        /// <summary>OID of the host's contact this account is linked with.</summary>
        public string GartarelID { get; set; }

        public override bool Equals(object obj)
        {
            Account other = obj as Account;
            return other != null && other.SocialNetwork == SocialNetwork && other.UserID == UserID;
        }

        public override int GetHashCode()
        {
            return (UserID ?? "").GetHashCode();
        }
    }
}
