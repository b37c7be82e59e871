/*
 * Wraps the Facebook Graph API and the older REST endpoint. Every read builds a URL carrying the
 * access token, fetches the reply through Tools, turns the JSON into XML with Json.NET and walks
 * the nodes by name to fill accounts, feed items, groups, albums or comments. Publishing and
 * messaging send form parameters to per-target URLs. Profile pictures are cached as PNG files and
 * returned as file URLs. AccessToken must be set, through Connect or directly, before any request,
 * and CurrentUser must be set, by CheckConnection, GetUserInfo's callers or GetContactList, before
 * GetGroups or GetAlbums read it.
 */
using System;
using System.IO;
using System.Web;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using ActivityFeed.Base;
using Newtonsoft.Json;

namespace ActivityFeed.SocialNetworks.Facebook.Connection {
  /// <summary>
  /// Represents a facilitator class for communicating with Facebook.
  /// </summary>
  public class GraphAPI {
    /// <summary>
    /// Picks the format name that Fql puts in its query string: Json gives "json", every other
    /// value gives "xml".
    /// </summary>
    public enum ResponseType {
      Xml, Json
    }

    /// <summary>
    /// Static, so one flag covers all instances; each constructor call resets it to false. When
    /// true, unknown account properties and bad "persistent" values are written to the info log.
    /// </summary>
    public static bool DEBUG { get; private set; }
    /// <summary>
    /// Appended as access_token to every request; Publish, Search and SendPrivateMessage return
    /// early when it is null or empty.
    /// </summary>
    public string AccessToken { get; set; }
    public bool ExtendedPermissionsRequired { get; private set; }
    /// <summary>
    /// Filled by CheckConnection and GetContactList. GetGroups and GetAlbums compare against it, so
    /// one of those must have run first.
    /// </summary>
    public FacebookAccount CurrentUser { get; private set; }
    #region Mappings
    /// <summary>
    /// Read requests. GetMethod turns each value into the URL path segment after the object id;
    /// user and none have no case there and give an empty segment.
    /// </summary>
    public enum GraphRequest {
      friends, home, feed, likes, movies, books, notes, photos, albums, videos,
      events, groups, attending, me, user, none
    }
    /// <summary>
    /// Write targets. The Publish overloads map each value through GetMethod(GraphPublish) to the
    /// path segment the parameters are posted to.
    /// </summary>
    public enum GraphPublish {
      feed, comments, likes, notes, links, events, attending, maybe, declined, albums, photos, delete
    }
    public enum PictureType {
      square, small, large, thumbnail, album
    }
    public enum ExtPermissions {
      publish_stream, create_event, email, read_stream, user_status, read_mailbox, user_photos, user_photo_video_tags, user_events, user_groups, user_notes, user_likes, user_about_me, user_birthday, user_activities, user_interests, user_relationships, user_education_history, user_religion_politics, user_work_history, user_hometown, user_location, read_friendlists, read_insights, friends_about_me, friends_activities, friends_birthday, friends_education_history, friends_events, friends_groups, friends_hometown, friends_interests, friends_likes, friends_location, friends_notes, friends_online_presence, friends_photo_video_tags, friends_photos, friends_relationships, friends_religion_politics, friends_status, friends_videos, friends_website, friends_work_history
    }
    /// <summary>
    /// Enum names are written into the fields parameter exactly as declared, so each name must
    /// match a Graph field name.
    /// </summary>
    public enum QueryFields {
      id, first_name, last_name, name, link, about, birthday, work, education, email, website, hometown, location, gender, relationship_status, picture, activities, interests, music, books, movies, television, updated_time, all, members, description, size, privacy, venue, owner, comments
    }
    #endregion

    /// <summary>
    /// Initiates required properties
    /// </summary>
    public GraphAPI() {
      // DEBUG is static, so constructing any instance turns debug logging off for all of them.
      DEBUG = false;
      ExtendedPermissionsRequired = true;
    }
    /// <summary>
    /// Starts the authentication world with Facebook.
    /// </summary>
    /// <returns>true if the connection was established successfully, false otherwise</returns>
    public bool Connect() {
      // ShowDialog blocks until the login window closes, so the token is read only after the user
      // has finished or cancelled.
      authWindow _auth = new authWindow();
      _auth.ShowDialog();
      AccessToken = _auth.access_token;
      // A cancelled or failed login leaves the token empty, and no request is sent.
      if (string.IsNullOrEmpty(AccessToken)) return false;
      // A token alone is not trusted: a user lookup must succeed, and as a side effect that lookup
      // sets CurrentUser.
      if (CheckConnection()) return true;
      return false;
    }

    /// <summary>
    /// Requests all available Extended Permissions which are required by this Application
    /// to get full informations about current Facebook user, user's friends and user's activities.
    /// </summary>
    /// <remarks>
    /// NOTE: some informations are not available e.g. mobile phone numbers, [...]
    /// </remarks>
    public static void RequestAllExtendedPermissions() {
      // List until Facebook raises the limit of parmeters of one request
      string[] extPerms = new string[] { 
        "publish_stream,create_event,read_mailbox,read_friendlists,sms",
        "email,read_stream,user_status,user_photos,user_photo_video_tags,user_events,user_groups,user_notes,user_likes",
        "user_about_me,user_birthday,user_activities,user_interests,user_relationships,user_education_history,user_religion_politics,user_work_history,user_hometown,user_location,read_insights",
        "friends_about_me,friends_activities,friends_birthday,friends_education_history,friends_events,friends_groups,friends_hometown,friends_interests,friends_likes,friends_location,friends_notes,friends_online_presence",
        "friends_photo_video_tags,friends_photos,friends_relationships,friends_religion_politics,friends_status,friends_videos,friends_website,friends_work_history"
      };
      // Each group opens its own modal window, one after another, so the user confirms five
      // dialogs in sequence.
      foreach (string ExtendedPermission in extPerms) {
        //Prompt user to extend permissions - needed for some API calls like wall posts.
        authWindow _auth = new authWindow(ExtendedPermission);
        _auth.ShowDialog();
      }
    }

