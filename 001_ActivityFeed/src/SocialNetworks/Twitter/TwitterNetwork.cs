/*
 * Connects to Twitter and turns its JSON answers into the feed's accounts and list items. Connect
 * must succeed first: it either reloads the stored token pair or runs the OAuth request-token,
 * authorize and access-token steps, then reads the signed-in user and saves the session. Reads go
 * through ReadTimeline and ToAccount, which map tweets and users to TwitterItem and
 * TwitterAccount; writes go through Post, which first tests reachability. The last home timeline
 * and contact list are cached in fields so the WithoutWebRequest methods answer without network
 * calls, and Logout clears them together with the session file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Web;
using ActivityFeed.Base;
using ActivityFeed.SocialNetworks.Twitter.Connection;
using Newtonsoft.Json.Linq;

namespace ActivityFeed.SocialNetworks.Twitter
{
    /// <summary>
    /// Twitter through its REST API 1.1 (JSON) with OAuth 1.0a: the signed-in user, the users
    /// followed (contacts), the home timeline (activities), tweets, replies, favourites and
    /// direct messages. The session (token secret, token) is kept in the file cookieTw.
    /// </summary>
    public class TwitterNetwork : SocialNetwork
    {
        /// <summary>
        /// Replaced by a new instance on every Connect and Logout, so no token carries over from an
        /// earlier session.
        /// </summary>
        private OAuthTwitter oauth = new OAuthTwitter();
        private TwitterAccount connectedUser;
        /// <summary>
        /// Holds the last successfully read home timeline; a later failed read leaves it in place.
        /// </summary>
        private List<ListItem> activities = new List<ListItem>();

        public TwitterNetwork()
        {
            Name = "Twitter";
            ConnectionTestPath = Tools.HostOf(Tools.TwitterApiAddress);
            // Starts at the Unix epoch and moves to the current time only after a home timeline
            // read succeeds.
            LastUpdateTime = new DateTime(1970, 1, 1);
            cookieName = "cookieTw";
            // A null DataPath makes Path.Combine return the bare file name, which is relative to
            // the working directory.
            cookiePathAndFileName = Path.Combine(Tools.DataPath ?? "", cookieName);
            // A login is needed unless sessions may be stored and a session file already exists.
            LoginRequired = !(UserOptions.STORETWITTERSESSION && File.Exists(cookiePathAndFileName));
        }

        private string Api(string path)
        {
            // For "friends/list.json?count=200" this yields TwitterApiAddress +
            // "/1.1/friends/list.json?count=200".
            return Tools.TwitterApiAddress + "/1.1/" + path;
        }

        public override bool Connect()
        {
            if (!TestInternetConnection(ConnectionTestPath, UserOptions.NETWORKTIMEOUT, "tw.Connect")) return false;
            try
            {
                oauth = new OAuthTwitter();
                // The file holds the token secret on its first line and the token on its second,
                // the order StoreSession writes. A file with fewer lines throws here and ends in
                // the catch, which sets LoginRequired.
                if (!LoginRequired && File.Exists(cookiePathAndFileName))
                {
                    string[] lines = File.ReadAllLines(cookiePathAndFileName);
                    oauth.TokenSecret = lines[0];
                    oauth.Token = lines[1];
                }
                else
                {
                    oauth.getRequestToken();
                    // When authorization can't finish without the user, a dialog collects the
                    // token and verifier; a null token from the dialog keeps the request token.
                    if (!oauth.AuthorizeWithoutWindow())
                    {
                        using (AuthorizeWindow window = new AuthorizeWindow(oauth, this))
                        {
                            window.ShowDialog();
                            oauth.Token = window.Token ?? oauth.Token;
                            oauth.Verifier = window.Verifier;
                        }
                    }
                    // Exchanges the authorized request token for the token every later call uses.
                    oauth.getAccessToken();
                }
                // verify_credentials both checks that the tokens work and returns the signed-in
                // user; any failure lands in the catch and forces a new login.
                JObject me = JObject.Parse(oauth.APIWebRequest("GET", Api("account/verify_credentials.json"), null));
                connectedUser = ToAccount(me);
                connectedUser.IsMe = true;
                ConnectedUserID = connectedUser.UserID;
                LoginRequired = false;
                Connected = true;
                // Runs after LoginRequired is cleared, because StoreSession writes nothing while
                // it is true.
                StoreSession();
                return true;
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace, "tw.Connect()");
                LoginRequired = true;
                Connected = false;
                return false;
            }
        }

        public override void Logout()
        {
            Connected = false;
            LoginRequired = true;
            oauth = new OAuthTwitter();
            connectedUser = null;
            ConnectedUserID = "0";
            AccountList = new List<Account>();
            activities = new List<ListItem>();
            // Deleting the file means a later TwitterNetwork starts with LoginRequired set instead
            // of reusing the old tokens.
            if (File.Exists(cookiePathAndFileName)) File.Delete(cookiePathAndFileName);
        }

        public override void StoreSession()
        {
            // Writes nothing while a login is needed, without a token, or when storing is off. The
            // line order must match what Connect reads.
            if (!LoginRequired && !string.IsNullOrEmpty(oauth.Token) && UserOptions.STORETWITTERSESSION)
                File.WriteAllLines(cookiePathAndFileName, new[] { oauth.TokenSecret, oauth.Token });
        }

        public override Account GetConnectedUser()
        {
            return connectedUser;
        }

        public override List<Account> GetContactListUpdates()
        {
            try
            {
                // Only this one request is made, so at most 200 followed users arrive.
                JObject answer = JObject.Parse(oauth.APIWebRequest("GET", Api("friends/list.json?count=200"), null));
                List<Account> list = new List<Account>();
                // The signed-in user heads the list, so the contacts include them.
                if (connectedUser != null) list.Add(connectedUser);
                foreach (JObject user in answer["users"]) list.Add(ToAccount(user));
                // AccountList is replaced only after the whole answer is mapped; on failure, the
                // previous list is returned.
                AccountList = list;
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace, "tw.GetContactListUpdates()");
            }
            return AccountList;
        }

        public override List<Account> GetContactListWithoutWebRequest()
        {
            return AccountList;
        }

        public override List<ListItem> GetActivities()
        {
            return GetActivities(UserOptions.MAXACTIVITYDAYS);
        }

        public override List<ListItem> GetActivities(int relatedDays)
        {
            // Tweets older than relatedDays before now are dropped. For example, with 7 and a call
            // at noon, anything before noon seven days earlier is skipped.
            List<ListItem> items = ReadTimeline(Api("statuses/home_timeline.json?count=200"), DateTime.Now.AddDays(-relatedDays));
            // A null result means the read failed, so the cached activities and LastUpdateTime
            // stay as they were.
            if (items != null)
            {
                activities = items;
                LastUpdateTime = DateTime.Now;
            }
            return activities;
        }

        public override List<ListItem> GetActivitiesFromUser(string userid)
        {
            // DateTime.MinValue keeps every tweet. A failed read yields an empty list instead of
            // null, and the home timeline cache is not touched.
            return ReadTimeline(Api("statuses/user_timeline.json?user_id=" + HttpUtility.UrlEncode(userid)), DateTime.MinValue) ?? new List<ListItem>();
        }

        public override List<ListItem> GetActivitiesWithoutWebRequest()
        {
            return activities;
        }

        public override bool SetStatus(string s)
        {
            // The text goes into the query string, escaped with EscapeDataString so spaces,
            // ampersands and other reserved characters survive.
            return Post("statuses/update.json?status=" + Uri.EscapeDataString(s));
        }

        /// <summary>A reply to the tweet.</summary>
        public override bool AddComment(string message, string post_id)
        {
            return Post("statuses/update.json?status=" + Uri.EscapeDataString(message) + "&in_reply_to_status_id=" + post_id);
        }

        /// <summary>Marks the tweet as favourite, or takes the mark back.</summary>
        public override bool LikeIt(bool like, string post_id)
        {
            return Post((like ? "favorites/create.json?id=" : "favorites/destroy.json?id=") + post_id);
        }

        /// <summary>Sends the text as direct message to each user; true when all were sent.</summary>
        public bool DirectMessage(List<string> userIds, string text)
        {
            // Starts false for a null or empty list, so no recipients counts as not sent. The &=
            // operator does not short-circuit, so after one failure the rest are still sent.
            bool sent = userIds != null && userIds.Count > 0;
            foreach (string id in userIds ?? new List<string>())
                sent &= Post("direct_messages/new.json?user_id=" + Uri.EscapeDataString(id) + "&text=" + Uri.EscapeDataString(text));
            return sent;
        }

        public override void UpdateConnections(string userid)
        {
            // userid plays no part; the whole followed list is reloaded.
            GetContactListUpdates();
        }

        public override Account GetUser(string UserId)
        {
            // Known contacts are answered from the cached list. Only unknown ids cost an API call,
            // and that result is not added to the cache.
            foreach (Account account in AccountList)
                if (account.UserID == UserId) return account;
            try
            {
                return ToAccount(JObject.Parse(oauth.APIWebRequest("GET", Api("users/show.json?user_id=" + HttpUtility.UrlEncode(UserId)), null)));
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace, "tw.GetUser()");
                return null;
            }
        }

        private bool Post(string pathAndQuery)
        {
            // Every write first tests that the API host is reachable and returns false without a
            // request when it isn't.
            if (!TestInternetConnection(ConnectionTestPath, UserOptions.NETWORKTIMEOUT, "tw.Post")) return false;
            try
            {
                // Any non-empty answer body counts as success and an empty one as failure;
                // exceptions are logged and give false.
                return !string.IsNullOrEmpty(oauth.APIWebRequest("POST", Api(pathAndQuery), null));
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace, "tw.Post(" + pathAndQuery + ")");
                return false;
            }
        }

        /// <summary>The tweets of a timeline newer than the date; null when it can't be read.</summary>
        private List<ListItem> ReadTimeline(string url, DateTime since)
        {
            try
            {
                List<ListItem> items = new List<ListItem>();
                foreach (JObject tweet in JArray.Parse(oauth.APIWebRequest("GET", url, null)))
                {
                    TwitterItem item = new TwitterItem();
                    item.ItemType = "tweet";
                    item.ItemId = (string)tweet["id_str"];
                    item.ItemMessage = (string)tweet["text"];
                    // The pattern follows Twitter's created_at layout of weekday, month, day,
                    // time, offset and year. Because zzz reads the offset, the result is converted
                    // to local time. SortOrder gets the same value.
                    item.Timestamp = item.SortOrder = DateTime.ParseExact((string)tweet["created_at"],
                        "ddd MMM dd HH:mm:ss zzz yyyy", CultureInfo.InvariantCulture);
                    // Tweets older than since are skipped before their user is mapped.
                    if (item.Timestamp < since) continue;
                    TwitterAccount user = ToAccount((JObject)tweet["user"]);
                    item.UserID = user.UserID;
                    item.UpdateDetailsFromUser(user);
                    // The link is the author's profile URL followed by /status/ and the tweet id.
                    item.ItemLink = user.ProfileUrl + "/status/" + item.ItemId;
                    items.Add(item);
                }
                // List.Sort orders by the items' own CompareTo. Any exception while parsing or
                // sorting yields null, so one malformed tweet drops the whole timeline.
                items.Sort();
                return items;
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace, "tw.ReadTimeline()");
                return null;
            }
        }

        private static TwitterAccount ToAccount(JObject user)
        {
            TwitterAccount account = new TwitterAccount();
            account.UserID = (string)user["id_str"];
            account.ScreenName = (string)user["screen_name"];
            // Name falls back to the screen name when missing.
            account.Name = (string)user["name"] ?? account.ScreenName;
            // The limit of 2 keeps everything after the first space as the last name: "A B C"
            // gives "A" and "B C", and a one-word name leaves LastName empty.
            string[] names = (account.Name ?? "").Split(new[] { ' ' }, 2);
            account.FirstName = names[0];
            account.LastName = names.Length > 1 ? names[1] : "";
            account.DisplayName = account.Name;
            account.PictureURL = (string)user["profile_image_url"];
            account.ProfileUrl = "https://twitter.com/" + account.ScreenName;
            // When the user object has no status, CurrentStatus stays null.
            account.CurrentStatus = user["status"] != null ? (string)user["status"]["text"] : null;
            account.AboutMe = (string)user["description"];
            account.CurrentCity = (string)user["location"];
            account.SnIndicator = Properties.Resources.indicator_tw_16;
            return account;
        }
    }
}
