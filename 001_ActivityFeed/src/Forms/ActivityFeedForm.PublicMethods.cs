/*
 * Public entry points and event handlers of the activity-feed control, which keys each social
 * network by "fb", "li" or "tw". The Ext methods check connectedList before they publish through
 * an async delegate or open an interaction form, and each form gets this control as its observer.
 * A timer drives refreshes: UpdateContactLists starts one async contact-list load per network and
 * marks it in runningUpdateList under a "cl" key. UpdateContactListCallback then starts that
 * network's activity update and re-enables the timer. Tab, grid and search handlers rebuild
 * ContactList and ActualActivitys from already loaded data, and SaveSettings persists options,
 * sessions and hidden browser classes.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using ActivityFeed.Base;
using ActivityFeed.Base.Observer;
using ActivityFeed.SocialNetworks.Facebook.Connection;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraTab;
using Timer = System.Timers.Timer;
using ActivityFeed.SocialNetworks.Facebook;
using ActivityFeed.SocialNetworks.LinkedIn;
using System.Collections.Specialized;

#endregion

namespace ActivityFeed.Forms
{
///
/// Haupt-Liste von Activity-Feeds
///

#region Variablen und Publicmethoden
public partial class ActivityFeedForm : UserControl, IObserver
{
#region ActivityFeed
public void ExtCreateFacebookEvent(string EventName, string EventLocation, string EventDescription, DateTime EventStart, DateTime EventEnd)
{
// Nothing is published while Facebook is not connected. The call returns at once, because
// BeginInvoke runs Publish on a pool thread and PublishCallback is invoked when it ends.
if (connectedList["fb"])
{
NameValueCollection parameters = new NameValueCollection();
parameters.Add("description", EventDescription);
parameters.Add("name", EventName);
parameters.Add("location", EventLocation);
// Both dates go through Tools.GetFBDateTime, so the strings use the format that helper produces
// rather than DateTime.ToString.
parameters.Add("start_time", Tools.GetFBDateTime(EventStart));
parameters.Add("end_time", Tools.GetFBDateTime(EventEnd));
publishDelegate = new PublishDelegate(((FacebookNetwork)SocialNetworkMap["fb"]).Publish);
// The empty list means no recipient ids are passed. The events target selects where Publish sends
// the parameters.
publishDelegate.BeginInvoke(new List<string>(), ActivityFeed.SocialNetworks.Facebook.Connection.GraphAPI.GraphPublish.events, parameters, PublishCallback, null);
}
}

public void ExtCreateFacebookNote(string NoteName, string NoteContent)
{
if (connectedList["fb"])
{
// Write Notes of the linked in user (Facebook) //
NameValueCollection parameters = new NameValueCollection();
parameters.Add("message", NoteContent);
parameters.Add("subject", NoteName);
publishDelegate = new PublishDelegate(((FacebookNetwork)SocialNetworkMap["fb"]).Publish);
// Same async path as the event overload, but with the notes target and only a subject and message.
publishDelegate.BeginInvoke(new List<string>(), ActivityFeed.SocialNetworks.Facebook.Connection.GraphAPI.GraphPublish.notes, parameters, PublishCallback, null);
}
}

public void ExtCreateFacebookNote(string NoteContent)
{
// This overload publishes nothing itself. It creates the publish form with the text and registers
// this control as its observer, so the form's later result comes back through the observer path.
if (connectedList["fb"])
{
PublishToFbForm = new InteractionFormPublishToFacebook(NoteContent);
PublishToFbForm.AddObserver(this);
}
}

///

/// Send Facebook Noticication for only One User
///

///

public void ExtSendFacebookMessageToWall(string FacebookUserId)
{
// Wraps the single id in a list so the one-user case reuses the multi-user logic unchanged.
var FacebookUserIds = new List<string>();
FacebookUserIds.Add(FacebookUserId);
ExtSendFacebookMessageToWall(FacebookUserIds);
}

///

/// Sends Messages to Facebook Wall to one or more users.
/// All Parameters are optional.
/// Parameters:
/// FacebookUserIds = list of Facebook User that should get a Facebook Notification
///

///

public void ExtSendFacebookMessageToWall(List<string> FacebookUserIds)
{
if (connectedList["fb"])
{
// Uses the contact list already held by the network, without a web request. If none has been
// loaded yet (null), no form is created.
List<Account> FacebookUsers = SocialNetworkMap["fb"].GetContactListWithoutWebRequest();

if (FacebookUsers != null)
{
PublishToFbForm = new InteractionFormPublishToFacebook(FacebookUserIds, FacebookUsers);
PublishToFbForm.AddObserver(this);
}
}
}

///

/// Send Message to Linked In User
///

///

public void ExtSendMessageToLinkedInUser(string LinkedInUserId)
{
// Wraps the single id so the list overload does all the work.
var LinkedInUserIds = new List<string>();
LinkedInUserIds.Add(LinkedInUserId);
ExtSendMessageToLinkedInUser(LinkedInUserIds);
}

///

/// Sends LinkedIn Message to one or Multiple User .
/// All Parameters are optional.
/// Parameters:
/// Linked In User = Linked In User(s) ID's
///

///

public void ExtSendMessageToLinkedInUser(List<string> LinkedInUserIds)
{
// The candidate list is taken from data already held in memory before the connection check below,
// so it is read even while LinkedIn is disconnected.
List<Account> LinkedInUsers = ((LinkedInNetwork)SocialNetworkMap["li"]).GetContactListWithoutWebRequest(true);
bool linkedInUsersContainsLogedInUser = false;

if (LinkedInUsers != null)
{
// The logged-in user is removed from the selectable recipients so they cannot message themselves
// from the list.
if (LinkedInUsers.Contains(SocialNetworkMap["li"].GetConnectedUser()))
{
LinkedInUsers.Remove(SocialNetworkMap["li"].GetConnectedUser());
}

// Sets the flag if any requested id equals the logged-in user's id. The form receives it because
// that user is no longer in LinkedInUsers.
foreach (string userId in LinkedInUserIds)
{
if (userId == SocialNetworkMap["li"].GetConnectedUser().UserID)
linkedInUsersContainsLogedInUser = true;
}

if (connectedList["li"])
{
MailBoxFormLi = new MailBoxFormLinkedIn(LinkedInUserIds, LinkedInUsers, linkedInUsersContainsLogedInUser);
MailBoxFormLi.AddObserver(this);
}
}
}

///

/// Send Twitter Message to One or More Twitter Users
///

///

public void ExtSendTwitterDirectMessage(List<string> TwitterUserIds)
{
// Both a loaded contact list and a live connection are needed; otherwise the call does nothing.
List<Account> TwitterUsers = SocialNetworkMap["tw"].GetContactListWithoutWebRequest();

if (TwitterUsers != null && connectedList["tw"])
{
DirectMessageFormTw = new InteractionFormDirectMessage(TwitterUserIds, TwitterUsers);
DirectMessageFormTw.AddObserver(this);
}
}

#endregion
#region gets

/// <summary>
/// Get the Facebook Map by the given Contact.
/// </summary>
/// <param name="contact"></param>
/// <returns></returns>
public string ExtGetFacebookUserIdByDialog(BLL.FolderContactItem contact)
{
// Returns whatever id the merge dialog leaves for this contact on Facebook.
return FindUsersByNameDialog(contact, "fb");
}

/// <summary>
/// Get the Linkedin Map by the given Contact.
/// </summary>
/// <param name="contact"></param>
/// <returns></returns>
public string ExtGetLinkedInUserIdByDialog(BLL.FolderContactItem contact)
{
return FindUsersByNameDialog(contact, "li");
}

/// <summary>
/// Get the Twitter Map by the given Contact.
/// </summary>
/// <param name="contact"></param>
/// <returns></returns>
public string ExtGetTwitterUserIdByDialog(BLL.FolderContactItem contact)
{
return FindUsersByNameDialog(contact, "tw");
}

/// <summary>
/// The observer is asked for the address-book contacts first, so PimeroContacts is filled before
/// the dialog reads it. ShowDialog blocks, and the "hide confirm" choice is copied back so it lasts
/// for the next call. The returned id is whatever the dialog left in InitialUserId.
/// </summary>
private string FindUsersByNameDialog(BLL.FolderContactItem contact, string snKey)
{
//request für gartarel-Contacte nur abschicken, wenns echt nötig ist .. also hier:
if (GartarelContactsNeeded != null)
{
GartarelContactsNeeded(this, new ObserverEventArgs("GetGartarelContacts"));
}

// Candidates are ranked by name before the dialog opens, so the dialog starts with only the
// best-matching accounts.
List<Account> FilteredContacts = GetFilteredContacts(contact, snKey);

UserMergeFormInstance = new UserMergeForm(snKey);
UserMergeFormInstance.InitialGartarelContact = contact;
UserMergeFormInstance.SetGartarelContacts(PimeroContacts);
UserMergeFormInstance.SetDataSourceMergeUser(FilteredContacts);
UserMergeFormInstance.HideConfirmWindow = HideUserMergeConfirmWindow;
UserMergeFormInstance.AddObserver(this);
UserMergeFormInstance.ShowDialog();
HideUserMergeConfirmWindow = UserMergeFormInstance.HideConfirmWindow;
return UserMergeFormInstance.InitialUserId;
}

/// <summary>
/// benutzt den Namen
/// </summary>
/// <param name="contact"></param>
/// <param name="snKey"></param>
/// <returns></returns>
private List<Account> GetFilteredContacts(BLL.FolderContactItem contact, string snKey)
{
// Each account scores 2 for a last-name match plus 1 for a first-name match. Only the highest
// non-empty tier (3, then 2, then 1) is returned, and accounts scoring 0 are dropped.
List<Account> returnlist = new List<Account>();
SocialNetwork sn;
List<Account> matchOne = new List<Account>();
List<Account> matchTwo = new List<Account>();
List<Account> matchThree = new List<Account>();

string myfirstname = contact.Firstname;
string mylastname = contact.Lastname;

//prevent NPE
if (string.IsNullOrEmpty(contact.Firstname))
{
// Null names are written back to the contact itself as "", so callers see the changed contact
// after this call.
myfirstname = contact.Firstname = "";
}

if (string.IsNullOrEmpty(contact.Lastname))
{
mylastname = contact.Lastname = "";
}

var indexToRemove = -1;
//Special Char replace
do
{
// Removes every '.' and ',' one at a time until none is left; for example "J.R." becomes "jr"
// after lower-casing.
indexToRemove = myfirstname.IndexOfAny(new[] { '.', ',' });
if (indexToRemove != -1)
{
myfirstname = myfirstname.Remove(indexToRemove, 1);
}
} while (indexToRemove != -1);

do
{
indexToRemove = mylastname.IndexOfAny(new[] { '.', ',' });
if (indexToRemove != -1)
{
mylastname = mylastname.Remove(indexToRemove, 1);
}
} while (indexToRemove != -1);

//Remove whitespacesL?
//aktuell: nein... ~sonst gehn abgekürzte weisse leerstrings wie "v d" nie~
myfirstname = myfirstname.ToLower();
// Lower-casing both sides makes the Contains checks case-insensitive. Spaces are kept so
// abbreviated names keep their gaps.
mylastname = mylastname.ToLower();

bool lastnamestrempty = false;
bool firtnamestrempty = false;

// An empty name part is skipped instead of matched, because every string contains "" and would
// otherwise score for every account.
if (string.IsNullOrEmpty(mylastname)) { lastnamestrempty = true; }
if (string.IsNullOrEmpty(myfirstname)) { firtnamestrempty = true; }

int result = 0;
// An unknown snKey, or no loaded contact list, leaves the result empty.
if (SocialNetworkMap.TryGetValue(snKey, out sn)) //null happens...
{
List<Account> sourcelist = sn.GetContactListWithoutWebRequest();
if (sourcelist != null)
{
foreach (Account linData in sourcelist)
{
if (!lastnamestrempty)
{
if (linData.LastName != null)
{
// This is a substring test, not equality. With contact "Smith", account "Smithers" also scores 2.
if (linData.LastName.ToLower().Contains(mylastname))
{
result = result + 2;
}
}
}

if (!firtnamestrempty)
{
if (linData.FirstName != null)
{
if (linData.FirstName.ToLower().Contains(myfirstname))
{
result = result + 1;
}
}
}

// Example: contact "J.R. Smith" against an account "Jrr Smith" scores 2+1=3 and goes to
// matchThree; "Anna Smith" scores 2 and goes to matchTwo.
switch (result)
{
case 1:
matchOne.Add(linData);
break;
case 2:
matchTwo.Add(linData);
break;
case 3:
matchThree.Add(linData);
break;
}
// The score is reset for each account so points never carry over to the next one.
result = 0;
}
}

// Tiers are exclusive: a single full match hides every partial match.
if (matchThree.Count > 0)
{
returnlist.AddRange(matchThree);
}
else if (matchTwo.Count > 0)
{
returnlist.AddRange(matchTwo);
}
else if (matchOne.Count > 0)
{
returnlist.AddRange(matchOne);
}
}
// Returns an empty list, never null, when nothing matches, the names are empty or the network is
// missing.
return returnlist;
}

public bool ExtGetConnectedStatusFacebook()
{
return connectedList["fb"];
}

public bool ExtGetConnectedStatusTwitter()
{
return connectedList["tw"];
}

public bool ExtGetConnectedStatusLinkedIn()
{
return connectedList["li"];
}

public bool ExtConnectFacebook()
{
return ConnectSocialNetwork("fb");
}

public bool ExtConnectLinkedIn()
{
return ConnectSocialNetwork("li");
}

public bool ExtConnectTwitter()
{
return ConnectSocialNetwork("tw");
}

public void ExtGoToAccountWebsiteFacebook(string UserId)
{
// An account found in already loaded data opens its own profile URL. Otherwise a Facebook profile
// URL is built from the raw id.
Account linkedInAccount = SocialNetworkMap["fb"].GetUser(UserId);
if (linkedInAccount != null)
{
Tools.OpenUrlInBrowser(linkedInAccount.ProfileUrl);
}
else
{
Tools.OpenUrlInBrowser("http://facebook.com/profile.php?id=" + UserId);
}
}

public void ExtGoToAccountWebsiteLinkedIn(string UserId)
{
// An unknown LinkedIn id falls back to the network's home page, since no profile URL can be built
// from the id here.
Account linkedInAccount = SocialNetworkMap["li"].GetUser(UserId);
if (linkedInAccount != null)
{
Tools.OpenUrlInBrowser(linkedInAccount.ProfileUrl);
}
else
{
Tools.OpenUrlInBrowser("http://linkedin.com");
}
}

public void ExtGoToAccountWebsiteTwitter(string UserId)
{
// As with LinkedIn, an unknown Twitter id opens the home page.
Account linkedInAccount = SocialNetworkMap["tw"].GetUser(UserId);
if (linkedInAccount != null)
{
Tools.OpenUrlInBrowser(linkedInAccount.ProfileUrl);
}
else
{
Tools.OpenUrlInBrowser("http://twitter.com");
}
}
#endregion

/// <summary>
/// Close popup and forms because the form of the control activity feed resizes
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void form_ActivityFeed_Resize(object sender, EventArgs e)
{
// Closes the user popup when the host form resizes, because its screen position was computed for
// the old layout.
if (UserInfoPopUp != null)
UserInfoPopUp.Close();
}

#endregion
#region UpdateMethoden

/// <summary>
/// Timercall für Updatebox
/// </summary>
/// <param name="source"></param>
/// <param name="e"></param>
private void TimedUpdate(Object source, ElapsedEventArgs e)
{
//neue Nachrichten?
int tempLastCount = NewPNCountFb;
// The previous count is kept so the mailbox reloads only when the count grows: 3 to 5 reloads, 5
// to 5 or 5 to 2 does not.
NewPNCountFb = ((FacebookNetwork)SocialNetworkMap["fb"]).GetNewMessagesCount();
if (NewPNCountFb > tempLastCount)
{
MailBoxFormFb.UpdateMailbox();
}

Invalidate();
// Starts the async contact-list loads. Activity updates follow from UpdateContactListCallback once
// each load ends.
UpdateContactLists();
SetBrowserToRunningUpdate(Resources.Strings.BROWSER_UPDATING_ACTIVITIES);
UpdateData();
}

private void AllowLinkedInUpdate(Object source, ElapsedEventArgs e)
{
// Timer handler that re-opens LinkedIn updates by setting the flag; logging happens only in DEBUG
// mode.
LinkedInUpdateAllowed = true;
if (DEBUG)
{
Logger.InfoInstance.WriteLog(string.Format("LinkedInUpdateAllowed {0}", LinkedInUpdateAllowed));
}
}

/// <summary>
/// es wird eine andere TabPage angeklickt
/// holt die benutzer des sozialen Netwerkes und die dazugehörenden Activitys
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
private void tabControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
{
// The list is emptied first so the rebuild below holds only the newly selected tab's networks.
ContactList.Clear();
bool getFacebook = false, getTwitter = false, getLinkedIn = false;
if (e.Page.Name.Equals("tabFB"))
{
GetContactListWithoutWebRequest("fb");
getFacebook = true;
}
else if (e.Page.Name.Equals("tabLI"))
{
GetContactListWithoutWebRequest("li");
getLinkedIn = true;
}
else if (e.Page.Name.Equals("tabTW"))
{
GetContactListWithoutWebRequest("tw");
getTwitter = true;
}
else if (e.Page.Name.Equals("tabALL"))
{
// The all tab loads LinkedIn and Facebook but leaves Twitter out, both for contacts and
// activities.
GetContactListWithoutWebRequest("li");
GetContactListWithoutWebRequest("fb");
getFacebook = true;
getLinkedIn = true;
getTwitter = false;
}

ContactList.Sort();

// Activities are rebuilt from data already held in memory for the same networks chosen above, so
// no web request is made here.
ActualActivitys.Clear();
if (getFacebook) GetActivitiesWithoutWebRequest("fb");
if (getLinkedIn) GetActivitiesWithoutWebRequest("li");
if (getTwitter) GetActivitiesWithoutWebRequest("tw");

// Invalidate triggers OnPaint, which refreshes the contact grid and the loading icon.
Invalidate();
}

private void UpdateContactListView()
{
ContactList.Clear();

bool getFacebook = false, getTwitter = false, getLinkedIn = false;

// Same rebuild as the page-changing handler, but driven by the page that is already selected
// instead of the incoming one.
if (tabControl.SelectedTabPage.Name.Equals("tabFB"))
{
GetContactListWithoutWebRequest("fb");
getFacebook = true;
}
else if (tabControl.SelectedTabPage.Name.Equals("tabLI"))
{
GetContactListWithoutWebRequest("li");
getLinkedIn = true;
}
else if (tabControl.SelectedTabPage.Name.Equals("tabTW"))
{
GetContactListWithoutWebRequest("tw");
getTwitter = true;
}
else if (tabControl.SelectedTabPage.Name.Equals("tabALL"))
{
GetContactListWithoutWebRequest("li");
GetContactListWithoutWebRequest("fb");
getFacebook = true;
getLinkedIn = true;
getTwitter = false;
}

ContactList.Sort();

ActualActivitys.Clear();
if (getFacebook) GetActivitiesWithoutWebRequest("fb");
if (getLinkedIn) GetActivitiesWithoutWebRequest("li");
if (getTwitter) GetActivitiesWithoutWebRequest("tw");

Invalidate();
}

/// <summary>
/// wechselt die TabPage
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
private void tabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
{
// Switching tabs drops the search text and grid filter so the new tab starts unfiltered.
tbSearch.Text = null;
gridViewContacts.ActiveFilter.Clear();
UpdateBrowser();
// If any activity update is still running, the browser shows the updating message over the freshly
// drawn activities.
if (runningUpdateList["fb"] || runningUpdateList["li"] || runningUpdateList["tw"])
SetBrowserToRunningUpdate(Resources.Strings.BROWSER_UPDATING_ACTIVITIES);
}

/// <summary>
/// stellt Icons dar, wenn ein Update läuft
/// </summary>
/// <param name="E"></param>
protected override void OnPaint(PaintEventArgs E)
{
// The icon shows while any of the six updates runs: activity updates under the plain keys,
// contact-list loads under the "cl" keys.
if (runningUpdateList["fb"] || runningUpdateList["clfb"] || runningUpdateList["li"] || runningUpdateList["clli"] || runningUpdateList["tw"] || runningUpdateList["cltw"])
loadingImage.Visible = true;
else
loadingImage.Visible = false;

if (gridViewContacts != null)
{
// Each repaint re-reads the grid's data source, so Invalidate is how changed contact lists reach
// the grid.
gridViewContacts.RefreshData();
}

base.OnPaint(E);

}


/// <summary>
/// Clear Cache 
/// </summary>
public void ClearCache()
{
// The cache folder under Tools.DataPath is deleted with all its contents. Any exception is
// swallowed, so a locked file leaves the cache partly in place without a report.
string path = Path.Combine(Tools.DataPath, "cache");

try
{
if (Directory.Exists(path))
{
Directory.Delete(path, true); //flag if recursively should be deleted or not
}
}
catch (Exception e) { e.ToString(); }

}

/// <summary>
/// !!!! Wird bei Klick auf Speichern auf Outlook.cs ausgelöst !!!! daher nicht hier rein
/// Schreibt die Usersettings, falls nach dem Updatelauf noch ein Setting geändert wurde
/// muss hier nochmals geschrieben werden.
/// </summary>
public void SaveSettings()
{
// Cache clearing and popup disposal come first. The three blocks below each have their own try, so
// a failure in one does not stop the others.
if (UserOptions.CLEARCACHE)
{
ClearCache();
}

if (UserInfoPopUp != null)
{
UserInfoPopUp.Dispose();
}

#region SaveUserOptions

try
{
UserOptions.SaveUserSettings();
}
catch (Exception e)
{
Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace, "ActivityFeedForm.SaveSettings() - USEROPTIONS NOT SAVED");
}

#endregion
#region Save Session

try
{
// Each network either stores its session or logs out, in LinkedIn, Facebook, Twitter order. An
// exception here skips the networks not yet handled.
if (UserOptions.STORELINKEDINSESSION)
{
SocialNetworkMap["li"].StoreSession();
}
else
{
SocialNetworkMap["li"].Logout();
}

if (UserOptions.STOREFACEBOOKSESSION)
{
SocialNetworkMap["fb"].StoreSession();
}
else
{
SocialNetworkMap["fb"].Logout();
}

if (UserOptions.STORETWITTERSESSION)
{
SocialNetworkMap["tw"].StoreSession();
}
else
{
SocialNetworkMap["tw"].Logout();
}
}
catch (Exception e)
{
Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace, "ActivityFeedForm.SaveSettings() - SESSION NOT SAVED");
}

#endregion
#region browserconfig

try
{
// The file is overwritten (append false) with one hidden class name per line.
TextWriter tw = new StreamWriter(string.Format("{0}\\config\\browserconfig.cfg", Tools.DataPath), false);
foreach (string classname in hiddenClasses)
{
tw.WriteLine(classname);
}
tw.Close();
}
catch (Exception e)
{
Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace, "ActivityFeedForm.SaveSettings() - BROWSERCONFIG NOT SAVED");
}

#endregion
}

/// <summary>
/// verhindert Flackern beim laden (nur von Outlook Addin benutzt)
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
private void menuStripTop_MouseEnter(object sender, EventArgs e)
{
// Focus is taken only when no user popup is open, so an open popup keeps its focus.
if (UserInfoPopUp == null)
{
Focus();
}
}

/// <summary>
/// Filtert die Liste der bekannten Benutzer
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
private void ApplyFilter(object sender, EventArgs e)
{
// Tag true marks an active search. Only then is the Name column filtered; a null or false Tag
// clears every filter.
if (tbSearch.Tag != null && (bool)tbSearch.Tag)
{
TextEdit edit = (TextEdit)sender;
gridViewContacts.Columns["Name"].FilterMode = ColumnFilterMode.DisplayText;
// Single quotes are doubled so the typed text stays inside the quoted LIKE pattern. For example,
// O'Neil becomes '%O''Neil%'.
gridViewContacts.Columns["Name"].FilterInfo = new ColumnFilterInfo("[Name] LIKE '%" + edit.Text.Replace("'", "''") + "%'");
// Focus is restored and the caret is placed at the end so typing continues after the filter is
// applied.
edit.Focus(); edit.SelectionLength = 0; edit.SelectionStart = edit.Text.Length;
}
else
{
gridViewContacts.ActiveFilter.Clear();
}
}

#region ContactListView

/// <summary>
/// PopupButton
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
private void gridViewContacts_RowCellClick(object sender, RowCellClickEventArgs e)
{
var view = (GridView)sender;
// The focused row, not the clicked cell's row handle, supplies the contact.
var u = (Contact)view.GetFocusedRow();
#region Kontakt ist null oder keine Accounts gebunden
if (u == null || u.Accounts == null)
return;
#endregion
#region LinkButton
if (e.Button == MouseButtons.Left)
{
// A left click on the indicator column opens the popup, except on tab index 3 or when a name is
// null. Any other left click selects the user.
if (e.Column.Caption == "SnIndicator" && tabControl.SelectedTabPageIndex != 3 && u.FirstName != null && u.LastName != null)
{
if (UserInfoPopUp != null)
UserInfoPopUp.Dispose();
// No popup opens when the first name is "Facebook" or the last name is "Pages".
if (!u.FirstName.Equals("Facebook") && !u.LastName.Equals("Pages"))
{
Point popupLocation = GetPointOnScreen(view.GridControl);
popupLocation.X = popupLocation.X + 10;
UserInfoPopUp = new UserInfoForm(u, popupLocation, SocialNetworkMap);
// The popup Tag gets the Facebook id, else the LinkedIn id. A Twitter-only contact leaves Tag
// unset.
if (u.Accounts.ContainsKey("fb"))
UserInfoPopUp.Tag = u.Accounts["fb"].UserID;
else if (u.Accounts.ContainsKey("li"))
UserInfoPopUp.Tag = u.Accounts["li"].UserID;
UserInfoPopUp.AddObserver(this);
UserInfoPopUp.BringToFront();
UserInfoPopUp.Focus();
UserInfoPopUp.Show();
}
}
else
{
SelectUser(sender);
}

// Clicking ends search mode, so the name later written into tbSearch does not re-filter the grid.
tbSearch.Tag = false;
}
#endregion
else if (e.Button == MouseButtons.Right)
{
#region Del User
// The event is only raised when a handler is attached.
if (ExtSendUser != null)
{
// The flag ends up holding the Connected value of the last present account in fb, li, tw order.
// With fb connected and tw not, it is false and nothing is sent.
bool userConnected = false;
Dictionary<string, object> d1 = new Dictionary<string, object>();

if (u.Accounts.ContainsKey("fb"))
{
userConnected = u.Accounts["fb"].Connected;
// Each present network adds its id under its own key, so d1 holds one to three entries.
d1.Add("FbUserid", u.Accounts["fb"].UserID);
}
if (u.Accounts.ContainsKey("li"))
{
userConnected = u.Accounts["li"].Connected;
d1.Add("LiUserid", u.Accounts["li"].UserID);
}
if (u.Accounts.ContainsKey("tw"))
{
userConnected = u.Accounts["tw"].Connected;
d1.Add("TwUserid", u.Accounts["tw"].UserID);
}

if (userConnected)
{
ExtSendUser(this, new ObserverEventArgs("ext_send_user", d1));
}
}
#endregion
}
}

private void gridViewContacts_RowClick(object sender, RowClickEventArgs e)
{
// Left row clicks end search mode just as cell clicks do.
if (e.Button == System.Windows.Forms.MouseButtons.Left)
{
tbSearch.Tag = false;
}
}

/// <summary>
/// selektiert User
/// </summary>
/// <param name="sender"></param>
private void SelectUser(object sender)
{
try
{
var view = (GridView)sender;
var u = (Contact)view.GetFocusedRow();
List<ListItem> activities = new List<ListItem>();
// Merges the activity lists of all of the contact's accounts into one list.
foreach (ActivityFeed.Base.Account linkedinAccount in u.Accounts.Values)
{
activities.AddRange(linkedinAccount.ActivityList);
}

// Putting the name in the search box only shows the choice. With Tag false, ApplyFilter clears the
// filter rather than applying it.
tbSearch.Text = u.Name;
// ActualActivitys is replaced under lockvarActivities so code that reads it under the same lock
// never sees it half-filled.
Monitor.Enter(lockvarActivities);
ActualActivitys.Clear();
ActualActivitys.AddRange(activities);
Monitor.Exit(lockvarActivities);
UpdateBrowser();
}
catch (Exception ex)
{
Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace, "ActivityFeedForm.SelectUser()");
}

// Grid focus is restored only when no popup is open, leaving an open popup focused.
if (UserInfoPopUp == null)
{
gridViewContacts.Focus();
}
}

/// <summary>
/// popupScharuf
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
private void gridViewContacts_DoubleClick(object sender, EventArgs e)
{
// Double clicks are ignored on tab index 3, the same tab where the click handler opens no popup.
if (tabControl.SelectedTabPageIndex != 3)
{
var view = (GridView)sender;
var u = (Contact)view.GetFocusedRow();
if (u == null)
return;
if (UserInfoPopUp != null)
UserInfoPopUp.Dispose();

// Like the click handler, this checks FirstName and LastName for null before calling
// Equals.
if (u.FirstName != null && u.LastName != null && !u.FirstName.Equals("Facebook") && !u.LastName.Equals("Pages"))
{
Point popupLocation = GetPointOnScreen(view.GridControl);
popupLocation.X = popupLocation.X + 10;
UserInfoPopUp = new UserInfoForm(u, popupLocation, SocialNetworkMap);
if (u.Accounts.ContainsKey("fb"))
UserInfoPopUp.Tag = u.Accounts["fb"].UserID;
else if (u.Accounts.ContainsKey("li"))
UserInfoPopUp.Tag = u.Accounts["li"].UserID;
UserInfoPopUp.AddObserver(this);
UserInfoPopUp.BringToFront();
UserInfoPopUp.Focus();
UserInfoPopUp.Show();
}

tbSearch.Tag = false;
}
}

/// <summary>
/// Positioniert das Popup auf dem Bildschirm
/// </summary>
/// <param name="c"></param>
/// <returns></returns>
private static Point GetPointOnScreen(Control c)
{
// The grid's own Left and Top are converted to screen coordinates. The popup's Y follows the
// mouse, not the grid.
int wx = c.Left;
int wy = c.Top;
Point targetPoint = c.PointToScreen(new Point(wx, wy));
Point newPopupWindow = new Point(targetPoint.X, Control.MousePosition.Y);

// When the converted X is below 394, the popup moves to the grid's right edge (X plus width), so
// it opens beside the grid.
if (newPopupWindow.X < 394)
{
newPopupWindow.X = targetPoint.X + c.Width;
}
return newPopupWindow;
}
#endregion

private void tbSearch_ButtonClick(object sender, ButtonPressedEventArgs e)
{
gridViewContacts.Focus();
gridViewContacts.MoveFirst();
// clar searchbox selection
gridViewContacts.Columns["Name"].FilterInfo = new ColumnFilterInfo("[Name] LIKE '%'");
// Tag true puts the box in search mode so the next typed text filters through ApplyFilter.
tbSearch.Tag = true;
tbSearch.Text = null;

// clear activity data grid
ActualActivitys.Clear();
// Activities are reloaded for the current tab with the same network choice as the tab handlers:
// the all tab covers Facebook and LinkedIn, and Twitter only its own tab.
if (tabControl != null && tabControl.SelectedTabPage != null)
{
if (SocialNetworkMap.ContainsKey("fb"))
{
if (tabControl.SelectedTabPage.Name == "tabALL" || tabControl.SelectedTabPage.Name == "tabFB")
GetActivitiesWithoutWebRequest("fb");
}

if (SocialNetworkMap.ContainsKey("li"))
{
if (tabControl.SelectedTabPage.Name == "tabALL" || tabControl.SelectedTabPage.Name == "tabLI")
GetActivitiesWithoutWebRequest("li");
}

if (SocialNetworkMap.ContainsKey("tw"))
{
if (tabControl.SelectedTabPage.Name == "tabTW")
GetActivitiesWithoutWebRequest("tw");
}
}
UpdateBrowser();
}

/// <summary>
/// Clears the filtervalue on click
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
private void tbSearch_Click(object sender, EventArgs e)
{
// The box is emptied on every click. Tag decides whether the caret goes to the end or the whole
// text is selected, and is then set true so typing filters.
tbSearch.Text = null;
if (tbSearch.Tag != null && (bool)tbSearch.Tag)
{
tbSearch.SelectionStart = tbSearch.Text.Length;
tbSearch.SelectionLength = 0;
}
else
{
tbSearch.SelectionStart = 0;
tbSearch.SelectionLength = tbSearch.Text.Length;
}
tbSearch.Tag = true;
}

/// <summary>
/// Hide suggestion list
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
private void tbSearch_LostFocus(object sender, EventArgs e)
{
// Losing focus ends search mode, so later text changes clear the filter instead of applying one.
tbSearch.Tag = false;
}

#endregion

/// <summary>
/// An update process for contact list for one social network has completed.
/// </summary>
/// <param name="ar"></param>
public void UpdateContactListCallback(IAsyncResult ar)
{
try
{
// AsyncState is the key passed as the state argument of BeginInvoke in UpdateContactLists, so it
// names the network whose contact list just loaded.
if ((string)ar.AsyncState == "fb")
{
// This checks the activity-update flag, not the "cl" one. A network whose activity update is still
// running is not started twice.
if (!runningUpdateList["fb"])
{
UpdateDataThreadFacebook();
// The timer is re-enabled after each network's activity update has been started.
updateTimer.Enabled = true;
}
}
else if ((string)ar.AsyncState == "li")
{
if (!runningUpdateList["li"])
{
UpdateDataThreadLinkedIn();
updateTimer.Enabled = true;
}
}
else if ((string)ar.AsyncState == "tw")
{
if (!runningUpdateList["tw"])
{
UpdateDataThreadTwitter();
updateTimer.Enabled = true;
}
}
}
catch (Exception e)
{
Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace, "UpdateContactListCallback");
}

// The updating message is shown only while an activity update runs and nothing is displayed yet,
// so existing activities stay visible.
if (runningUpdateList["fb"] || runningUpdateList["li"] || runningUpdateList["tw"])
{
if (ActualActivitys.Count == 0)
{
SetBrowserToRunningUpdate(Resources.Strings.BROWSER_UPDATING_ACTIVITIES);
}
}

// Sorts the merged contacts and repaints, which refreshes the grid and loading icon after the
// async load.
ContactList.Sort();
Invalidate();
}

private void UpdateContactLists()
{
bool updated = false;
// A network gets a load only when it exists, is connected and has no contact-list load running.
// The flag is set before BeginInvoke so an overlapping timer tick cannot start a second one.
if (SocialNetworkMap.ContainsKey("fb") && connectedList["fb"] && !runningUpdateList["clfb"])
{
runningUpdateList["clfb"] = true;
updateContactListFacebookDelegate = new UpdateContactListDelegate(GetContactList);
// The key is passed both as the argument to GetContactList and as the async state read back by
// UpdateContactListCallback.
updateContactListFacebookDelegate.BeginInvoke("fb", UpdateContactListCallback, "fb");
updated = true;
}
if (SocialNetworkMap.ContainsKey("li") && connectedList["li"] && !runningUpdateList["clli"])
{
runningUpdateList["clli"] = true;
updateContactListLinkedInDelegate = new UpdateContactListDelegate(GetContactList);
updateContactListLinkedInDelegate.BeginInvoke("li", UpdateContactListCallback, "li");
updated = true;
}
if (SocialNetworkMap.ContainsKey("tw") && connectedList["tw"] && !runningUpdateList["cltw"])
{
runningUpdateList["cltw"] = true;
updateContactListTwitterDelegate = new UpdateContactListDelegate(GetContactList);
updateContactListTwitterDelegate.BeginInvoke("tw", UpdateContactListCallback, "tw");
updated = true;
}

// If no load was started, there will be no callback, so the interface is updated directly instead.
if (updated)
{
if (ActualActivitys.Count == 0)
SetBrowserToRunningUpdate(Resources.Strings.BROWSER_UPDATING_CONTACTLIST);
}
else
{
UpdateInterface();
}
}

private void tabControl_Enter(object sender, EventArgs e)
{
// Entering the tab control disposes the popup and clears the field, so later null checks treat it
// as closed.
if (UserInfoPopUp != null)
{
UserInfoPopUp.Dispose();
UserInfoPopUp = null;
}
}
}
}