    /// <summary>
    /// Checks if the current Facebook connection is enabled.
    /// </summary>
    /// <returns>true if the the currently connection is enabled, false otherwise</returns>
    public bool CheckConnection() {
      // With no id, GetUserInfo asks for "me", so a working token gives back the signed-in user.
      FacebookAccount fba = GetUserInfo();
      if (fba != null && fba != new FacebookAccount()) {
        CurrentUser = fba;
        return true;
      }
      return false;
    }
    /// <summary>
    /// Gets all Facebook friends of the authenticated user. 
    /// </summary>
    /// <returns>List of all Facebook friends of the authenticated user. </returns>
    public List<Account> GetContactList() {
      List<Account> result = new List<Account>();
      try {
        // Requests me/friends with the shared default field list from GetFields.
        string StringfromXML = GetJSONFromGraphAPI("me", GraphRequest.friends);
        if (!string.IsNullOrEmpty(StringfromXML)) {
          // Json.NET needs a single root element, so the reply is wrapped in "friends". The first
          // child of the document is that root, and each of its children becomes one account.
          XmlDocument doc = JsonConvert.DeserializeXmlNode(StringfromXML, "friends");
          XmlNodeList friends = doc.ChildNodes[0].ChildNodes;
          foreach (XmlNode account in friends) {
            FacebookAccount fba = CreateFacebookAccountFromXML(account);
            result.Add(fba);
          }
        }
      } catch (Exception ex) {
          // Any failure while reading or parsing the friend list is dropped here, and the method
          // goes on to add the current user.
          ex.ToString(); 
      }
      // Also refreshes CurrentUser. The signed-in user is appended as the last entry of the list
      // unless the lookup failed or gave the id "0".
      CurrentUser = GetUserInfo();
      if (CurrentUser != null && CurrentUser != new FacebookAccount() && CurrentUser.UserID != "0")
        result.Add(CurrentUser);
      return result;
    }
    /// <summary>
    /// Gets informations for current user.
    /// </summary>
    /// <returns> A FacebookAccount object containing user related informations</returns>>
    public FacebookAccount GetUserInfo() {
      // A null id makes the next overload request "me" and mark the result as the current user.
      return GetUserInfo(null);
    }
    /// <summary>
    /// Gets informations for given user by UserId.
    /// </summary>
    /// <param name="UserId">User-id of the user you would like to get the information from.</param>
    /// <returns> A FacebookAccount object containing user related informations</returns>>
    public FacebookAccount GetUserInfo(string UserId) {
      // Stays empty when UserId is "0", so no request is sent and fba stays the newly constructed
      // account.
      string StringFromXML = "";
      FacebookAccount fba = new FacebookAccount();
      if (string.IsNullOrEmpty(UserId)) {
        // Null or empty ids are sent as "me" by GetJSONFromGraphAPI. GraphRequest.user gives an
        // empty method segment, so the URL reads {graph}/me/?access_token=...&fields=...
        StringFromXML = GetJSONFromGraphAPI(null, GraphRequest.user);
      } else if (UserId != "0") {
        StringFromXML = GetJSONFromGraphAPI(UserId, GraphRequest.user);
      }
      if (!string.IsNullOrEmpty(StringFromXML)) {
        XmlDocument doc = JsonConvert.DeserializeXmlNode(StringFromXML, "user");
        // The root "user" element holds the profile's properties directly, so it is passed to the
        // account builder as one account node.
        fba = CreateFacebookAccountFromXML(doc.FirstChild);
      }
      if (fba != null && fba != new FacebookAccount()) {
        // Only the no-id call marks the account as the signed-in user, even if an explicit id
        // happens to belong to that user.
        if (string.IsNullOrEmpty(UserId)) {
          // Is Current User
          fba.SnIndicator = Properties.Resources.indicator_fb_me_16;
          fba.IsMe = true;
        }
        return fba;
      }
      return null;
    }
    /// <summary>
    /// Gets all news of the authenticated user within a range in the past.
    /// </summary>
    /// <param name="relatedDays">The amount of days in the past from today.</param>
    /// <returns>Get a list of all news within a range in the past</returns>
    public List<ListItem> GetHome(int relatedDays) {
      // Get latest date (today) and subtract given days to find lower limit for retrieving
      DateTime startdate = DateTime.Today.AddDays(-relatedDays);
      string startdateStr = startdate.ToString("yyyy-MM-dd");
      string TZ0 = "0" + TimeZone.CurrentTimeZone.GetUtcOffset(startdate).Hours.ToString();
      string TZ1 = "0" + TimeZone.CurrentTimeZone.GetUtcOffset(startdate).Minutes.ToString();
      if (TZ0.Length > 2) TZ0 = TZ0.Substring(1);
      if (TZ1.Length > 2) TZ1 = TZ1.Substring(1);
      startdateStr = string.Format("{0}T00:00:00+{1}:{2}", startdateStr, TZ0, TZ1);
      // The since parameter is a Unix timestamp of local midnight relatedDays ago, converted to
      // UTC. With relatedDays 0 it is today's local midnight.
      int sinceTimeStamp = Tools.ConvertToUnixTimestamp(startdate.ToUniversalTime());
      // Create result
      List<ListItem> result = new List<ListItem>();
      // Caps the reply at 500 entries, for example "&limit=500&since=1300000000". The leading "&"
      // lets GetJSONFromGraphAPI append it unchanged.
      string fields = string.Format("&limit={0}&since={1}", 500, sinceTimeStamp);
      string StringFromXML = GetJSONFromGraphAPI("me", GraphRequest.home, null, fields);
      // Fill result
      if (!string.IsNullOrEmpty(StringFromXML)) {
        XmlDocument doc = JsonConvert.DeserializeXmlNode(StringFromXML, "wall");
        XmlNodeList activities = doc.ChildNodes[0].ChildNodes;
        // Go through feed
        foreach (XmlNode o in activities) {
          // Each child of the root "wall" element is one feed entry; ParseStandardInfos fills it
          // in place through the ref argument.
          FacebookItem item = new FacebookItem();
          ParseStandardInfos(ref item, o);
          // Entries without an updated_time node keep the default SortOrder, so their creation
          // time is used for sorting instead.
          if (item.SortOrder.Equals(default(DateTime))) item.SortOrder = item.Timestamp;
          // Entries whose author id parsed as "0" are left out.
          if (item.UserID != "0") result.Add(item);
        }
      }else if(StringFromXML == null) {
        // Some kind of exception occured -> Abort
        return null;
      }
      return result;
    }
    /// <summary>
    /// Gets an array of most popular and valid Facebook groups for a user
    /// </summary>
    /// <param name="userid">account id<param>
    /// <returns>An array of Facebook groups of a user.</returns>
    public List<FacebookGroup> GetGroups(string userid) {
      List<FacebookGroup> result = new List<FacebookGroup>();
      // Uses the default group field list from GetFields: id, owner, name, description, link,
      // venue, privacy and updated_time.
      string StringfromXML = GetJSONFromGraphAPI(userid.ToString(), GraphRequest.groups);
      if (!string.IsNullOrEmpty(StringfromXML)) {
        XmlDocument doc = JsonConvert.DeserializeXmlNode(StringfromXML, "groups");
        if (doc.ChildNodes.Count > 0) {
          foreach (XmlNode o in doc.ChildNodes[0].ChildNodes) {
            // Skips the paging block that sits next to the group entries under the root element.
            if (o.Name.Equals("Paging")) continue;
            FacebookGroup fbgroup = new FacebookGroup();
            // Go through group infos of current group
            foreach (XmlNode ginfo in o) {
              if (ginfo.Name.Equals("id")) {
                fbgroup.ItemId = ginfo.InnerText;
                if (fbgroup.ItemId != "0") {
                  // Builds the small picture URL from the group id; the picture is then downloaded
                  // at once into Picture.
                  fbgroup.ItemPicture = string.Format(Tools.FacebookGraphAddress + "/{0}/picture?type=small", fbgroup.ItemId);
                } else {
                  Console.Write("PAUSE");
                }
                fbgroup.Picture = Tools.GetBitmapFromWeb(fbgroup.ItemPicture);
              } else if (ginfo.Name.Equals("name")) {
                fbgroup.ItemName = ginfo.InnerText;
              } else if (ginfo.Name.Equals("description")) {
                fbgroup.ItemDescription = ginfo.InnerText;
              } else if (ginfo.Name.Equals("link")) {
                fbgroup.ItemLink = ginfo.InnerText;
              } else if (ginfo.Name.Equals("privacy")) {
                // The privacy value is stored in ItemMessage, so the group's message text shows
                // its privacy setting.
                fbgroup.ItemMessage = ginfo.InnerText;
              } else if (ginfo.Name.Equals("updated_time")) {
                fbgroup.Timestamp = Tools.GetTimeStampFromTimeString(ginfo.InnerText, "yyyy-mm-ddThh:mm:ss+0000");
              } else if (ginfo.Name.Equals("owner")) {
                // owner holds child nodes, and its last child is taken as the owner id.
                fbgroup.UserID = ginfo.LastChild.InnerText;
              } else if (ginfo.Name.Equals("venue")) {
                // venue has nested address nodes, which Tools folds into one comma-separated
                // caption.
                fbgroup.ItemCaption = Tools.GetCommaSeperatedStringFromInnerXML(ginfo, "venue");
              } else if (ginfo.Name.Equals("members")) {
                // Size is the number of child nodes under members, not a count value from the
                // reply.
                fbgroup.Size = ginfo.ChildNodes.Count;
              }
            }
            // Groups fetched for the signed-in user are also appended to CurrentUser.Groups, so
            // calling this twice for that user adds each group twice.
            if (userid == CurrentUser.UserID) {
              CurrentUser.Groups.Add(fbgroup);
            }
            // Always replaces any link from the reply with a group.php link built from the id.
            fbgroup.ItemLink = string.Format("http://www.facebook.com/group.php?gid={0}", fbgroup.ItemId);
            result.Add(fbgroup);
          }
        }
      }
      return result;
    }
    /// <summary>
    /// Gets an array of publicly available albums.
    /// </summary>
    /// <param name="userid">account id<param>
    /// <returns>An array of publicly available albums.</returns>
    public List<FacebookAlbum> GetAlbums(string userid) {
      List<FacebookAlbum> result = new List<FacebookAlbum>();
      string StringfromXML = GetJSONFromGraphAPI(userid, GraphRequest.albums);
      if (!string.IsNullOrEmpty(StringfromXML)) {
        XmlDocument doc = JsonConvert.DeserializeXmlNode(StringfromXML, "albums");
        if (doc.ChildNodes.Count > 0) {
          foreach (XmlNode child in doc.ChildNodes[0].ChildNodes) {
            // Skips the lowercase paging node that sits next to the album entries.
            if (child.Name.Equals("paging")) continue;
            FacebookAlbum fbalbum = new FacebookAlbum();
            // Get informations for active album
            foreach (XmlNode protoalbum in child) {
              // The album id is taken from the album's first child node, whatever its name, and
              // set again on every pass of the inner loop.
              fbalbum.ItemId = child.FirstChild.InnerText;
              if (protoalbum.Name.Equals("name")) {
                fbalbum.Name = protoalbum.InnerText;
                fbalbum.ItemName = protoalbum.InnerText;
              } else if (protoalbum.Name.Equals("link")) {
                fbalbum.ItemLink = protoalbum.InnerText;
              } else if (protoalbum.Name.Equals("count")) {
                // Size is stored straight from the count node's text.
                fbalbum.Size = protoalbum.InnerText;
              } else if (protoalbum.Name.Equals("from")) {
                // from holds child nodes, and the last one is taken as the owner's id.
                fbalbum.UserID = protoalbum.LastChild.InnerText;
              } else if (protoalbum.Name.Equals("description")) {
                fbalbum.ItemDescription = protoalbum.LastChild.InnerText;
              } else if (protoalbum.Name.Equals("location") && string.IsNullOrEmpty(fbalbum.ItemDescription)) {
                fbalbum.ItemDescription = protoalbum.LastChild.InnerText;
              }
            }
            if (fbalbum.ItemId != "0") {
              // The cover URL already contains "?type=small", so the token is joined with "&",
              // giving for example {graph}/123/picture?type=small&access_token=T.
              fbalbum.Cover = Tools.GetBitmapFromWeb(string.Format("{0}/{1}/{2}&access_token={3}", Tools.FacebookGraphAddress, fbalbum.ItemId, "picture?type=small", AccessToken));
            } else {
              Console.Write("PAUSE");
            }
            fbalbum.ItemType = "photo";
            // For the signed-in user's own albums, the owner's name, picture and profile link are
            // copied from CurrentUser, which must not be null here.
            if (fbalbum.UserID == CurrentUser.UserID) {
              fbalbum.UserFirstName = CurrentUser.FirstName;
              fbalbum.UserID = CurrentUser.UserID;
              fbalbum.UserLastName = CurrentUser.LastName;
              fbalbum.UserPicture = CurrentUser.UserSquarePictureURL;
              fbalbum.UserLink = CurrentUser.ProfileUrl;
            }
            result.Add(fbalbum);
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Requests news or specified informations with FQL 
    /// </summary>
    /// <param name="q">fql statement</param>
    /// <param name="type">format of the response</param>
    /// <returns><string></returns>
    public string Fql(string q, ResponseType type) {
      // Only spaces are changed, to '+'; no other character of the query is escaped before it goes
      // into the URL.
      q = q.Replace(' ', '+'); //replace empty spaces for url sending reasons
      string format = "";
      if (type.Equals(ResponseType.Json)) {
        format = "json"; //gives you JSON with no quotes
      } else {
        format = "xml";
      }
      // Goes to the REST method endpoint rather than the Graph address and returns the raw reply
      // text in the chosen format.
      return Tools.WebRequestRetriveData(string.Format(Tools.FacebookApiAddress + "/method/fql.query?access_token={0}&format={1}&query={2}", AccessToken, format, q));
    }

    /// <summary>
    /// Builds uri and send requests to graph.facebook.com
    /// </summary>
    /// <param name="_UniqueID">unique id e.g. current user, id of user, id of an action</param>
    /// <param name="_Method">request type</param>
    /// <returns>string</returns>
    private string GetJSONFromGraphAPI(string _UniqueID, GraphRequest _Method) {
      return GetJSONFromGraphAPI(_UniqueID, _Method, null, null);
    }
    /// <summary>
    /// Builds uri and send requests to graph.facebook.com
    /// </summary>
    /// <param name="_UniqueID">unique id e.g. current user, id of user, id of an action</param>
    /// <param name="_Method">request type</param>
    /// <param name="_Fields">requested fields of the response</param>
    /// <returns>string</returns>
    private string GetJSONFromGraphAPI(string _UniqueID, GraphRequest _Method, List<QueryFields> _Fields) {
      return GetJSONFromGraphAPI(_UniqueID, _Method, _Fields, null);
    }
    /// <summary>
    /// Builds uri and send requests to graph.facebook.com
    /// </summary>
    /// <param name="_UniqueID">unique id e.g. current user, id of user, id of an action</param>
    /// <param name="_Method">request type</param>
    /// <param name="_Fields">requested fields of the response</param>
    /// <returns>string</returns>
    private string GetJSONFromGraphAPI(string _UniqueID, GraphRequest _Method, QueryFields _Field) {
      // Wraps the single field in a list, so GetFields emits exactly that field name.
      List<QueryFields> _Fields = new List<QueryFields>();
      _Fields.Add(_Field);
      return GetJSONFromGraphAPI(_UniqueID, _Method, _Fields, null);
    }
    /// <summary>
    /// Builds uri and send requests to graph.facebook.com
    /// </summary>
    /// <param name="_UniqueID">unique id e.g. current user, id of user, id of an action</param>
    /// <param name="_Method">request type</param>
    /// <param name="_Options">in addition request parameters</param>
    /// <returns>string</returns>
    private string GetJSONFromGraphAPI(string _UniqueID, GraphRequest _Method, List<QueryFields> _Fields, string _Options) {
      // example: https://graph.facebook.com/me/friends?fields=id,name,bithday,work,education&access_token=...
      string baseUri = Tools.FacebookGraphAddress;
      // Example: friends gives "friends"; user and none give "", which leaves a trailing slash
      // after the id.
      string apiMethod = GetMethod(_Method);
      // An explicit field list wins over the per-method defaults; an empty result means no fields
      // parameter is added.
      string fields = GetFields(_Method, _Fields);
      fields = string.IsNullOrEmpty(fields) ? "" : string.Format("&fields={0}", fields);
      string options = "";
      if (!string.IsNullOrEmpty(_Options)) {
        // Options are added as is when they already start with "&", otherwise an "&" is put in
        // front: "limit=5" becomes "&limit=5".
        options = _Options.StartsWith("&") ? _Options : "&" + _Options;
      }
      string uniqueId = _UniqueID;
      // A null or empty id falls back to "me", the signed-in user.
      if (string.IsNullOrEmpty(uniqueId)) uniqueId = "me";
      // Example: id "me", friends, no fields, no options gives
      // {graph}/me/friends?access_token=T&fields=id,first_name,...,updated_time.
      string uri = string.Format("{0}/{1}/{2}?access_token={3}{4}{5}", baseUri, uniqueId, apiMethod, AccessToken, fields, options);
      return Tools.WebRequestRetriveData(uri);
    }

    internal bool SetStatus(string s) {
      NameValueCollection parameters = new NameValueCollection();
      parameters.Add("message", s);
      // Posts the text as the message parameter to me/feed and returns Publish's result.
      return Publish("me", GraphPublish.feed, parameters);
    }

    internal string AddComment(string post_id, string message) {
      NameValueCollection parameters = new NameValueCollection();
      parameters.Add("message", message);
      // The bool result is turned into the text "True" or "False".
      return Publish(post_id, GraphPublish.comments, parameters).ToString();
    }

    internal void AddLike(string post_id) {
      // Sends an empty parameter set to {post_id}/likes.
      Publish(post_id, GraphPublish.likes);
    }

    /// <summary>
    /// Takes the like back: the likes of the object, posted with method=delete.
    /// </summary>
    internal void RemoveLike(string post_id) {
      NameValueCollection parameters = new NameValueCollection();
      parameters.Add("method", "delete");
      // Posts to the same likes URL as AddLike; the method=delete parameter in the form body is
      // what makes the request remove the like.
      Publish(post_id, GraphPublish.likes, parameters);
    }

    internal bool deleteFacebookObject(string ObjectId) {
      NameValueCollection parameters = new NameValueCollection();
      parameters.Add("method", "delete");
      // GraphPublish.delete maps to the path segment "delete", so the request goes to
      // {ObjectId}/delete with method=delete in the body.
      return Publish(ObjectId, GraphPublish.delete, parameters);
    }

    /// <summary>
    /// Requests standard fields for the requested object reference
    /// </summary>
    /// <param name="_Method">object to request fields for</param>
    /// <returns>string</returns>
    private string GetFields(GraphRequest _Method) {
      return GetFields(_Method, null);
    }
    /// <summary>
    /// Requests the given fields for the requested object reference
    /// </summary>
    /// <param name="_Method">object to request fields for</param>
    /// <param name="_Fields">fields to query</param>
    /// <returns>string</returns>
    private string GetFields(GraphRequest _Method, List<QueryFields> _Fields) {
      string result = "";
      //shared fields
      string sfields = "id,first_name,last_name,name,link,about,birthday,work,education,email,website,hometown,location,gender,relationship_status,picture,activities,interests,music,books,movies,television,updated_time";
      if (_Fields == null || _Fields.Count == 0) {
        switch (_Method) {
          // attending and every method without a case get no default fields, so no fields
          // parameter is sent.
          case GraphRequest.attending: break;
          case GraphRequest.friends:
          case GraphRequest.me:
          case GraphRequest.user: result = sfields; break;
          case GraphRequest.groups: result = "id,owner,name,description,link,venue,privacy,updated_time"; break;
        }
      } else {
        foreach (QueryFields f in _Fields) {
          // Joins the enum names with commas, then drops the trailing comma: [id, name] gives
          // "id,name" and [comments] gives "comments".
          result += string.Format("{0},", f.ToString());
        }
        result = result.Substring(0, result.Length - 1);
      }
      return result;
    }

    /// <summary>
    /// Get method string for uri
    /// </summary>
    /// <param name="_Method">request type</param>
    /// <returns>string</returns>
    private static string GetMethod(GraphRequest _Method) {
      string result = "";
      switch (_Method) {
        case GraphRequest.friends: result = "friends"; break;
        case GraphRequest.home: result = "home"; break;
        case GraphRequest.feed: result = "feed"; break;
        case GraphRequest.likes: result = "likes"; break;
        case GraphRequest.movies: result = "movies"; break;
        case GraphRequest.books: result = "books"; break;
        case GraphRequest.notes: result = "notes"; break;
        case GraphRequest.photos: result = "photos"; break;
        case GraphRequest.albums: result = "albums"; break;
        case GraphRequest.videos: result = "videos"; break;
        case GraphRequest.events: result = "events"; break;
        case GraphRequest.groups: result = "groups"; break;
        case GraphRequest.attending: result = "attending"; break;
        case GraphRequest.me: result = "me"; break;
        // none maps to an empty segment, the same as user, which has no case.
        case GraphRequest.none: result = ""; break;
      }
      return result;
    }
    /// <summary>
    /// Get method string for uri
    /// </summary>
    /// <param name="_Method">request type</param>
    /// <returns>string</returns>
    private static string GetMethod(GraphPublish _Method) {
      string result = "";
      switch (_Method) {
        case GraphPublish.albums: result = "albums"; break;
        case GraphPublish.attending: result = "attending"; break;
        case GraphPublish.comments: result = "comments"; break;
        case GraphPublish.declined: result = "declined"; break;
        case GraphPublish.events: result = "events"; break;
        case GraphPublish.feed: result = "feed"; break;
        case GraphPublish.likes: result = "likes"; break;
        case GraphPublish.links: result = "links"; break;
        case GraphPublish.maybe: result = "maybe"; break;
        case GraphPublish.notes: result = "notes"; break;
        case GraphPublish.photos: result = "photos"; break;
        case GraphPublish.delete: result = "delete"; break;
      }
      return result;
    }

    /// <summary>
    /// Gets local profile picture path. If neccessary profile picture will be downloaded and placed in storage.
    /// </summary>
    /// <param name="UniqueID">Unique ID - e.g. "me" or userid</param>
    /// <returns>string</returns>
    public static string GetPicturePath(string UniqueID, string prefix) {
      string destFile = "";
      // An empty id or "0" has no profile picture, so the bundled default image is returned
      // instead.
      if (!string.IsNullOrEmpty(UniqueID) && !UniqueID.Equals("0")) {
        // Cache file name is prefix plus id, for example {DataPath}\cache\fbuser_42.png; the
        // prefix keeps authors and commenters in separate files.
        destFile = String.Format("{0}\\cache\\{1}{2}.png", Tools.DataPath, prefix, UniqueID);
        // A file that already exists is reused without any download, so pictures are refreshed
        // only once the file has been deleted.
        if (!File.Exists(destFile)) {
          if (!Directory.Exists(string.Format("{0}\\cache", Tools.DataPath))) {
            Directory.CreateDirectory(string.Format("{0}\\cache", Tools.DataPath));
          }
          try {
            // Downloads the full picture for the id without an access token.
            Bitmap downloaded = Tools.GetBitmapFromWeb(string.Format(Tools.FacebookGraphAddress + "/{0}/picture", UniqueID));
            FileStream fs = new FileStream(destFile, FileMode.Create);
            if (downloaded != null) downloaded.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
            if (downloaded != null) downloaded.Dispose();
            fs.Dispose();
          } catch (PathTooLongException) {}
        }
        destFile = destFile.Insert(0, @"file:///");
        destFile = destFile.Replace(@" ", "%20");
        return destFile.Replace(@"\", "/");
      } else {
        destFile = Tools.SourcePath;
        destFile = destFile.Insert(0, @"file:///");
        destFile = destFile.Replace(@" ", "%20");
        destFile = destFile.Replace(@"\", "/");
        return string.Format("{0}/{1}", destFile, @"pics/user_male.png");
      }
    }
    /// <summary>
    /// Parses a standard structure beginning with <item> containing. This structure is found in news e.g. Home and Feed.
    /// </summary>
    /// <param name="fbi">reference to news object</param>
    /// <param name="data">xml of the sourrounding item</param>
    private static void ParseStandardInfos(ref FacebookItem fbi, XmlNode data) {
      try {
        // Each child node is one property of the post and is matched by name, so the order of
        // nodes decides which later nodes see earlier values.
        foreach (XmlNode alldata in data) {
          // Application
          if (alldata.Name.Equals("id")) {
            // Id
            fbi.ItemId = fbi.ItemId = alldata.LastChild.InnerText;
            // id holds child nodes, and its last child's text is the post id. The post link is the
            // Facebook address with that id appended.
            fbi.ItemLinkPost = "http://www.facebook.com/" + fbi.ItemId;
          } else if (alldata.Name.Equals("message")) {
            // Content of post
            fbi.ItemMessage = alldata.InnerText;
          } else if (alldata.Name.Equals("picture")) {
            // Picture
            fbi.ItemPicture = alldata.InnerText;
          } else if (alldata.Name.Equals("link")) {
            // Link
            fbi.ItemLink = alldata.InnerText;
          } else if (alldata.Name.Equals("icon")) {
            // News icon
            fbi.ItemIcon = alldata.InnerText;
          } else if (alldata.Name.Equals("created_time")) {
            // At which time posted
            fbi.Timestamp = Tools.GetTimeStampFromTimeString(alldata.InnerText, "YYYY-MM-DDTHH:MM:SS+0000");
          } else if (alldata.Name.Equals("updated_time")) {
            // At which time had last activity
            if (UserOptions.SHOWCOMMENTS && UserOptions.SORTACTIVITIESBYLATESTCOMMENT) {
              // Sorting by latest activity needs both options on. Otherwise SortOrder copies
              // Timestamp as set so far, which is still the default if created_time comes after
              // updated_time.
              fbi.SortOrder = Tools.GetTimeStampFromTimeString(alldata.InnerText, "YYYY-MM-DDTHH:MM:SS+0000");
            } else {
              fbi.SortOrder = fbi.Timestamp;
            }
          } else if (alldata.Name.Equals("from")) {
            // Who posted
            fbi.UserID = Tools.GetOneNodeFromXML(alldata.InnerXml, "id");
            // The author's id drives the profile link, the cached picture and the name, all read
            // from the from node's inner XML.
            fbi.UserLink = string.Format("http://www.facebook.com/profile.php?id={0}", fbi.UserID);
            fbi.UserPicture = GetPicturePath(fbi.UserID, "fbuser_");
            fbi.UserName = Tools.GetOneNodeFromXML(alldata.InnerXml, "name");
          } else if (alldata.Name.Equals("likes")) {
            // int.Parse throws on text that is not a number; the outer catch then logs it and
            // leaves the item partly filled.
            fbi.ItemLikes = int.Parse(alldata.InnerText);
          } else if (alldata.Name.Equals("caption")) {
            fbi.ItemCaption = alldata.InnerText;
          } else if (alldata.Name.Equals("description")) {
            fbi.ItemDescription = alldata.InnerText;
          } else if (alldata.Name.Equals("name")) {
            fbi.ItemName = alldata.InnerText;
          } else if (alldata.Name.Equals("source")) {
            fbi.ItemSource = alldata.InnerText;
          } else if (alldata.Name.Equals("to")) {
            // An empty recipient block serializes as "<data />" and is skipped. Otherwise the post
            // is a wall-to-wall post between the author and the recipient.
            if (!alldata.InnerXml.Equals("<data />")) {
              // Who owner
              fbi.ToId = long.Parse(Tools.GetOneNodeFromXML(alldata.InnerXml, "id"));
              fbi.ToLink = string.Format("http://www.facebook.com/profile.php?id={0}", fbi.ToId);
              fbi.ToPicture = GetPicturePath(fbi.UserID, "fbuser_");
              fbi.ToName = Tools.GetOneNodeFromXML(alldata.InnerXml, "name");
              fbi.ItemLinkWallToWall = string.Format("http://www.facebook.com/walltowall.php?id={0}&banter_id={1}", fbi.UserID, fbi.ToId);
              fbi.ItemType = "walltowall";
            }
          } else if (alldata.Name.Equals("type") && fbi.ItemType.Equals("defaultActivity")) {
            // Type only used if type is defaultActivity
            if (alldata.InnerText.Equals("status")) {
              fbi.ItemType = "fbstatus";
            } else if (fbi.ItemLink == "http://www.facebook.com/") {
              fbi.ItemType = "fbstatus";
            } else {
              fbi.ItemType = alldata.InnerText;
            }
          } else if (UserOptions.SHOWCOMMENTS && alldata.Name.Equals("comments")) {
            foreach (XmlNode comment in alldata) {
              // Only the data children hold comments; other children of the comments node are
              // skipped.
              if (comment.Name.Equals("data")) {
                FacebookItem co = new FacebookItem();
                foreach (XmlNode idata in comment) {
                  if (idata.Name.Equals("id")) {
                    co.ItemId = idata.InnerText;
                  } else if (idata.Name.Equals("message")) {
                    co.ItemMessage = idata.InnerText;
                  } else if (idata.Name.Equals("created_time")) {
                    co.SortOrder = co.Timestamp = Tools.GetTimeStampFromTimeString(idata.InnerText, "yyyy-mm-ddThh:mm:ss+0000");
                  } else if (idata.Name.Equals("from")) {
                    // from holds the name first and the id last; each is read only if present, and
                    // the profile link is built from whatever id was found.
                    if (idata.FirstChild != null)
                      co.UserName = idata.FirstChild.InnerText;
                    if (idata.LastChild != null)
                      co.UserID = idata.LastChild.InnerText;
                    co.UserLink = string.Format("http://www.facebook.com/profile.php?id={0}", co.UserID);
                  }
                }
                // Either a cached local file URL or a direct square picture URL, chosen by the
                // option; the same value serves as the comment's item picture and user picture.
                if (UserOptions.CACHECOMMENTUSERPICS) {
                  co.ItemPicture = GetPicturePath(co.UserID, "fbc_");
                } else {
                  co.ItemPicture = string.Format(Tools.FacebookGraphAddress + "/{0}/picture?type=square", co.UserID);
                }
                co.UserPicture = co.ItemPicture;
                co.ItemLink = co.UserLink;
                co.ItemType = "fbcomment";
                // Raises the post's sort time to the newest comment, so a post with fresh comments
                // moves up when sorting by latest comment.
                if (fbi.SortOrder < co.Timestamp && UserOptions.SHOWCOMMENTS && UserOptions.SORTACTIVITIESBYLATESTCOMMENT) {
                  fbi.SortOrder = co.Timestamp;
                }
                // Keeps only comments newer than MAXCOMMENTDAYS: with 7, a comment created 8 days
                // ago is dropped.
                if (co.Timestamp.AddDays(UserOptions.MAXCOMMENTDAYS) >= DateTime.Now) {
                  fbi.Comments.Add(co);
                }
              }
            }
          }
        }
        // Sorting is done before cutting, so which comments are kept depends on FacebookItem's
        // comparison.
        fbi.Comments.Sort();
        if (UserOptions.MAXCOMMENTCOUNT < fbi.Comments.Count) {
          // Keeps the first MAXCOMMENTCOUNT comments after sorting: with 3 and five comments, the
          // first three remain.
          fbi.Comments = fbi.Comments.GetRange(0, UserOptions.MAXCOMMENTCOUNT);
        }
        if (fbi.ItemLink != null && fbi.ItemLink.StartsWith("http://apps.facebook.com")) {
          // Links into apps.facebook.com override any type set above and mark the item as an app
          // post.
          fbi.ItemType = "app";
        }
      } catch (Exception ex) {
        // Errors are logged and swallowed, so the caller gets an item filled only up to the
        // failing node.
        Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace, "GraphAPI.ParseStandardInfos()");
        if(ex.InnerException != null) 
          Logger.ErrorInstance.WriteLog(ex.InnerException.Message, ex.InnerException.StackTrace, "GraphAPI.ParseStandardInfos() [INNER EXCEPTION]");
      }
    }
    /// <summary>
    /// Fills a FacebookAccount object with the informations from a given XML.
    /// </summary>
    /// <param name="account">complete XML-Account</param>
    /// <returns>Fully loaded FacebookAccount object [!no friends included!]</returns>
    private static FacebookAccount CreateFacebookAccountFromXML(XmlNode account) {
      FacebookAccount fba = new FacebookAccount();
      foreach (XmlNode prop in account) {
        if (prop.Name.Equals("id")) {
          // id holds child nodes, and the last child is read as the user id.
          fba.UserID = prop.LastChild.InnerText;
        } else if (prop.Name.Equals("first_name")) {
          fba.FirstName = prop.InnerText;
        } else if (prop.Name.Equals("last_name")) {
          fba.LastName = prop.InnerText;
        } else if (prop.Name.Equals("middle_name")) {
          fba.MiddleName = prop.InnerText;
        } else if (prop.Name.Equals("name")) {
          fba.Name = prop.InnerText;
        } else if (prop.Name.Equals("link")) {
          fba.ProfileUrl = prop.InnerText;
        } else if (prop.Name == "about") {
          fba.AboutMe = prop.InnerText;
        } else if (prop.Name == "birthday") {
          // Birthday text is read with a month/day/year pattern.
          fba.Birthday = Tools.GetTimeStampFromTimeString(prop.InnerText, "MM/DD/YYYY");
        } else if (prop.Name == "work") {
          WorkInfo wi = new WorkInfo();
          foreach (XmlNode p in prop) {
            if (p.Name == "employer") {
              wi.Company = p.LastChild.InnerText;
            } else if (p.Name == "location") {
              wi.Location = p.LastChild.InnerText;
            } else if (p.Name == "position") {
              wi.Position = p.LastChild.InnerText;
            } else if (p.Name == "description") {
              wi.Description = p.LastChild.InnerText;
            } else if (p.Name == "start_date") {
              // Dates inside a work entry are read as year-month-day.
              wi.Startdate = Tools.GetTimeStampFromTimeString(p.InnerText, "YYYY-MM-DD");
            } else if (p.Name == "end_date") {
              wi.Enddate = Tools.GetTimeStampFromTimeString(p.InnerText, "YYYY-MM-DD");
              // A start date with an empty end date marks an ongoing job: the end is set to today
              // and the entry goes to WorkInfo. Any other end date sends it to WorkInfoPast. Work
              // entries without an end_date node are added to neither list.
              if (!wi.Startdate.Equals(default(DateTime)) && wi.Enddate.Equals(default(DateTime))) {
                wi.Enddate = DateTime.Today;
                fba.WorkInfo.Add(wi);
              } else {
                fba.WorkInfoPast.Add(wi);
              }
            }
          }
          // Position and Employer come from whatever the last work entry held, even if it was not
          // added to either list.
          fba.Position = wi.Position;
          fba.Employer = wi.Company;
        } else if (prop.Name == "education") {
          EducationInfo edu = new EducationInfo();
          foreach (XmlNode p in prop) {
            if (p.Name == "school") {
              edu.Name = p.LastChild.InnerText;
            } else if (p.Name == "degree") {
              edu.Degree = p.LastChild.InnerText;
            } else if (p.Name == "year") {
              // int.Parse throws on a non-numeric year, and nothing in this method catches it.
              edu.GraduationYear = int.Parse(p.LastChild.InnerText);
            } else if (p.Name == "concentration") {
              // Each concentration node adds one entry, so a school can have several.
              edu.Concentrations.Add(p.LastChild.InnerText);
            }
          }
          fba.EducationInfo.Add(edu);
        } else if (prop.Name == "email") {
          fba.Email = prop.InnerText;
        } else if (prop.Name == "website") {
          fba.Website = prop.InnerText;
        } else if (prop.Name == "hometown") {
          fba.HometownCity = prop.LastChild.InnerText;
          // The hometown fills CurrentCity only when no location was set. location always
          // overwrites, so the current location wins whatever the node order.
          if (string.IsNullOrEmpty(fba.CurrentCity))
            fba.CurrentCity = fba.HometownCity;
        } else if (prop.Name == "location") {
          fba.CurrentCity = prop.LastChild.InnerText;
        } else if (prop.Name == "gender") {
          fba.Gender = prop.InnerText;
        } else if (prop.Name == "relationship_status") {
          fba.RelationshipStatus = prop.InnerText;
        } else if (prop.Name == "picture") {
          fba.PictureURL = prop.InnerText;
        } else if (prop.Name == "activities") {
          // Nested like-lists are folded into one comma-separated string of their name values.
          fba.Activities = Tools.GetCommaSeperatedStringFromInnerXML(prop, "name");
        } else if (prop.Name == "interests") {
          fba.Interests = Tools.GetCommaSeperatedStringFromInnerXML(prop, "name");
        } else if (prop.Name == "music") {
          fba.FavouriteMusic = Tools.GetCommaSeperatedStringFromInnerXML(prop, "name");
        } else if (prop.Name == "books") {
          fba.FavouriteBooks = Tools.GetCommaSeperatedStringFromInnerXML(prop, "name");
        } else if (prop.Name == "movies") {
          fba.FavouriteMovies = Tools.GetCommaSeperatedStringFromInnerXML(prop, "name");
        } else if (prop.Name == "television") {
          fba.FavouriteTv = Tools.GetCommaSeperatedStringFromInnerXML(prop, "name");
        } else if (prop.Name == "links") {
          fba.Links = prop.InnerText;
        } else if (prop.Name == "notes") {
          fba.Notes = prop.InnerText;
        } else if (prop.Name == "events") {
          fba.Events = prop.InnerText;
        } else if (prop.Name == "albums") {
          Console.WriteLine(prop.InnerText);
        } else if (prop.Name == "groups") {
          Console.WriteLine(prop.InnerText);
        } else if (prop.Name == "updated_time") {
          fba.UpdateTime = Tools.GetTimeStampFromTimeString(prop.InnerText, "YYYY-MM-DDThh:mm:ss+0000");
        } else {
          // Properties with no branch are dropped; only in debug mode is their XML logged.
          if (DEBUG)
            Logger.InfoInstance.WriteLog("Unused property from Facebook", prop.InnerXml, "GraphAPI.CreateFacebookAccountFromXML()");
        }
      }
      // With full updates on, the cached picture is deleted so that GetPicturePath below downloads
      // it again.
      if (UserOptions.ALWAYSFULLCONTACTLISTUPDATE) {
        // Check for old cached image when refreshing data -> delete
        try {
          // Must build the same path as GetPicturePath with the "fbuser_" prefix, or the stale
          // file is never removed.
          string destFile = Path.Combine(Path.Combine(Tools.DataPath, "cache"), string.Format("fbuser_{0}.png", fba.UserID));
          if (File.Exists(destFile))
            File.Delete(destFile);
        } catch (Exception ex) {
          Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace, "CreateFacebookAccountFromXML()");
        }
      }
      // Create path to user image by user's id
      fba.PictureURL = GetPicturePath(fba.UserID, "fbuser_");
      // Loads the bitmap from the file URL just built, and the same URL is kept as the square
      // picture URL.
      fba.Picture = Tools.GetBitmapFromWeb(fba.PictureURL);
      fba.UserSquarePictureURL = fba.PictureURL;
      fba.SnIndicator = Properties.Resources.indicator_fb_16;
      return fba;
    }


    #region Permissions
    /// <summary>
    /// Publishes the selected publishType on the given account
    /// </summary>
    /// <param name="uniqueID"></param>
    /// <param name="publishType"></param>
    /// <returns></returns>
    public bool Publish(string uniqueID, GraphPublish publishType) {
      // An empty string gives an empty parameter collection after parsing.
      return Publish(uniqueID, publishType, "");
    }

    /// <summary>
    /// Publishes the selected publishType with custom parameters on the given account
    /// </summary>
    /// <param name="uniqueID"></param>
    /// <param name="publishType"></param>
    /// <param name="urlParameter"></param>
    /// <returns></returns>
    public bool Publish(string uniqueID, GraphPublish publishType, string urlParameter) {
      // Query-string text such as "message=hi&album=5" is split into name/value pairs.
      NameValueCollection parameters = HttpUtility.ParseQueryString(urlParameter);
      return Publish(uniqueID, publishType, parameters);
    }

    /// <summary>
    /// Publishes the selected publishType with the given parameters on the given account
    /// </summary>
    /// <param name="uniqueID"></param>
    /// <returns></returns>
    public bool Publish(string uniqueID, GraphPublish publishType, NameValueCollection urlParameter) {
      List<string> UniqueIDs = new List<string>();
      // A single target is wrapped in a list so every overload ends in the list version.
      UniqueIDs.Add(uniqueID);
      return Publish(UniqueIDs, publishType, urlParameter);
    }

    public bool Publish(List<string> uniqueIDs, GraphPublish publishType, string urlParameter) {
      NameValueCollection parameters = HttpUtility.ParseQueryString(urlParameter);
      return Publish(uniqueIDs, publishType, parameters);
    }


    public bool Publish(List<string> uniqueIDs, GraphPublish publishType, NameValueCollection urlParameter) {
      // Every form of Publish ends here; the result depends on the last response received.
      string acctoken = AccessToken;
      string baseurl = Tools.FacebookGraphAddress + "/";
      string reqUrl = string.Empty;
      string response = string.Empty;
      string method = GetMethod(publishType);
      string uniqueID = string.Empty;
      string media = string.Empty;
      string album = string.Empty;
      string message = string.Empty;
      bool multiwall = false;
      bool toFeed = false;
      if (string.IsNullOrEmpty(acctoken)) return false;
      // For links and photos, media and album are taken out of the parameters so they are not
      // posted as form fields.
      if (publishType.Equals(GraphPublish.links) || publishType.Equals(GraphPublish.photos)) {
          media = urlParameter["media"];
          urlParameter.Remove("media");
          album = urlParameter["album"];
          urlParameter.Remove("album");
        try {
          if (urlParameter["persistent"] != null) {
            // A "persistent" value of "true" turns on an extra post to the user's own links; a
            // value that does not parse leaves toFeed false.
            bool.TryParse(urlParameter["persistent"], out toFeed);
            urlParameter.Remove("persistent");
          }
        } catch (Exception ex) {
          if (DEBUG) Logger.InfoInstance.WriteLog(ex.Message, ex.StackTrace, "toFeed = !bool.Parse(urlParameter[\"persistent\"]);");
        }

      }
      if (uniqueIDs == null) {
        uniqueIDs = new List<string>();
      }
      // With no targets the post goes to "me". With more than one, every target gets a feed post
      // whatever publishType was asked for, except a photo, which is uploaded to each target.
      if (uniqueIDs.Count == 0) {
        uniqueIDs.Add("me");
      } else if (uniqueIDs.Count > 1) {
        multiwall = true;
      }
      // Example: two targets with publishType notes post to {id}/feed for both; one target posts
      // to {id}/notes.
      string publishMethod = multiwall ? "feed" : method;
      //Publish to current user's feed if required
      if (toFeed) {
        uniqueID = "me";
        // This extra post goes to me/links and carries the same remaining parameters, before any
        // target is handled.
        reqUrl = string.Format("{0}{1}/{2}?access_token={3}", baseurl, uniqueID, "links", acctoken);
        response = Tools.WebRequestSendData(reqUrl, urlParameter);
      }
      foreach (string _uniqueID in uniqueIDs) {
        // The target id is sent exactly as given, "me" included.
        uniqueID = string.Format("{0}", _uniqueID);
        // PUBLISH STREAM INFO START   => https://graph.facebook.com/me/feed?access_token=...
        try {
          // A photo is uploaded once for each target, into that target's photos; the chosen album
          // is used when the photo has a single target.
          if (publishType.Equals(GraphPublish.photos)) {
            message = urlParameter["message"];
            // The upload goes into the chosen album only for a single target with an album given;
            // otherwise it goes to the target id itself.
            response = Tools.UploadImage(media, string.IsNullOrEmpty(message) ? "" : message, multiwall || string.IsNullOrEmpty(album) ? uniqueID : album, acctoken);
          } else {
            // Example: target 123 and method feed give {graph}/123/feed?access_token=T.
            reqUrl = string.Format("{0}{1}/{2}?access_token={3}", baseurl, uniqueID, publishMethod, acctoken);
            response = Tools.WebRequestSendData(reqUrl, urlParameter);
          }
        } catch (Exception ex) {
          // A failing target is logged and skipped; response keeps the previous value, so later
          // targets still run.
          Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace, "PublishToStream()");
        }
      }
      // Success means only that the last call returned text: earlier failures are not reported,
      // and an empty reply counts as failure.
      if (string.IsNullOrEmpty(response)) return false;
      return true;
    }
    #endregion

    /// <summary>
    /// Search for given keyword
    /// </summary>
    /// <param name="keyword">search string</param>
    /// <returns>list of accounts</returns>
    public List<Account> Search(string keyword) {
      List<string> l = new List<string>();
      l.Add(keyword);
      // Both single-keyword forms pass a list, so all searches end in the list overload.
      return Search(l);
    }
    public List<Account> Search(string keyword1, string keyword2) {
      List<string> l = new List<string>();
      l.Add(keyword1);
      l.Add(keyword2);
      return Search(l);
    }
    /// <summary>
    /// Searches users by keywords and returns accounts holding only id, first and last name and
    /// picture URL.
    /// </summary>
    public List<Account> Search(List<string> strings) {
      string acctoken = AccessToken;
      string baseurl = Tools.FacebookGraphAddress + "/search";
      string reqUrl = string.Empty;
      string _params = "q={0}&type=user";
      string limit = "100";
      string response = string.Empty;
      string fields = "&fields=first_name,last_name,picture";

      // No token gives null, while a failed or empty reply gives an empty list.
      if (string.IsNullOrEmpty(acctoken)) return null;
      if (strings == null)
        strings = new List<string>();
      string temp = "";
      foreach (string k in strings) {
        temp += k + ",";
      }
      // Keywords are comma-joined and put into q without escaping: ["a", "b"] gives
      // "q=a,b&type=user".
      if (temp.EndsWith(",")) temp = temp.Substring(0, temp.Length - 1);
      _params = string.Format(_params, temp);
      try {
        // Example:
        // {graph}/search?q=a,b&type=user&fields=first_name,last_name,picture&access_token=T&limit=100.
        reqUrl = string.Format("{0}?{1}{4}&access_token={2}&limit={3}", baseurl, _params, acctoken, limit, fields);
        response = Tools.WebRequestRetriveData(reqUrl);
      } catch (Exception ex) {
        Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace, "Search(List<String> strings)");
      }
      List<Account> accounts = new List<Account>();
      if (string.IsNullOrEmpty(response)) return accounts;
      XmlDocument doc = JsonConvert.DeserializeXmlNode(response, "users");
      // Every child of the root "users" element becomes one account, filled from the id,
      // first_name, last_name and picture nodes it holds.
      XmlNodeList users = doc.ChildNodes[0].ChildNodes;
      FacebookAccount user = new FacebookAccount();
      foreach (XmlNode n in users) {
        user = new FacebookAccount();
        foreach (XmlNode node in n) {
          if (node.Name == "id") {
            user.UserID = node.InnerText;
          } else if (node.Name == "first_name") {
            user.FirstName = node.InnerText;
          } else if (node.Name == "last_name") {
            user.LastName = node.InnerText;
          } else if (node.Name == "picture") {
            user.PictureURL = node.InnerText;
          }
        }
        accounts.Add(user);
      }
      return accounts;
    }

    internal bool SendPrivateMessage(List<string> uniqueIDs, NameValueCollection urlParameter) {
      string acctoken = AccessToken;
      // Messages go to the REST server endpoint rather than the Graph address.
      string baseurl = Tools.FacebookApiAddress + "/restserver.php";
      string reqUrl = string.Empty;
      string response = string.Empty;
      string uniqueID = string.Empty;
      string media = string.Empty;
      string album = string.Empty;
      string message = string.Empty;
      if (string.IsNullOrEmpty(acctoken)) return false;
      // media and album are removed so they are not posted; urlParameter must not be null.
      media = urlParameter["media"];
      urlParameter.Remove("media");
      album = urlParameter["album"];
      urlParameter.Remove("album");
      if (uniqueIDs == null) {
        uniqueIDs = new List<string>();
      }
      // The "to" entry is added once and then replaced for each recipient with Set, so each
      // request names exactly one recipient.
      urlParameter.Add("to", "");
      // An empty list sends nothing, so response stays empty and the method returns false.
      foreach (string _uniqueID in uniqueIDs) {
        urlParameter.Set("to", _uniqueID);
        // PUBLISH STREAM INFO START   => https://api.facebook.com/restserver.php?access_token=...
        try {
          reqUrl = string.Format("{0}?access_token={1}", baseurl, acctoken);
          response = Tools.WebRequestSendData(reqUrl, urlParameter);
        } catch (Exception ex) {
          Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace, "PublishToStream()");
        }
      }
      // Like Publish, only the last recipient's response decides the result.
      if (string.IsNullOrEmpty(response)) return false;
      return true;
    }
    #region Comments after post_id
    internal List<ListItem> GetComments(string uid) {
      // Requests {uid}/?access_token=T&fields=comments; none gives an empty method segment, and
      // the single field gives the fields value "comments".
      string StringfromXML = GetJSONFromGraphAPI(uid, GraphRequest.none, QueryFields.comments);
      List<ListItem> result = new List<ListItem>();
      if (!string.IsNullOrEmpty(StringfromXML)) {
        XmlDocument doc = JsonConvert.DeserializeXmlNode(StringfromXML, "activity");
        if (doc.ChildNodes.Count > 0) {
          // Only the comments node under the root "activity" element is read; any other property
          // of the object is ignored.
          foreach (XmlNode o in doc.ChildNodes[0].ChildNodes) {
            if (o.Name.Equals("comments")) {
              foreach (XmlNode comment in o) {
                FacebookItem co = new FacebookItem();
                foreach (XmlNode idata in comment.ChildNodes) {
                  if (idata.Name.Equals("id")) {
                    co.ItemId = idata.InnerText;
                  } else if (idata.Name.Equals("message")) {
                    co.ItemMessage = idata.InnerText;
                  } else if (idata.Name.Equals("created_time")) {
                    co.SortOrder = co.Timestamp = Tools.GetTimeStampFromTimeString(idata.InnerText, "yyyy-mm-ddThh:mm:ss+0000");
                  } else if (idata.Name.Equals("from") && !string.IsNullOrEmpty(idata.InnerText)) {
                    // The name is split on spaces. Three parts fill first, middle and last; two
                    // fill first and last; one fills first with an empty last name. Any other
                    // count leaves the name fields unset.
                    string[] names = idata.FirstChild.InnerText.Split(' ');
                    if (names.Length == 3) {
                      co.UserFirstName = names[0];
                      co.UserMiddleName = names[1];
                      co.UserLastName = names[2];
                    } else if (names.Length == 2) {
                      co.UserFirstName = names[0];
                      co.UserLastName = names[1];
                    } else if (names.Length == 1) {
                      co.UserFirstName = names[0];
                      co.UserLastName = "";
                    }
                    // The last child of from is taken as the commenter's id and used for the
                    // profile link.
                    co.UserID = idata.LastChild.InnerText;
                    co.UserLink = string.Format("http://www.facebook.com/profile.php?id={0}", co.UserID);
                  }
                  // Runs for every child node of the comment, so these values are computed again
                  // each time and the ones kept come after the last node.
                  if (UserOptions.CACHECOMMENTUSERPICS) {
                    co.ItemPicture = GetPicturePath(co.UserID, "fbc_");
                  } else {
                    co.ItemPicture = string.Format(Tools.FacebookGraphAddress + "/{0}/picture?type=square", co.UserID);
                  }
                  co.UserPicture = co.ItemPicture;
                  co.ItemLink = co.UserLink;
                  co.ItemType = "fbcomment";
                }
                // Keeps only comments within MAXCOMMENTDAYS that have message text: with 7 days,
                // an empty or 8-day-old comment is left out.
                if (co.Timestamp.AddDays(UserOptions.MAXCOMMENTDAYS) >= DateTime.Now && !string.IsNullOrEmpty(co.ItemMessage)) {
                  result.Add(co);
                }
              }
            }
          }
        }
      }
      return result;
    }
    #endregion
  }
}
