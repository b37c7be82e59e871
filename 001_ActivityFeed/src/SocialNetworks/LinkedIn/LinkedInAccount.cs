/*
 * Describes a LinkedIn member as an Account tagged with the network code "li", extended by
 * free-text profile fields such as headline and industry.
 */
using ActivityFeed.Base;

namespace ActivityFeed.SocialNetworks.LinkedIn
{
    /// <summary>A LinkedIn member with the profile parts LinkedIn adds.</summary>
    public class LinkedInAccount : Account
    {
        public LinkedInAccount()
        {
            SocialNetwork = "li";
        }

        public string Headline { get; set; }
        public string Specialties { get; set; }
        public string Experience { get; set; }
        public string Industry { get; set; }
        public string CurrentCountry { get; set; }
    }
}
