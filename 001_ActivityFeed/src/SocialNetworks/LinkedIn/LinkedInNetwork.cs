/*
 * Connects the application to the LinkedIn REST API and turns its XML replies into account and
 * activity objects. Connect either runs the OAuth token steps or reloads a token pair from a
 * two-line file in the data folder, then proves the session by fetching the signed-in user.
 * GetContactListUpdates must follow Connect: it fills the inherited AccountList once per session,
 * and activity parsing, comment authors and user lookups all search that list. Errors are logged
 * and reported as null or false, and network faults call LogoutSoft, which clears the tokens and
 * requires a new login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActivityFeed.Base;
using ActivityFeed.SocialNetworks.LinkedIn.Connection;
using System.Xml;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ActivityFeed.SocialNetworks.LinkedIn
{
    /// <summary>
    /// Holds the session state the methods share: OAuthManager carries the tokens used by every API
    /// request, ConnectedUser and ConnectedUserID identify the signed-in account, and the inherited
    /// AccountList caches contacts whose ActivityList collections receive parsed updates.
    /// LoginRequired decides whether Connect runs the full login or reloads the stored tokens.
    /// </summary>
    public class LinkedInNetwork : SocialNetwork
    {
        #region Properties
        /// <summary>
        /// Filled by Connect from the id, first-name and last-name of the profile request, appended
        /// to the contact list by GetContactListUpdates so its own profile is fetched too, and
        /// replaced by an empty account in Logout.
        /// </summary>
        public LinkedInAccount ConnectedUser { get; set; }
        // Access For OAuth Requests
        private OAuthLinkedIn OAuthManager { get; set; }
        #endregion Properties

        #region Methods

        #region 1. Main Section
        #region 1.1 CONSTRUCTOR - Default
        public LinkedInNetwork()
        {
            // Enable Debug Mode
            DEBUG = false;

            // Created here so StoreSession and LogoutSoft can read and clear token values before
            // any Connect call; Connect and Logout each replace it with a fresh instance.
            OAuthManager = new OAuthLinkedIn();
            // Only the host part of the API address is kept; each network method passes it to
            // TestInternetConnection before issuing a request.
            ConnectionTestPath = Tools.HostOf(Tools.LinkedInApiAddress);
            // Starts at the Unix epoch, so the first update timestamp parsed in
            // UpdateUserActivitiesFromXML is later and becomes the new value.
            LastUpdateTime = new DateTime(1970, 1, 1);
            // The session file lives in the data folder under this name; Connect, StoreSession and
            // Logout all use the resulting path built just below.
            cookieName = "cookieLi";

            if (DEBUG) Logger.InfoInstance.WriteLog("LinkedIn DEBUG = " + DEBUG.ToString());
            
            // The session cookie path is App Data
            cookiePathAndFileName = string.Format(@"{0}\{1}", Tools.DataPath, cookieName);

            // Check if last session is stored and valid
            // Login Required Set
            if (UserOptions.STORELINKEDINSESSION && System.IO.File.Exists(cookiePathAndFileName))
            {
                // Only the option and the file's existence are checked here, not its content;
                // Connect reads the file and marks a login as required if either stored line is
                // empty.
                LoginRequired = false;
            }
            else
            {
                // Without the option or the file, the next Connect runs the interactive OAuth
                // sequence.
                LoginRequired = true; 
            }

            if ( DEBUG ) Logger.InfoInstance.WriteLog("LinkedIn Constructor:", "LoginRequired=" + LoginRequired.ToString());

        }
        #endregion 1.1 CONSTRUCTOR - Default

        //
        // 1.2 (1) Connect
        //
        #region 1.2 CONNECT - #Test#
        public override Boolean Connect()
        {
            //
            // Create the OAuth Connection Instance
            //
            OAuthManager = new OAuthLinkedIn();

            if (DEBUG) { Logger.InfoInstance.WriteLog("[START] Connect(li)"); }
            // A failed reachability test skips all token handling and returns false with
            // LoginRequired set, so the following Connect attempt goes through the full OAuth
            // login.
            if (TestInternetConnection(ConnectionTestPath, UserOptions.NETWORKTIMEOUT, "li.Connect"))           // Test the Connection
            {
                // Receives the XML of the signed-in user's profile, read after the token handling
                // by Tools.GetOneNodeFromXML.
                String response = string.Empty;
                
                //
                // 1.2.1. Authorize API Access and Store Session
                // If LoginRequired Property is truly set, execute the OAuth Dance
                //
                if (LoginRequired)
                {
                    // The three login steps run in sequence without an early exit for the first
                    // two: a failing request-token or authorize step only flags the state, and
                    // getAccessToken alone decides whether the method gives up here.
                    try
                    {
                        //
                        // 1.2.1.1 - Get the Request Token
                        //
                        OAuthManager.getRequestToken();
                    }

                    catch (Exception cannotgetrequesttokenException)
                    {
                        cannotgetrequesttokenException.Message.ToString();
                        // Setting LoginRequired here does not stop the sequence; the authorize and
                        // access-token steps still run with whatever state the helper holds.
                        LoginRequired = true;
                    }

                    // 
                    // 1.2.1.2. - Authorize the request token with the request token and 
                    // a custom (?!) callback 
                    //
                    try
                    {
                        // The network object itself is handed to the helper's authorize step; a
                        // failure is logged and marks the session disconnected, yet the
                        // access-token step is still attempted.
                        OAuthManager.authorizeToken(this);
                    }

                    catch (Exception cannotgetauthorizedtokenException) 
                    {
                        Logger.ErrorInstance.WriteLog(cannotgetauthorizedtokenException.Message, cannotgetauthorizedtokenException.StackTrace, "_oauth.authorizeToken(this);");
                        LoginRequired = true;
                        Connected = false;
                    }
                    //
                    // 1.2.1.3 - Retrieve the access token from the verifier 
                    // and request token and write to flat file
                    //

                    try
                    {
                        // Only after the access token is obtained are the values written: secret
                        // on the first line, token on the second, the same order the reload branch
                        // and StoreSession use.
                        OAuthManager.getAccessToken();

                        // StreamWriter creates the file or overwrites an existing one, so a new
                        // login replaces any previous token pair.
                        TextWriter tw = new StreamWriter(cookiePathAndFileName);
                        tw.WriteLine(OAuthManager.TokenSecret);
                        tw.WriteLine(OAuthManager.Token);
                        tw.Close();
                        
                    }

                    // If the user does not log in, and closes the login window
                    catch (Exception oAuthAccessTokenRetrievalException)
                    {
                        // Any exception from getAccessToken or from writing the file ends Connect
                        // with false, so the profile request below is never tried after a failed
                        // login.
                        Logger.ErrorInstance.WriteLog("LinkedIn: (Login Window Closed) " + oAuthAccessTokenRetrievalException.Message); 
                        if (DEBUG) { Logger.InfoInstance.WriteLog("[END] Connect(li) [Failure]"); }
                        LoginRequired = true;
                        Connected = false;
                        return false;
                    }
                    //
                    // END - 1.2 Authorize API Access and store session
                    // 
                }

                //
                // 1.2.2 - Retrieve Token Secret & Token From Flat File
                // Raw Open & Read From flat text file
                //
                else // LoginRequired == false && Connect == True
                {
                    // Reload path: the first line becomes TokenSecret and the second both Token
                    // and Verifier; a file with fewer lines makes ReadLine return null, which the
                    // emptiness check below catches.
                    if(System.IO.File.Exists(cookiePathAndFileName))
                    {
                        TextReader tr = new StreamReader(cookiePathAndFileName);
                        OAuthManager.TokenSecret = tr.ReadLine();
                        // Verifier receives the token text, so the validity check below, which
                        // tests Verifier, also covers the token line.
                        OAuthManager.Verifier = OAuthManager.Token = tr.ReadLine();
                        tr.Close();
                    }
                    

                    //
                    // Check if generated Values are valid
                    // 
                    try
                    {
                        // An empty or missing value deletes the file and throws only to reach the
                        // catch below, which logs it; the method then still sends the profile
                        // request, whose outcome sets the final state.
                        if (string.IsNullOrEmpty(OAuthManager.TokenSecret) || string.IsNullOrEmpty(OAuthManager.Verifier))
                        {
                            File.Delete(cookiePathAndFileName);
                            LoginRequired = true;
                            Connected = false;
                            throw new Exception("LinkedIn CookieFile is corrupted. Empty Token or Verifier!");
                        }
                    }
                    catch (Exception tokenexception)
                    {
                        Logger.ErrorInstance.WriteLog(tokenexception.Message, tokenexception.StackTrace, "LinkedInNetwork.Connect()");
                        LoginRequired = true;
                        Connected = false;
                    }

                    //
                    // END - 1.2.2 - Retrieve Token Secret & Token From Flat File
                    // 
                }

                //
                // 1.2.3 Retrieve the connected user's name and id
                // 3.1.5 - TEST IF CONNECTION is ACTUALLY WORKING - GET SIGNED IN USER INFO
                //
                try
                {
                    // Make the Request and Retrieve Response
                    response = OAuthManager.APIWebRequest("GET", Tools.LinkedInApiAddress + "/v1/people/~:(id,first-name,last-name)", null);
                }
                catch (Exception cannotconnectexception)
                {
                    // The profile request is the real session test: whether the tokens were
                    // rejected or the network failed, any exception here is logged, sets
                    // LoginRequired and returns false.
                    Logger.ErrorInstance.WriteLog(cannotconnectexception.Message, cannotconnectexception.StackTrace, "[END] Connect(li) [Failure]");
                    if ( DEBUG ) Logger.InfoInstance.WriteLog("[END] Connect(li) [Failure]");
                    LoginRequired = true;
                    Connected = false;
                    return false;
                }

                //
                // Assign the successfully retrieved user info....
                // Parse The Response to get the First Name, Last Name, and UserID and store it in LinkedInAccount Item
                
                ConnectedUser = new LinkedInAccount();
                // Tools.GetOneNodeFromXML pulls single values out of the raw response;
                // ConnectedUserID is copied from it because later parsing compares user ids
                // against that field.
                ConnectedUser.UserID = Tools.GetOneNodeFromXML(response, "id");
                ConnectedUser.FirstName = Tools.GetOneNodeFromXML(response, "first-name");
                ConnectedUser.LastName = Tools.GetOneNodeFromXML(response, "last-name");
                ConnectedUserID = ConnectedUser.UserID;

                // Marks this object as the signed-in user; GetContactInfoFromXML sets the same
                // flag again when it fills the profile whose id matches ConnectedUserID.
                ConnectedUser.IsMe = true;

                if ( DEBUG ) Logger.InfoInstance.WriteLog("[END] Connect(li) [Success]");
                // Success clears LoginRequired even if a token step above had set it, since the
                // profile call has just worked with the current tokens.
                LoginRequired = false;
                Connected = true;
                return true;
                
            }
            // TestConnection Failed
            else
            {
                if (DEBUG) { Logger.InfoInstance.WriteLog("[END] Connect(li) [Failure]"); }
                LoginRequired = true;
                Connected = false;
                return false;
            }
        }
        #endregion 1.2 CONNECT - #Test#

        //
        // 1.3 (2) LOGOUT
        //
        #region 1.3 LOGOUT

        public override void Logout()
        {
            // Every step runs inside one try: the in-memory reset comes first, so a failure while
            // deleting files still leaves the object logged out, but later deletions are skipped
            // and only the error is logged.
            try
            {
                //
                // Create a new OAuth Instance
                //
                OAuthManager = new OAuthLinkedIn();

                // Reset Settings
                Connected = false;
                LoginRequired = true;

                ConnectedUser = new LinkedInAccount();
                ConnectedUserID = "0";
                // A fresh empty list makes the next GetContactListUpdates treat the contact list
                // as not loaded and download it again.
                AccountList = new List<Account>();

                // Delete Session Cookie
                File.Delete(cookiePathAndFileName);

                // Get the path to the user's cookies
                string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Cookies);

                // Get every cookie 
                String[] arrayFilePaths = Directory.GetFiles(folderPath, @"*linkedin*", SearchOption.AllDirectories);

                // For each cookie file found
                foreach (String filePath in arrayFilePaths)
                {
                    // If cookie is linkedin
                    if (filePath.Contains("linkedin"))
                    {
                        // Delete it
                        File.Delete(filePath);
                    }
                }
                
            }

            
            
            //
            // Handles:
            // 1. Any File Retrievel/Deleting Exceptions
            //
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace);
            }
        }
        #endregion 1.3 LOGOUT

        //
        // 1.4 Store Session
        //
        #region 1.4 StoreSession

        public override void StoreSession()
        {
            // Writes the token pair only when a path exists, both values are present and no login
            // is pending; after LogoutSoft has cleared the tokens nothing is written and the
            // earlier file stays as it was.
            if (!string.IsNullOrEmpty(cookiePathAndFileName) && !string.IsNullOrEmpty(OAuthManager.TokenSecret) && !string.IsNullOrEmpty(OAuthManager.Token) && !this.LoginRequired)
            {
                // Line order, secret then token, must match what the reload branch in Connect
                // reads back.
                System.IO.TextWriter twCookie = new System.IO.StreamWriter(cookiePathAndFileName);
                twCookie.WriteLine(OAuthManager.TokenSecret);
                twCookie.WriteLine(OAuthManager.Token);
                twCookie.Close();
            }
        }
        #endregion 1.4 StoreSession
        #endregion 1. Main Section

        //
        // 2. CONTACT LIST
        //
        #region 2. Contact List

        //
        // 2.1 - GET Contact List Without Web Request
        //
        #region 2.1 - GET Contact List Without Web Request
        /// <summary>
        /// Get the LinkedIn Users Contact List
        /// </summary>
        /// <returns></returns>
        public override List<Account> GetContactListWithoutWebRequest()
        {
            
            // Returns null instead of an empty list when nothing is loaded; otherwise the live
            // AccountList itself, so changes made by the caller affect the cache.
            if (AccountList.Count == 0)
            {
                return null;
            }
            
            else
            {
                return AccountList;
            }
        }

        /// <summary>
        /// Same null rule as the override; with withoutConnectedUser set, the signed-in account is
        /// removed from a copy, leaving AccountList unchanged.
        /// </summary>
        public List<Account> GetContactListWithoutWebRequest(bool withoutConnectedUser)
        {

            if (AccountList.Count == 0)
            {
                return null;
            }

            else
            {
                List<Account> returnedList = new List<Account>();
                returnedList.AddRange(AccountList);
                if (withoutConnectedUser)
                {
                    // List.Remove deletes only the first entry equal to ConnectedUser and does
                    // nothing if none is; after GetContactListUpdates that entry is the same
                    // object, because profiles are filled into the passed accounts in place.
                    returnedList.Remove(ConnectedUser); 
                }
                return returnedList;
            }
        }
        #endregion 2.1 - GET Contact List Without Web Request

        //
        // 2.1 GET Contact List Updates
        //
        #region 2.1 GET Contact List Updates
        public override List<Account> GetContactListUpdates()
        {
            if (DEBUG) { Logger.InfoInstance.WriteLog("[START] GetContactListUpdates(li)"); }
            // 2.1.1 - Declarations
            // 2.1.1.1 - Response String
            // Stores the raw XML response when contacting the LinkedIn API to retrieve the User's Contact List.
            String response = "";
            
            // 2.1.2 - Execute the Method
            if (TestInternetConnection(ConnectionTestPath, UserOptions.NETWORKTIMEOUT, "li.GetContactListUpdates")) 
            {
                // 2.1.2.1 - Declarations
                // 2.1.2.1.1 - List of LinkedInAccounts
                // The List of Contacts from the LinkedInAccounts retrieved from raw XML response.
                List<Account> liFriends = new List<Account>();

                //
                // 2.1.2.2 - Only do the (time consuming) Contact List Request once per session - News
                // Processes the XML and returns a valid List<LinkedInUser> upon (Success).
                //
                if (AccountList.Count == 0)
                {
                    //
                    // 2.1.2.1.2 - Make a Web Request to LinkedIn API for User's Contact List
                    // Uses the API as advised by LinkedIn Docs
                    // Calls APIWebRequest() from OAuthLinkedIn object
                    //
                    try
                    {
                        // A failed request is only logged: response stays empty, GetFriendsFromXML
                        // then returns an empty list, and the profile request below covers only
                        // the connected user.
                        response = OAuthManager.APIWebRequest("GET", Tools.LinkedInApiAddress + @"/v1/people/~:(connections)", null);
                    }

                    //
                    // Handle Any Exceptions from LinkedIn Library and log
                    // 
                    catch (Exception linkedincontactlistException)
                    {
                        Logger.ErrorInstance.WriteLog(linkedincontactlistException.Message, linkedincontactlistException.StackTrace);
                    }

                    // 
                    // 2.1.2.1.3 - Parse as XML, store to List<LinkedInAccount> as accounts and append Connected User to AccountList
                    //
                    
                    liFriends = GetFriendsFromXML(response);
                    
                    // The signed-in account joins the list so its profile is fetched with the
                    // contacts; ConnectedUser must have been set by Connect, otherwise reading its
                    // UserID in UpdateAllContactProfilesFromWeb throws and the catch below returns
                    // null.
                    liFriends.Add(ConnectedUser);
                    
                    //
                    // 2.1.2.2 - Try to get contact profiles and all relevant information
                    //
                    try
                    {
                        // AccountList is filled only inside this call, from the profiles that come
                        // back; if it throws before any profile is added the list stays empty, and
                        // the next call downloads everything again.
                        UpdateAllContactProfilesFromWeb(liFriends);
                    }

                    catch (Exception contactprofilesException)
                    {
                        if ( DEBUG ) Logger.InfoInstance.WriteLog("[END] GetContactListUpdates(li)[Failure]");
                        Logger.ErrorInstance.WriteLog(contactprofilesException.Message, contactprofilesException.StackTrace, "GetContactListUpdates(li)");
                        // null signals failure to the caller, including the request error that
                        // UpdateAllContactProfilesFromWeb logs and rethrows.
                        return null;
                    }
                }
                else
                {
                    if ( DEBUG ) Logger.InfoInstance.WriteLog("[END] GetContactListUpdates(li)");
                    // Once contacts are loaded, the method reports no new contacts with an empty
                    // list and makes no request; the cached accounts stay available through
                    // GetContactListWithoutWebRequest.
                    return new List<Account>();
                }
            }
            else
            {
                if ( DEBUG ) Logger.InfoInstance.WriteLog("[END] GetContactListUpdates(li)[Failure]");
                // An unreachable host clears the tokens, so the next Connect call runs the
                // interactive login.
                LogoutSoft();
                return null;
            }
            // Reached only after a first load, returning the live AccountList rather than
            // liFriends.
            return AccountList;
            
        }
        #endregion 2.1 GET Contact List Updates

        //
        // 2.2 GET Friends from XML
        //
        #region 2.2 GET Friends from XML
        private List<Account> GetFriendsFromXML(string xml)
        {
            // 1. Start
            if (DEBUG) { Logger.InfoInstance.WriteLog("[START] GetFriendsFromXML(li)"); }

            // 2.2.1 - Declarations
            List<Account> liFriends = new List<Account>();

            // 4. Load XML if contains XML
            if (xml.Contains("<?xml"))
            {
                // Only text containing an XML declaration is parsed, so the empty string left by a
                // failed request yields an empty list; LoadXml throws on malformed XML, and
                // GetContactListUpdates does not wrap this call.
                XmlDocument xmlDom = new XmlDocument();

                xmlDom.LoadXml(xml);

                // Every child of each connections element is taken as one person, and an account
                // is added for it even when no id or name is present.
                XmlNodeList connNodes = xmlDom.GetElementsByTagName("connections");

                // Parse the Connections node
                // "Connections" contains many "person" nodes with ids and names
                foreach (XmlNode connNode in connNodes)
                {
                    foreach (XmlNode node in connNode.ChildNodes)
                    {
                        LinkedInAccount acc = new LinkedInAccount();

                        foreach (XmlNode item in node.ChildNodes)
                        {
                            // Set Name and ID early
                            if (item.Name == "id")
                            {
                                acc.UserID = item.InnerText;
                            }
                            else if (item.Name == "first-name")
                            {
                                acc.FirstName = item.InnerText;
                            }
                            else if (item.Name == "last-name")
                            {
                                acc.LastName = item.InnerText;
                            }
                            else if (item.Name == "site-standard-profile-request")
                            {
                                // The profile link sits in a nested url element; if several
                                // appear, the last one wins.
                                XmlNodeList profileDetails = item.ChildNodes;
                                foreach (XmlNode url in profileDetails)
                                {
                                    if (url.Name == "url")
                                    {
                                        acc.ProfileUrl = url.InnerText;
                                    }
                                }
                                
                            }
                        }
                        liFriends.Add(acc);
                    }
                }
            }
            if ( DEBUG ) Logger.InfoInstance.WriteLog("[END] GetFriendsFromXML(li)");
            return liFriends;
        }
        #endregion 2.2 GET Friends from XML

        //
        // 2.3 (Private) UpdateAllContactProfilesFromWeb
        //
        #region 2.3 UpdateAllContactProfilesFromWeb
        /// <summary>
        /// Make a Web Request to get more detailed user profiles for each user
        /// </summary>
        /// <param name="allContacts">Contacts to request Profile Infos</param>
        private void UpdateAllContactProfilesFromWeb(List<Account> allContacts)
        {
            if (DEBUG) { Logger.InfoInstance.WriteLog("[START] UpdateAllContactProfilesFromWeb(li)"); }
            // Subdirectory with all LinkedIn Users. To perform one Web Request only, for better performance.
            string allIDs = "";
            
            // 4. Perform Detailed User Profiles Request only if Internet connection exists
            if (TestInternetConnection(ConnectionTestPath, UserOptions.NETWORKTIMEOUT, "li.UpdateAllContactProfilesFromWeb"))            
            {
                // 4.2 Get All Ids From Contacts and put it into one String Val
                foreach (LinkedInAccount account in allContacts)
                {
                    // The signed-in user is skipped here and appended last without a trailing
                    // comma; for contacts A and B with connected user C the result is
                    // "id=A,id=B,id=C".
                    if (account.UserID != ConnectedUserID)
                    {
                        allIDs += "id=" + account.UserID + ",";
                    }
                }
                


                allIDs += "id=" + ConnectedUserID;
                // If the request was successful and more than two persons are requested (connected User is always with request)
                if (!string.IsNullOrEmpty(allIDs))
                {

                    string xml = "";

                    // 4.3 Make Web Request
                    try
                    {
                        // One request fetches all profiles at once with the listed fields; the URL
                        // grows with the number of contacts, and id leads the field list, which
                        // the matching below relies on.
                        xml = OAuthManager.APIWebRequest("GET", Tools.LinkedInApiAddress + @"/v1/people::(" + allIDs + "):(id,first-name,last-name,headline,current-status,current-status-timestamp,picture-url,educations,industry,positions,three-current-positions,three-past-positions,interests,specialties,summary,location,public-profile-url,site-standard-profile-request)", null);
                    }
                    catch (Exception linkedincontactlistException)
                    {
                        Logger.ErrorInstance.WriteLog(linkedincontactlistException.Message, linkedincontactlistException.StackTrace, "UpdateAllContactProfilesFromWeb(li)");
                        // The failure clears the tokens and is rethrown so GetContactListUpdates
                        // can log it again and return null.
                        LogoutSoft();

                        // Should result in false, because Errors are catched when this method is called within GetContactListUpdates()
                        throw linkedincontactlistException;
                    }

                    XmlDocument xmlDom = new XmlDocument();
                    // An empty reply adds nothing to AccountList.
                    if (!string.IsNullOrEmpty(xml))
                    {
                        xmlDom.LoadXml(xml);
                        // Each person element is matched to a contact by the text of its first
                        // child, expected to be the id because id leads the requested field list.
                        XmlNodeList perNodes = xmlDom.GetElementsByTagName("person");
                        foreach (XmlNode perNode in perNodes)
                        {
                            // Update For Each User his corresponding Profile (Indexes are the same, because of the request)
                            foreach (LinkedInAccount acc in allContacts)
                            {
                                if (acc.UserID == perNode.ChildNodes[0].InnerText)
                                {
                                    // GetContactInfoFromXML fills the given account in place and
                                    // returns it, so the object stored in AccountList is the same
                                    // one held in allContacts, ConnectedUser included.
                                    LinkedInAccount account = GetContactInfoFromXML(acc, perNode.OuterXml);

                                    // Contacts without a returned profile are never added, and a
                                    // person element that appears twice adds its account twice.
                                    AccountList.Add(account);
                                    // Stops at the first contact with that id, so duplicate ids in
                                    // allContacts resolve to the first account.
                                    break;
                                }
                            }
                            
                        }
                    }
                }
            }
            if (DEBUG) { Logger.InfoInstance.WriteLog("[END] UpdateAllContactProfilesFromWeb(li)"); }
        }
        #endregion 2.3 UpdateAllContactProfilesFromWeb
  
        /// <summary>
        /// Lighter than Logout: contacts and ConnectedUser stay cached, only the tokens are emptied
        /// and LoginRequired set, so StoreSession writes nothing and the next Connect performs a
        /// full login.
        /// </summary>
        private void LogoutSoft()
        {
            LoginRequired = true;
            OAuthManager.TokenSecret = "";
            OAuthManager.Token = "";
        }
        //
        // 2.4 Get Contact Info from XML
        //
        #region 2.4 GET CONTACT INFO from XML
        private LinkedInAccount GetContactInfoFromXML(LinkedInAccount lic, string xml)
        {
            if (DEBUG) { Logger.InfoInstance.WriteLog("[START] GetContactInfoFromXML(li)"); }

            
            // Stays true only when no picture-url element was handled; the fallback after the loop
            // then derives the picture from the existing PictureURL.
            bool usePictureFromWeb = true;

            XmlDocument xmlDom = new XmlDocument();
            // The input is the OuterXml of a single person element, so the person list below has
            // one entry.
            xmlDom.LoadXml(xml);
            XmlNodeList l_personNode = xmlDom.GetElementsByTagName("person");

            foreach (XmlNode node in l_personNode)
            {
                foreach (XmlNode nodeContent in node.ChildNodes)
                {
                    // PICTURE URL
                    if (nodeContent.Name == "picture-url")
                    {
                        // GetPicturePath downloads the image into the cache only when no file
                        // exists for this user id and returns a file URL, so later loads reuse the
                        // cached picture.
                        lic.PictureURL = GetPicturePath(lic.UserID, "liuser_", nodeContent.FirstChild.InnerText);
                        lic.UserSquarePictureURL = lic.PictureURL;
                        lic.Picture = Tools.GetBitmapFromWeb(lic.PictureURL);
                        // A failed load falls back to the bundled default image, so Picture is set
                        // in both cases and the web fallback below is skipped.
                        if (lic.Picture == null){ lic.Picture = Properties.Resources.user_male64; }
                        if (lic.Picture != null) { usePictureFromWeb = false; }
                    }
                    
                    //last update time
                    else if (nodeContent.Name == "current-status-timestamp")
                    {
                        DateTime timebase = new DateTime(1970, 1, 1);
                        // Values count milliseconds from 1970-01-01; "1000" gives one second past
                        // midnight of that day. long.Parse throws on non-numeric text, which
                        // GetContactListUpdates turns into a null result.
                        lic.UpdateTime = timebase.AddMilliseconds(long.Parse(nodeContent.InnerText));
                    }
                    else if (nodeContent.Name == "industry")
                    {
                        // The industry text is stored in both Experience and Industry.
                        lic.Experience = nodeContent.InnerText;
                        lic.Industry = nodeContent.InnerText;
                    }
                    else if (nodeContent.Name == "public-profile-url")
                    {
                        // public-profile-url is stored whenever it is non-empty, while
                        // site-standard-profile-request only fills ProfileUrl when it is still
                        // empty, so the public link wins regardless of element order; a link
                        // already taken from the connections list also blocks the site-standard
                        // value.
                        if (!string.IsNullOrEmpty(nodeContent.FirstChild.InnerText))
                        {
                            lic.ProfileUrl = nodeContent.FirstChild.InnerText;    
                        }
                    }
                    else if (nodeContent.Name == "site-standard-profile-request")
                    {
                        if (string.IsNullOrEmpty(lic.ProfileUrl))
                        {
                            lic.ProfileUrl = nodeContent.FirstChild.InnerText; 
                        }
                    }
                    else if (nodeContent.Name == "interests")
                    {
                        lic.Interests = nodeContent.InnerText;
                    }
                    else if (nodeContent.Name == "specialties")
                    {
                        lic.Specialties = nodeContent.InnerText;
                    }
                    else if (nodeContent.Name == "summary")
                    {
                        lic.AboutMe = nodeContent.InnerText;
                    }
                    else if (nodeContent.Name == "headline")
                    {
                        lic.Headline = nodeContent.InnerText;
                    }
                    else if (nodeContent.Name == "location")
                    {
                        // The first and last child of location become city and country; with a
                        // single child both receive the same text.
                        lic.CurrentCity = nodeContent.FirstChild.InnerText;
                        lic.CurrentCountry = nodeContent.LastChild.InnerText;
                    }
                    else if (nodeContent.Name == "current-status")
                    {
                        lic.CurrentStatus = nodeContent.InnerText;
                    }
                    else if (nodeContent.Name == "three-current-positions")
                    {
                        // Each child of three-current-positions becomes one WorkInfo appended to
                        // WorkInfo; fields a position lacks keep their defaults.
                        foreach (XmlNode nodeWork in nodeContent.ChildNodes)
                        {
                            WorkInfo wi = new WorkInfo();
                            foreach (XmlNode nodeCon in nodeWork.ChildNodes)
                            {
                                if (nodeCon.Name == "title")
                                {
                                    wi.Position = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "summary")
                                {
                                    wi.Description = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "start-date")
                                {
                                    // The first and last child of the date element are joined with
                                    // a slash, for example 2008 and 5 give "2008/5", and parsed by
                                    // Tools.GetTimeStampFromTimeString with the given format
                                    // string.
                                    wi.Startdate = Tools.GetTimeStampFromTimeString(nodeCon.FirstChild.InnerText + "/" + nodeCon.LastChild.InnerText, "yyyy/mm/dd");
                                }
                                else if (nodeCon.Name == "end-date")
                                {
                                    wi.Enddate = Tools.GetTimeStampFromTimeString(nodeCon.FirstChild.InnerText + "/" + nodeCon.LastChild.InnerText, "yyyy/mm/dd");
                                }
                                else if (nodeCon.Name == "is-current")
                                {
                                    // A case-insensitive match on "True" sets the end date to
                                    // today; whichever of end-date and is-current comes later in
                                    // the position decides Enddate.
                                    if (nodeCon.InnerText.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase))
                                    {
                                        wi.Enddate = DateTime.Today;
                                    }
                                }
                                else if (nodeCon.Name == "company")
                                {
                                    // The company name is read from the first child of the company
                                    // element.
                                    wi.Company = nodeCon.FirstChild.InnerText;
                                }
                            }
                            lic.WorkInfo.Add(wi);
                        }
                    }
                    else if (nodeContent.Name == "three-past-positions")
                    {
                        // Past positions use the same field rules as current ones but go into
                        // WorkInfoPast.
                        foreach (XmlNode nodeWork in nodeContent.ChildNodes)
                        {
                            WorkInfo wi = new WorkInfo();
                            foreach (XmlNode nodeCon in nodeWork.ChildNodes)
                            {
                                if (nodeCon.Name == "title")
                                {
                                    wi.Position = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "summary")
                                {
                                    wi.Description = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "start-date")
                                {
                                    wi.Startdate = Tools.GetTimeStampFromTimeString(nodeCon.FirstChild.InnerText + "/" + nodeCon.LastChild.InnerText, "yyyy/mm/dd");
                                }
                                else if (nodeCon.Name == "end-date")
                                {
                                    wi.Enddate = Tools.GetTimeStampFromTimeString(nodeCon.FirstChild.InnerText + "/" + nodeCon.LastChild.InnerText, "yyyy/mm/dd");
                                }
                                else if (nodeCon.Name == "is-current")
                                {
                                    if (nodeCon.InnerText.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase))
                                    {
                                        wi.Enddate = DateTime.Today;
                                    }
                                }
                                else if (nodeCon.Name == "company")
                                {
                                    wi.Company = nodeCon.FirstChild.InnerText;
                                }
                            }
                            lic.WorkInfoPast.Add(wi);
                        }
                    }
                    else if (nodeContent.Name == "educations")
                    {
                        foreach (XmlNode nodeEducation in nodeContent.ChildNodes)
                        {
                            EducationInfo ei = new EducationInfo();
                            foreach (XmlNode nodeCon in nodeEducation.ChildNodes)
                            {
                                if (nodeCon.Name == "school-name")
                                {
                                    ei.Name = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "degree")
                                {
                                    ei.Degree = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "start-date")
                                {
                                    // InnerText joins the text of all children, so a start-date
                                    // holding only a year parses to that year; non-numeric text
                                    // throws.
                                    ei.StartYear = int.Parse(nodeCon.InnerText);
                                }
                                else if (nodeCon.Name == "end-date")
                                {
                                    ei.GraduationYear = int.Parse(nodeCon.InnerText);
                                }
                                else if (nodeCon.Name == "field-of-study")
                                {
                                    // Each field-of-study element adds one entry to
                                    // Concentrations.
                                    ei.Concentrations.Add(nodeCon.InnerText);
                                }
                                else if (nodeCon.Name == "activities")
                                {
                                    ei.Activities = Tools.GetCommaSeperatedStringFromInnerXML(nodeCon, "activities");
                                }
                                else if (nodeCon.Name == "notes")
                                {
                                    ei.Notes = nodeCon.InnerText;
                                }
                            }
                            lic.EducationInfo.Add(ei);
                        }
                    }
                }

                // Parsing of the User Profile XML has finished at this point
                if (usePictureFromWeb)
                {
                    // Fallback when the reply had no picture-url: Tools.GetUserPictureURL derives
                    // a URL from the current PictureURL and the bitmap is loaded from it.
                    lic.PictureURL = Tools.GetUserPictureURL(lic.PictureURL);
                    lic.UserSquarePictureURL = lic.PictureURL;
                    lic.Picture = Tools.GetUserPicture(Tools.GetBitmapFromWeb(lic.PictureURL));
                }
                
            }

            // Display name is "Last, First" when a last name is present, for example Doe and Jane
            // give "Doe, Jane"; an empty last name leaves just the first name.
            lic.Name = (lic.LastName != "" ? lic.LastName + ", " + lic.FirstName : lic.FirstName);

            // The account matching ConnectedUserID gets the personal indicator and IsMe; all
            // others get the plain LinkedIn indicator.
            if (lic.UserID == ConnectedUserID)
            {
                lic.SnIndicator = Properties.Resources.indicator_li_me_16;
                lic.IsMe = true;
            }
            else 
            { 
                lic.SnIndicator = Properties.Resources.indicator_li_16; 
            }

                
            if ( DEBUG ) Logger.InfoInstance.WriteLog("[END] GetContactInfoFromXML(li)");
            return lic;
        }
        #endregion 2.4 GET CONTACT INFO from XML
        #endregion 2. Contact List

        //
        // 3. ACTIVITIES
        //
        #region 3. Activities
        //
        // 3.0 Get LinkedIn Activites
        //
        #region 3.0 GetActivities
        public override List<ListItem> GetActivities()
        {
            // The parameterless form asks for updates from the last 364 days.
            return GetActivities(364);
        }

        /// <summary>
        /// Get the Users Activities posted by LinkedIn
        /// </summary>
        /// <returns>Returns List with All Activities as obj</returns>
        public override List<ListItem> GetActivities(int relatedDays)
        {
            if (DEBUG) { Logger.InfoInstance.WriteLog("[START] GetActivities(li)"); }
            
            
            // new DateTime() is 0001-01-01, so the span is the time from that base to now,
            // shortened by relatedDays - 1 days; adding it back to the base below gives now minus
            // those days. With relatedDays 1 the result is now, with 364 it is 363 days ago.
            TimeSpan t1Span = DateTime.Now.Subtract(new DateTime().AddDays(relatedDays - 1));       // Time span from the base date plus the related days until now

            DateTime timebase = new DateTime();
            DateTime unixt1 = timebase.AddMilliseconds(t1Span.TotalMilliseconds);				        // Now minus the related days
            // GetEpochTime returns whole seconds from its own base date; multiplying by 1000 gives
            // the millisecond value passed as the after parameter.
            long timestamp = GetEpochTime(unixt1) * 1000;						                        // Epoch time in milliseconds

            // Declatration    
            // List which contains all Activities of all Users
            List<ListItem> Activities = new List<ListItem>();

            // Xml response to read all Activities
            String response = ""; 

            // Populate Activities if connected                                                         
            if (TestInternetConnection(ConnectionTestPath, UserOptions.NETWORKTIMEOUT, "li.GetActivities"))
            {
                try
                {
                    // One request asks for the listed update types, up to 500 entries from offset
                    // 0, newer than the computed timestamp; a failure clears the tokens and
                    // returns null.
                    response = OAuthManager.APIWebRequest("GET", Tools.LinkedInApiAddress + "/v1/people/~/network?" + string.Format("type=CONN&type=JOBS&type=JGRP&type=PICT&type=RECU&type=PRFU&type=STAT&count=500&start=0&after={0}", timestamp), null);
                }
                // Handle exceptions
                catch (Exception networkUpdatesException)
                {
                    Logger.ErrorInstance.WriteLog(networkUpdatesException.Message, networkUpdatesException.StackTrace);
                    LogoutSoft();
                    return null;
                }

                // retrieve all network updates

                // Proceed Xml Response to UserActivites List
                UpdateUserActivitiesFromXML(response);

                // Retrieve all updates by users, saved in the ActivityList of the users account in AccountList
                foreach (LinkedInAccount user in AccountList)
                {
                    // Parsed updates are stored in the accounts' ActivityList collections, which
                    // are not cleared between calls, so the result gathers everything parsed so
                    // far, not only this reply.
                    Activities.AddRange(user.ActivityList);
                }
            }
            else
            {
                // Without a reachable host the tokens are cleared and null returned, the same
                // result as a failed request.
                LogoutSoft();
                return null;
            }

            if (DEBUG) { Logger.InfoInstance.WriteLog("[END] GetActivities(li)"); }
            return Activities;            
        }
        #endregion 3.0 GetActivities

        //
        // 3.1 UpdateUserActivities from XML
        //
        #region 3.1 UpdateUserActivitiesFromXML
        private void UpdateUserActivitiesFromXML(string xml)
        {
            LinkedInItem liItem;
            XmlNodeList content;
            XmlNodeList comment;
            // Both lists start as the empty child list of a fresh document, so an update lacking
            // update-content or update-comments passes empty lists on.
            content = comment = new XmlDocument().ChildNodes;
            if (xml.Contains("<?xml"))
            {
                XmlDocument xmlDom = new XmlDocument();
                xmlDom.LoadXml(xml);
                XmlNodeList updates = xmlDom.GetElementsByTagName("update");
                foreach (XmlNode update in updates)
                {
                    liItem = new LinkedInItem();
                    // Reset for each update so one update's content or comments cannot carry into
                    // the next.
                    content = comment = new XmlDocument().ChildNodes;
                    foreach (XmlNode node in update.ChildNodes)
                    {
                        if (node.Name == "timestamp")
                        {
                            DateTime timebase = new DateTime(1970, 1, 1);
                            // Timestamps are milliseconds since 1970-01-01 and set both Timestamp
                            // and SortOrder; LastUpdateTime keeps the newest value seen across all
                            // calls.
                            liItem.SortOrder = liItem.Timestamp =  timebase.AddMilliseconds(long.Parse(node.InnerText));
                            if ( liItem.Timestamp > LastUpdateTime ) { LastUpdateTime = liItem.Timestamp; }
                        }
                        else if (node.Name == "update-key")
                        {
                            liItem.ItemId = node.InnerText;
                        }
                        else if (node.Name == "update-type")
                        {
                            liItem.ItemType = node.InnerText;
                        }
                        else if (node.Name == "update-content")
                        {
                            // The author's id is the first child of the first child of
                            // update-content; the whole content list is kept for type-specific
                            // parsing.
                            liItem.UserID = node.FirstChild.FirstChild.InnerText;
                            content = node.ChildNodes;
                        }
                        else if (node.Name == "is-commentable")
                        {
                            // bool.Parse accepts true or false in any letter case and throws on
                            // other text.
                            liItem.IsCommentable = bool.Parse(node.InnerText);
                        }
                        else if (node.Name == "update-comments")
                        {
                            comment = node.ChildNodes;
                        }
                    }

                    // If ItemType is not specified currently, we don't need the ItemLink (for all posts, that are not specified yet)
                    liItem.ItemLink = "http://www.linkedin.com/profile?viewFeed=&key=" + liItem.UserID;
                    
                    // Set User information first
                    LinkedInAccount lic = GetUserFromContactList(liItem.UserID);
                    // A known author supplies name, picture and profile link from the cached
                    // account.
                    if (lic != null)
                    {
                        liItem.UserFirstName = lic.FirstName;
                        liItem.UserLastName = lic.LastName;
                        liItem.UserPicture = lic.PictureURL;
                        liItem.UserPicture = lic.UserSquarePictureURL;
                        liItem.UserLink = lic.ProfileUrl;
                    }
                    else
                    {
                        // Updates from unknown authors are attached to the connected user's
                        // account; if that account is not cached either, lic is null and the
                        // update is dropped.
                        lic = GetUserFromContactList(ConnectedUserID);
                    }
                    // Type-specific fields are filled and the item is stored in lic's ActivityList
                    // there, so the item reaches GetActivities only through the account.
                    UpdateSpecifiedActivityInfosFromXML(lic, liItem, content, comment);                        
                }
            }
        }

        /// <summary>
        /// Differ between the diferrent Type of Updates (descripte in ITEM UPDATES SECTION) and adds
        /// an UpdateInfo with section specified Item Informations
        /// </summary>
        /// <param name="xmlContent">Actual Xml Content, which is used to differ between innerValues</param>
        /// <returns></returns>
        private void UpdateSpecifiedActivityInfosFromXML(LinkedInAccount lic, LinkedInItem item, XmlNodeList xmlContent, XmlNodeList xmlComments)
        {
            // No account means nothing is stored, including the comments.
            if (lic != null)
            {
                bool itemClone = false;
                // Only person elements of update-content are examined; ItemType is compared with
                // exact, case-sensitive equality, and types without a branch below add no item.
                foreach (XmlNode nodeContent in xmlContent)
                {
                    if (nodeContent.Name == "person")
                    {
                        itemClone = false;
                        // CONN: the author made new connections; the picture and the connection's
                        // names, link and headline are read into the item's To and description
                        // fields.
                        if (item.ItemType.Equals("CONN"))
                        {
                            if (itemClone)
                            {
                                item = (LinkedInItem)item.Clone();
                            }
                            foreach (XmlNode nodeCon in nodeContent.ChildNodes)
                            {
                                if (nodeCon.Name == "picture-url")
                                {
                                    item.UserPicture = Tools.GetUserPictureURL(nodeCon.InnerText);
                                    item.UserPicture = item.UserPicture;
                                }
                                if (nodeCon.Name == "connections")
                                {
                                    foreach (XmlNode nodeCon2 in nodeCon.ChildNodes)
                                    {
                                        foreach (XmlNode nodeCon3 in nodeCon2.ChildNodes)
                                        {
                                            if (nodeCon3.Name == "site-standard-profile-request")
                                            {
                                                item.ItemLink = item.ToLink = nodeCon3.FirstChild.InnerText;
                                            }
                                            else if (nodeCon3.Name == "first-name")
                                            {
                                                // Names are appended rather than assigned, so when
                                                // several connection entries are listed their names
                                                // run together, while link and headline keep the
                                                // last entry's values.
                                                item.ToFirstName += nodeCon3.InnerText;
                                            }
                                            else if (nodeCon3.Name == "last-name")
                                            {
                                                item.ToLastName += nodeCon3.InnerText;
                                            }
                                            else if (nodeCon3.Name == "headline")
                                            {
                                                item.ItemDescription = nodeCon3.InnerText;
                                            }
                                            
                                        }
                                    }
                                    item.ItemCaption = String.Format(Resources.Strings.LIITEM_CAPTION_CONN, String.Format("<a title='{1} ({2})' onclick=\"window.external.OpenFileInBrowser('{0}');\" target=_blank>{1}</a>", System.Net.WebUtility.HtmlEncode(EscapeScriptString(item.ToLink)), System.Net.WebUtility.HtmlEncode(item.ToDisplayName), System.Net.WebUtility.HtmlEncode(item.ItemDescription)));
                                }
                            }
                            itemClone = true;
                            // The author's cached picture replaces any picture read above, with
                            // the square URL applied last so it wins when both are set.
                            if (!string.IsNullOrEmpty(lic.PictureURL))
                            {
                                item.UserPicture = lic.PictureURL;
                            }
                            if (!string.IsNullOrEmpty(lic.UserSquarePictureURL))
                            {
                                item.UserPicture = lic.UserSquarePictureURL;
                            }
                            // List.Contains uses the item's equality, so an item already stored is
                            // not added again.
                            if (!lic.ActivityList.Contains(item))
                            {
                                lic.ActivityList.Add(item);
                            }
                        }
                        else if (item.ItemType.Equals("CCEM"))
                        {
                            // CCEM: a contact joined LinkedIn; the person's id, names and profile
                            // link overwrite the item's author fields.
                            itemClone = false;
                            foreach (XmlNode nodeCon in nodeContent.ChildNodes)
                            {
                                if (itemClone)
                                {
                                    item = (LinkedInItem)item.Clone();
                                }
                                item.ItemCaption = Resources.Strings.LIITEM_CAPTION_CCEM_JOINEDLINKEDIN;
                                if (nodeCon.Name == "id")
                                {
                                    item.UserID = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "site-standard-profile-request")
                                {
                                    item.ToLink = nodeCon.FirstChild.InnerText;
                                }
                                else if (nodeCon.Name == "first-name")
                                {
                                    item.UserFirstName = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "last-name")
                                {
                                    item.UserLastName = nodeCon.InnerText;
                                }
                            }
                            // The item always shows the default picture from the source folder,
                            // whatever the cached account holds.
                            item.UserPicture = Tools.SourcePath + "/pics/user_male.png";
                            item.UserPicture = item.UserPicture;
                            
                            itemClone = true;
                            if (!lic.ActivityList.Contains(item))
                            {
                                lic.ActivityList.Add(item);
                            }
                        }
                        else if (item.ItemType.Equals("STAT"))
                        {
                            itemClone = false;
                            foreach (XmlNode nodeCon in nodeContent.ChildNodes)
                            {
                                // STAT: the status text becomes ItemMessage and the profile link
                                // UserLink; the caption is set on every child, with the same
                                // result each time.
                                item.ItemCaption = Resources.Strings.LIITEM_CAPTION_STAT_UPDATEDTHESTATUS;
                                if (nodeCon.Name == "id")
                                {
                                    item.UserID = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "site-standard-profile-request")
                                {
                                    item.UserLink = nodeCon.FirstChild.InnerText;
                                }
                                else if (nodeCon.Name == "current-status")
                                {
                                    item.ItemMessage = nodeCon.InnerText;
                                }
                                
                            }
                            if (!lic.ActivityList.Contains(item))
                            {
                                lic.ActivityList.Add(item);
                            }
                        }
                        else if (item.ItemType.Equals("PICU"))
                        {
                            itemClone = false;
                            // PICU: the author's new picture URL is stored on the cached account
                            // as well as in the item.
                            item.ItemCaption = Resources.Strings.LIITEM_CAPTION_PICU_UPDATEDTHEPICTURE;
                            foreach (XmlNode nodeCon in nodeContent.ChildNodes)
                            {
                                if (nodeCon.Name == "id")
                                {
                                    item.UserID = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "site-standard-profile-request")
                                {
                                    item.UserLink = nodeCon.FirstChild.InnerText;
                                }
                                else if (nodeCon.Name == "picture-url")
                                {
                                    lic.PictureURL = nodeCon.InnerText;
                                    lic.UserSquarePictureURL = lic.PictureURL;

                                    // Delete Local Picture, if it is cached
                                    try
                                    {
                                        // The cache file uses the same name pattern as
                                        // GetPicturePath, prefix liuser_ plus the user id, so
                                        // deleting it makes GetPicturePath download the new
                                        // picture instead of reusing the old file.
                                        string path = Path.Combine(Path.Combine(Tools.DataPath, "cache"), string.Format("liuser_{0}.png", lic.UserID));
                                        if (File.Exists(path))
                                        {
                                            File.Delete(path); 
                                        }    
                                    }
                                    catch(Exception fileexception)
                                    {
                                        Logger.ErrorInstance.WriteLog(fileexception.Message, fileexception.StackTrace, "UpdateSpecifiedActivityInfosFromXML() => else if (item.ItemType.Equals(\"PICU\"))");
                                    }

                                    // PictureURL changes from the web address to the local file
                                    // URL returned by GetPicturePath.
                                    lic.PictureURL = GetPicturePath(lic.UserID, "liuser_", lic.PictureURL);
                                    
                                    // Download Picture to cache
                                    lic.Picture = Tools.GetUserPicture(Tools.GetBitmapFromWeb(lic.PictureURL));
                                    // The item message carries the local file URL of the new
                                    // picture.
                                    item.ItemMessage = lic.PictureURL;
                                }
                            }
                            if (!lic.ActivityList.Contains(item))
                            {
                                lic.ActivityList.Add(item);
                            }
                        }
                        else if (item.ItemType.Equals("PROF"))
                        {
                            // This is an update, if work or profile has changed
                            item.ItemCaption = Resources.Strings.LIITEM_CAPTION_PROF_CHANGEDTHEPROFILE; // Set Base Caption
                            // PROF: alreadySet lets only the first qualifying change, a positions
                            // list or a headline that differs from the cached one, decide the
                            // final caption and message.
                            bool alreadySet = false; // Is Set if work or headline has changed
                            foreach (XmlNode nodeCon in nodeContent.ChildNodes)
                            {
                                // Common Element for all changes
                                if (nodeCon.Name == "id")
                                {
                                    item.UserID = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "site-standard-profile-request")
                                {
                                    item.UserLink = nodeCon.FirstChild.InnerText;
                                }
                                    // Element for work changes
                                else if (nodeCon.Name == "positions")
                                {
                                    if (!alreadySet)
                                    {
                                        alreadySet = true;
                                        // With several positions the loop runs once per position,
                                        // so the last position's title and company remain.
                                        foreach (XmlNode nodePos in nodeCon.ChildNodes)
                                        {
                                            item.ItemCaption = Resources.Strings.LIITEM_CAPTION_PROF_HASANEWPOSITION;
                                            foreach (XmlNode nodePosCon in nodePos.ChildNodes)
                                            {
                                                if (nodePosCon.Name == "title")
                                                {
                                                    item.ItemMessage = nodePosCon.InnerText;
                                                }
                                                if (nodePosCon.Name == "company")
                                                {
                                                    item.ItemDescription = nodePosCon.FirstChild.InnerText;    
                                                }
                                            }
                                        }

                                    }
                                }
                                    // Element for headline changes
                                else if (nodeCon.Name == "headline" && !alreadySet && !lic.Headline.Equals(nodeCon.InnerText))
                                {
                                    alreadySet = true;
                                    item.ItemCaption = Resources.Strings.LIITEM_CAPTION_PROF_CHANGEDTHEHEADLINE;
                                    item.ItemMessage = nodeCon.InnerText;
                                }
                            }
                            if (!lic.ActivityList.Contains(item))
                            {
                                lic.ActivityList.Add(item);
                            }
                        }
                        else if (item.ItemType.Equals("JGRP"))
                        {
                            // JGRP: each member-group becomes its own item; the first fills the
                            // current item, and each later one fills a clone of the item before
                            // it, so fields a group lacks carry over from the previous group.
                            foreach (XmlNode nodeCon in nodeContent.ChildNodes)
                            {
                                itemClone = false;
                                if (nodeCon.Name == "id")
                                {
                                    item.UserID = nodeCon.InnerText;
                                }
                                if (nodeCon.Name == "member-groups")
                                {
                                    foreach (XmlNode memgrp in nodeCon.ChildNodes)
                                    {
                                        if (itemClone)
                                        {
                                            item = (LinkedInItem)item.Clone();
                                        }
                                        if (memgrp.Name == "member-group")
                                        {
                                            item.ItemCaption = Resources.Strings.LIITEM_CAPTION_JGRP_JOINDTHEGROUP;
                                            foreach (XmlNode memgrpcon in memgrp.ChildNodes)
                                            {
                                                if (memgrpcon.Name == "name")
                                                {
                                                    item.ItemMessage = memgrpcon.InnerText;
                                                }
                                                else if (memgrpcon.Name == "site-group-request")
                                                {
                                                    item.ItemLink = memgrpcon.FirstChild.InnerText;
                                                }
                                            }
                                        }
                                        itemClone = true;
                                        if (!lic.ActivityList.Contains(item))
                                        {
                                            lic.ActivityList.Add(item);
                                        }
                                    }
                                }
                            }
                            // This final check covers an update without member-groups, storing the
                            // item once.
                            if (!lic.ActivityList.Contains(item))
                            {
                                lic.ActivityList.Add(item);
                            }
                        }
                        else if (item.ItemType.Equals("SVPR"))
                        {
                            // SVPR: the author sent a recommendation; the caption is set for every
                            // child, and the recommendation's id, type, snippet, web link and
                            // recommendee replace the item's id and To fields.
                            foreach (XmlNode nodeCon in nodeContent.ChildNodes)
                            {
                                // Log That User has Sent a Reccomendation to another User
                                // Attention:
                                // This Message is handled ONLY from the Sender of the Recommendation (not Recipient)
                                item.ItemCaption = Resources.Strings.LIITEM_CAPTION_SVPR_SENTARECOMMENDATIONTOYOU;
                                
                                // Die Id im Element bezieht sich hier auf den RECCOMENDER
                                if (nodeCon.Name == "id")
                                {
                                    item.UserID = nodeCon.InnerText;
                                }

                                // Der respektive Profil Link des Empfängers
                                else if (nodeCon.Name == "site-standard-profile-request")
                                {
                                    item.UserLink = nodeCon.FirstChild.InnerText;
                                }
                                else if (nodeCon.Name == "first-name")
                                {
                                    item.UserFirstName = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "last-name")
                                {
                                    item.UserLastName = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "recommendations-given")
                                {
                                    foreach (XmlNode nodeCon2 in nodeCon.ChildNodes)
                                    {
                                        // Enumerating an XmlNode walks its child nodes, so each
                                        // recommendation's fields are read one level down.
                                        foreach (XmlNode nodeCon3 in nodeCon2)
                                        {
                                            if (nodeCon3.Name == "id")
                                            {
                                                item.ItemId = nodeCon3.InnerText;
                                            }
                                            else if (nodeCon3.Name == "recommendation-type")
                                            {
                                                // Indicates full or short recommendation
                                                item.ItemDescription = nodeCon3.FirstChild.InnerText;
                                            }
                                            else if (nodeCon3.Name == "recommendation-snippet")
                                            {
                                                item.ItemMessage = nodeCon3.InnerText;
                                            }
                                            else if (nodeCon3.Name == "web-url")
                                            {
                                                item.ItemLink = nodeCon3.InnerText;
                                            }
                                            else if (nodeCon3.Name == "recommendee")
                                            {
                                                foreach (XmlNode nodeCon4 in nodeCon3.ChildNodes)
                                                {
                                                    if (nodeCon4.Name == "id")
                                                    {
                                                        item.ToSid = nodeCon4.InnerText;
                                                    }
                                                    else if (nodeCon4.Name == "site-standard-profile-request")
                                                    {
                                                        item.ToLink = nodeCon4.FirstChild.InnerText;
                                                    }
                                                    else if (nodeCon4.Name == "first-name")
                                                    {
                                                        item.ToFirstName = nodeCon4.InnerText;
                                                    }
                                                    else if (nodeCon4.Name == "last-name")
                                                    {
                                                        item.ToLastName = nodeCon4.InnerText;
                                                    }
                                                    else if (nodeCon4.Name == "picture-url")
                                                    {
                                                        item.ToPicture = nodeCon4.InnerText;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }   
                            }
                            if (!lic.ActivityList.Contains(item))
                            {
                                lic.ActivityList.Add(item);
                            }
                        }
                        else if (item.ItemType.Equals("PREC"))
                        {
                            // Description:
                            // 1. ToUser == Connected User
                            // XmlD contains match for an recommendation for Page User from Connected User OR
                            // XmlD contains all recommendations from Page User passed to the Connected User
                            // -----> Page User passed an RCMD to Connected User
                            bool messageNotSet = true;

                            // 2. ToUser is known to Connected User and xmlD contains recommendations given 
                            // (Meaning Page User has passed an recommendation to the connected user)
                            bool isGiven = false;

                            // PREC: messageNotSet turns false once a recommendations-received
                            // element has been seen and then selects the was-recommended-by
                            // caption for this and every later entry; before that, entries get the
                            // sent-a-recommendation-to caption.
                            foreach (XmlNode nodeCon in nodeContent.ChildNodes)
                            {

                                // isGiven is cleared for every child so only the current
                                // recommendations element is walked below.
                                isGiven = false;
                                if (nodeCon.Name == "id")
                                {
                                    item.UserID = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "site-standard-profile-request")
                                {
                                    item.UserLink = nodeCon.FirstChild.InnerText;
                                }
                                else if (nodeCon.Name == "first-name")
                                {
                                    item.UserFirstName = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "last-name")
                                {
                                    item.UserLastName = nodeCon.InnerText;
                                }
                                else if (nodeCon.Name == "recommendations-received")
                                {
                                    // CASE 1: CONNECTED USER PASSED ONE RECOMMENDATION TO PAGE USER
                                    messageNotSet = false;
                                    isGiven = true;
                                }
                                else if (nodeCon.Name == "recommendations-given")
                                {
                                    // CASE 2: PAGE USER PASSED ONE RECOMMENDATION TO CONNECTED USER
                                    isGiven = true;
                                }

                                if (isGiven)
                                {
                                    foreach (XmlNode nodeCon2 in nodeCon.ChildNodes)
                                    {
                                        foreach (XmlNode nodeCon3 in nodeCon2)
                                        {
                                            if (nodeCon3.Name == "id")
                                            {
                                                item.ItemId = nodeCon3.InnerText;
                                            }
                                            else if (nodeCon3.Name == "recommendation-type")
                                            {
                                                // Indicates full or short recommendation
                                                item.ItemDescription = nodeCon3.FirstChild.InnerText;
                                            }
                                            else if (nodeCon3.Name == "recommendation-snippet")
                                            {
                                                item.ItemMessage = nodeCon3.InnerText;
                                            }
                                            else if (nodeCon3.Name == "web-url")
                                            {
                                                item.ItemLink = nodeCon3.InnerText;
                                            }
                                            else if (nodeCon3.Name == "recommender" || nodeCon3.Name == "recommendee")
                                            {
                                                // Recommender and recommendee both write the To
                                                // fields, so whichever person element comes last in
                                                // an entry provides the name used in the caption.
                                                foreach (XmlNode nodeCon4 in nodeCon3.ChildNodes)
                                                {
                                                    if (nodeCon4.Name == "id")
                                                    {
                                                        item.ToSid = nodeCon4.InnerText;
                                                    }
                                                    else if (nodeCon4.Name == "site-standard-profile-request")
                                                    {
                                                        item.ToLink = nodeCon4.FirstChild.InnerText;
                                                    }
                                                    else if (nodeCon4.Name == "first-name")
                                                    {
                                                        item.ToFirstName = nodeCon4.InnerText;
                                                    }
                                                    else if (nodeCon4.Name == "last-name")
                                                    {
                                                        item.ToLastName = nodeCon4.InnerText;
                                                    }
                                                    else if (nodeCon4.Name == "picture-url")
                                                    {
                                                        item.ToPicture = nodeCon4.InnerText;
                                                    }
                                                }
                                            }
                                        }

                                        // The caption is rebuilt after each recommendation entry,
                                        // so the last entry's person name is the one shown,
                                        // HTML-encoded.
                                        if (messageNotSet)
                                        {
                                            item.ItemCaption = String.Format(Resources.Strings.LIITEM_CAPTION_PREC_SENTARECOMMENDATIONTO, System.Net.WebUtility.HtmlEncode(item.ToDisplayName));
                                        }
                                        else
                                        {
                                            item.ItemCaption = String.Format(Resources.Strings.LIITEM_CAPTION_PREC_WASRECOMMENDEDBY, System.Net.WebUtility.HtmlEncode(item.ToDisplayName));
                                        }
                                    }
                                }

                            }
                            if (!lic.ActivityList.Contains(item))
                            {
                                lic.ActivityList.Add(item);
                            }
                        }
                    }
                   
                    
                }
                // Get included comments for item
                if (xmlComments.Count > 0)
                {
                    // Comments attach to item as it stands after the type branches, which for a
                    // JGRP update with several groups is the last group's clone.
                    foreach (XmlNode node in xmlComments)
                    {
                        if (node.Name == "update-comment")
                        {
                            LinkedInItem comment = new LinkedInItem();
                            // Each update-comment becomes a LinkedInItem of type "comment" with
                            // its own id, text and time.
                            comment.ItemType = "comment";
                            foreach (XmlNode nodeIn in node)
                            {
                                if (nodeIn.Name == "comment")
                                {
                                    comment.ItemMessage = nodeIn.InnerText;
                                }
                                else if (nodeIn.Name == "id")
                                {
                                    comment.ItemId = nodeIn.InnerText;
                                }
                                else if (nodeIn.Name == "timestamp")
                                {
                                    DateTime timebase = new DateTime(1970, 1, 1);
                                    comment.SortOrder = comment.Timestamp = timebase.AddMilliseconds(long.Parse(nodeIn.InnerText));
                                }
                                else if (nodeIn.Name == "person")
                                {
                                    // idNotFound is set when the commenter is not cached; only
                                    // name and link elements that come after the id element are
                                    // then read from the XML, with a default picture.
                                    bool idNotFound = false;
                                    foreach (XmlNode nodePer in nodeIn)
                                    {
                                        if (nodePer.Name == "id")
                                        {
                                            LinkedInAccount comAcc = GetUserFromContactList(nodePer.InnerText);
                                            if (comAcc != null)
                                            {
                                                comment.UserFirstName = comAcc.FirstName;
                                                comment.UserLastName = comAcc.LastName;
                                                comment.UserPicture = comAcc.PictureURL;
                                                comment.UserPicture = comAcc.UserSquarePictureURL;
                                                comment.UserID = comAcc.UserID;
                                                comment.UserLink = comAcc.ProfileUrl;
                                            }
                                            else
                                            {
                                                comment.UserPicture = Tools.SourcePath + "/pics/user_male.png";
                                                idNotFound = true;
                                            }
                                        }
                                        else if (idNotFound && nodePer.Name == "first-name")
                                        {
                                            comment.UserFirstName = nodePer.InnerText;
                                        }
                                        else if (idNotFound && nodePer.Name == "last-name")
                                        {
                                            comment.UserLastName = nodePer.InnerText;
                                        }
                                        else if (idNotFound && nodePer.Name == "site-standard-profile-request")
                                        {
                                            comment.ItemLink = nodePer.FirstChild.InnerText;
                                        }
                                    }
                                }
                            }
                            // A newer comment lifts the parent's SortOrder, so an old update with
                            // a fresh comment sorts by the comment's time; its Timestamp stays
                            // unchanged.
                            if (comment.SortOrder > item.SortOrder)
                            {
                                item.SortOrder = comment.SortOrder;
                            }
                            item.Comments.Add(comment);
                            
                        }
                    }
                }               
            
            }
        }

        /// <summary>
        /// Returns an empty string for null or empty input.
        /// </summary>
        private static string EscapeScriptString(string value)
        {
            if (string.IsNullOrEmpty(value)) { return string.Empty; }
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                if ((c < 128 && char.IsLetterOrDigit(c)) || ":/.?=&-_%#+,;~".IndexOf(c) >= 0)
                {
                    sb.Append(c);
                }
                else
                {
                    sb.AppendFormat("\\u{0:x4}", (int)c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Download of Images / Caching
        /// </summary>
        /// <param name="UniqueID">Filename</param>
        /// <param name="pictureURL">Picture Url</param>
        /// <returns>Full local cached image path string</returns>
        private string GetPicturePath(string UniqueID, string prefix, string pictureURL)
        {
            // The cache file path is DataPath\cache\ followed by prefix and id with a .png
            // extension; the download happens only when that file does not yet exist.
            string returnString = string.Format(@"{0}\cache\{1}{2}.png", Tools.DataPath, prefix, UniqueID);
            if (!File.Exists(returnString))
            {
                if (!Directory.Exists(string.Format(@"{0}\cache", Tools.DataPath)))
                {
                    // The cache folder is created on first use.
                    Directory.CreateDirectory(string.Format(@"{0}\cache", Tools.DataPath));
                }

                Bitmap userpicture = Tools.GetBitmapFromWeb(pictureURL);
                // FileMode.Create creates the file, or truncates one that exists, before the
                // bitmap is written as PNG.
                FileStream fs = new FileStream(returnString, FileMode.Create);
                if (userpicture != null)
                {
                    userpicture.Save(fs, System.Drawing.Imaging.ImageFormat.Png); 
                    userpicture.Dispose();
                }
                fs.Dispose();
            }

            returnString = returnString.Insert(0, "file:///");
            returnString = returnString.Replace(" ", "%20");
            return returnString.Replace(@"\", "/");
        }
        #endregion 3.1

        //
        // 3.2 GetActivitiesFromUser
        //
        #region 3.2 GetActivitiesFromUser
        public override List<ListItem> GetActivitiesFromUser(string userid)
        {
            // Answers from the cache without a request: the account's own ActivityList, or an
            // empty list for an unknown id.
            LinkedInAccount li = GetUserFromContactList(userid);
            if (li != null)
            {
                return li.ActivityList;    
            }
            else
            {
                return new List<ListItem>();
            }
        }
        #endregion 3.2 GetActivitiesFromUser

        //
        // 3.3 GetActivitiesWithoutWebRequest
        //
        #region 3.3 GetActivitiesWithoutWebRequest
        public override List<Base.ListItem> GetActivitiesWithoutWebRequest()
        {
            List<ListItem> activities = new List<ListItem>();
            foreach (LinkedInAccount user in AccountList)
            {
                foreach (ListItem li in user.ActivityList)
                {
                    // Keeps items whose timestamp plus MAXACTIVITYDAYS is not before today; with 7
                    // days, an item from 3 days ago stays and one from 10 days ago is dropped.
                    if (li.Timestamp.AddDays(UserOptions.MAXACTIVITYDAYS) >= DateTime.Today)
                    {
                        activities.Add(li);
                    }
                }
            }
            return activities;
        }
        #endregion 3.3 GetActivitiesWithoutWebRequest
        #endregion 3. Activities

        //
        // 4. SET STUFF
        //
        #region 4. Set Stuff

        //
        // 4.2 Set Status
        //
        #region 4.2 SetStatus

        /// <summary>
        /// Set the Users Status using the API
        /// </summary>
        /// <returns></returns>
        public override bool SetStatus(string s)
        {
            if (TestInternetConnection(ConnectionTestPath, UserOptions.NETWORKTIMEOUT, "li.SetStatus"))
            {
                try
                {
                    String response;
                    String newstatus = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                    // The status text is escaped for XML with SecurityElement.Escape and sent by
                    // PUT; the response text is not examined.
                    newstatus += "<current-status>" + System.Security.SecurityElement.Escape(s) + "</current-status>";
                    response = OAuthManager.APIWebRequest("PUT", Tools.LinkedInApiAddress + "/v1/people/~/current-status", newstatus);
                }

                catch (Exception exxt)
                {
                    Logger.ErrorInstance.WriteLog(exxt.Message, exxt.StackTrace);
                    return false;
                }
                // A true result means the connection test passed and the request raised no error.
                // Request errors are logged and return false.
                return true;
            }

            // No connection
            else
            {
                return false;
            }
        }

        #endregion 4.2 SetStatus

        //
        // 4.3 ADDCOMMENT
        //
        #region 4.3 AddComment
        public override bool AddComment(string message, string post_id)
        {
            if (TestInternetConnection(ConnectionTestPath, UserOptions.NETWORKTIMEOUT, "li.AddComment"))
            {

                try
                {
                    String response;
                    String newComment = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                    // The comment text is XML-escaped, while post_id goes into the URL path as
                    // given.
                    newComment += "<update-comment>" + "<comment>" + System.Security.SecurityElement.Escape(message) + "</comment></update-comment>";
                    response = OAuthManager.APIWebRequest("POST", Tools.LinkedInApiAddress + "/v1/people/~/network/updates/key=" + post_id + "/update-comments", newComment);

                    // Only an empty response counts as success; any returned text makes the method
                    // report false.
                    if (response == "")
                    { return true; }

                    else
                    { return false; }
                }

                catch (Exception exxt)
                {
                    Logger.ErrorInstance.WriteLog(exxt.Message, exxt.StackTrace);
                    return false;
                }
            }

            // No connection
            else
            {
                return false;
            }
        }
        #endregion 4.3 AddComment

        /// <summary>
        /// Likes the update, or takes the like back.
        /// </summary>
        public override bool LikeIt(bool like, string post_id)
        {
            if (!TestInternetConnection(ConnectionTestPath, UserOptions.NETWORKTIMEOUT, "li.LikeIt")) return false;
            try
            {
                // The like state is sent by PUT as an is-liked element; success means only that
                // the reachability test passed and no exception was raised.
                OAuthManager.APIWebRequest("PUT", Tools.LinkedInApiAddress + "/v1/people/~/network/updates/key=" + post_id + "/is-liked",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?><is-liked>" + (like ? "true" : "false") + "</is-liked>");
                return true;
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace, "li.LikeIt()");
                return false;
            }
        }

    //
    // 4.4 SEND MESSAGE
    //
    #region 4.4 SendMessage
    public bool SendMessage(List<string> userIds, string subject, string message, bool getOwnCopy)
    {
        // Unlike the other write methods, no reachability test runs first; a network failure
        // surfaces as an exception from the request and is logged.
        string insertMessage, response = string.Empty;
        insertMessage = "<?xml version='1.0' encoding='UTF-8'?>";
        insertMessage += "<mailbox-item>";
        insertMessage += InsertRecipients(userIds, getOwnCopy);
        // Subject and body are XML-escaped; recipient ids are inserted unescaped by
        // InsertRecipients.
        insertMessage += string.Format("<subject>{0}</subject>", System.Security.SecurityElement.Escape(subject));
        insertMessage += string.Format("<body>{0}</body>", System.Security.SecurityElement.Escape(message));
        insertMessage += "</mailbox-item>";
        try
        {
            response = OAuthManager.APIWebRequest("POST", Tools.LinkedInApiAddress + "/v1/people/~/mailbox", insertMessage);
        }
        catch (Exception sendmessageException)
        {
            Logger.ErrorInstance.WriteLog(sendmessageException.Message, sendmessageException.StackTrace, "li.SendMessage()");
            return false;
        }

        // Success is judged by whether the response text contains 201.
        if (response.Contains("201")) { return true; }
        else { return false; }
    }

    private string InsertRecipients(List<string> userIds, bool getOwnCopy)
    {
        string recipients = "<recipients>";
        foreach (string id in userIds)
        {
            // Each id becomes one recipient with path /people/{id}; ids a and b with getOwnCopy
            // give two entries followed by one for /people/~.
            recipients += string.Format("<recipient><person path='/people/{0}'/></recipient>", id);
        }
        if (getOwnCopy) { recipients += "<recipient><person path='/people/~'/></recipient>"; }
        // The closing tag completes the element that SendMessage places inside mailbox-item.
        return recipients += "</recipients>";
    }
    #endregion 4.4 SendMessage
        #endregion 4. Set Stuff

        //
        // 5. GET STUFF
        //
        #region 5. Get Stuff

        //
        // 5.1 GetConnectedUser
        //
        #region 5.1 GetConnectedUser
        /// <summary>
        /// Get the connected user
        /// </summary>
        /// <returns>Filled LinkedInAccount object</returns>
        public override Account GetConnectedUser()
        {
            return ConnectedUser;
        }
        #endregion 5.1 GetConnectedUser

        //
        // 5.2 GetUser
        //
        #region 5.2 GetUser
        private LinkedInAccount GetUserFromContactList(string userSID)
        {
            // Linear search of AccountList by exact UserID; the first match is returned, null when
            // none matches, and each entry is cast to LinkedInAccount.
            foreach (LinkedInAccount li in AccountList)
            {
                if (li.UserID == userSID)
                { 
                    return li;
                }
            }
            return null;
        }
        public override Account GetUser(string UserId)
        {
            // Public form of the cached lookup; no request is made.
            return GetUserFromContactList(UserId);
        }
        #endregion 5.2 GetUser

        //
        // GetEpochTime
        //
        #region GetEpochTime
        private long GetEpochTime(DateTime dt)
        {

            // Convert.ToDateTime parses the base text with the current culture's rules; the result
            // is that date at eight in the morning.
            DateTime epochBaseDate = Convert.ToDateTime("1/1/1970 8:00:00 AM");  // Manila
            TimeSpan ts = dt.Subtract(epochBaseDate);

            // Only whole days, hours, minutes and seconds count, so fractions are dropped: one
            // day, 2 hours, 3 minutes and 4.5 seconds after the base give ((1*24+2)*60+3)*60+4 =
            // 93784.
            long timeInSeconds = ((ts.Days * 24 + ts.Hours) * 60 + ts.Minutes) * 60 + ts.Seconds;

            return timeInSeconds;
        }
        #endregion GetEpochTime

        //
        // GetUsersProfileFromWeb
        //
        #region GetUsersProfileFromWeb
        public string GetUsersProfileFromWeb(string id)
        {
            if (DEBUG) { Logger.InfoInstance.WriteLog("[START] GetUsersProfileFromWeb(li)"); }
            // 4. Perform Detailed User Profiles Request only if Internet connection exists
            if (TestInternetConnection(ConnectionTestPath, UserOptions.NETWORKTIMEOUT, "li.GetUsersProfileFromWeb"))
            {
                // Only request a profile for a given id
                if (!string.IsNullOrEmpty(id))
                {

                    string xml = "";

                    // 4.3 Make Web Request
                    try
                    {
                        // Requests one profile with the listed fields; a failure is logged and the
                        // empty string returned.
                        xml = OAuthManager.APIWebRequest("GET", Tools.LinkedInApiAddress + @"/v1/people/id=" + id + ":(id,first-name,last-name,headline,current-status,current-status-timestamp,picture-url,educations,industry,positions,three-current-positions,three-past-positions,interests,specialties,summary,location)", null);
                    }
                    catch (Exception linkedincontactlistException)
                    {
                        Logger.ErrorInstance.WriteLog(linkedincontactlistException.Message, linkedincontactlistException.StackTrace, "GetUsersProfileFromWeb(li)");
                    }
                    if (DEBUG) { Logger.InfoInstance.WriteLog("[END] GetUsersProfileFromWeb(li)"); }
                    return xml;
                }

                // Should not appear at UI, because a non existing person wont be requested
                else 
                { 
                    if ( DEBUG ) Logger.InfoInstance.WriteLog("[END] GetUsersProfileFromWeb(li)");
                    return "";
                }
            }
            if (DEBUG) { Logger.InfoInstance.WriteLog("[END] GetUsersProfileFromWeb(li)"); }
            // An empty string also stands for a missing id or an unreachable host, so callers
            // cannot tell these cases from a failed request.
            return "";
        }
        #endregion GetUsersProfileFromWeb
        
        //
        // 5.4 GetConnections from foreign user NOT WORKING
        #region 5.4 GetConnection NOT WORKING
        public override void UpdateConnections(string userid)
        {
            // Only logs an error entry; no request is made and no connections change.
            Logger.ErrorInstance.WriteLog("GetConnections(li)", "Für LinkedIn nicht implementiert");
        }
        #endregion 5.4 GetConnection
        #endregion 5. Get Stuff
        #endregion Methods

    }
}
