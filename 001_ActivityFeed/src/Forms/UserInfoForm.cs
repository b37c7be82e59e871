/*
 * Shows one contact's profile in a fixed dialog, built from the accounts stored under "fb" and
 * "li" in the contact's Accounts dictionary. The three-argument constructor fills the header and
 * each tab's panel. It stacks the visible sub-panels using the shared FromTop offset, counts empty
 * sections in NoInfoToShow, hides tabs that have nothing to show, and then sizes the window in
 * HeightCalculation. Albums and groups arrive later: Load notifies observers, and the
 * UpdateCompleted overloads re-post themselves to the UI thread, store the lists on
 * FacebookAccount and redraw the grid through ShowContent. Tab switches and the right-click menus
 * on the picture and birthday also report back to observers through Notify.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

using ActivityFeed.Base;
using ActivityFeed.Base.Observer;

using ActivityFeed.SocialNetworks.Facebook;
using ActivityFeed.SocialNetworks.LinkedIn;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;

namespace ActivityFeed.Forms
{
    public partial class UserInfoForm : XtraForm, IObservable
    {
        /// <summary>
        /// Controls whether a failed BeginInvoke is logged. The setter is private and this class
        /// only ever sets it to false.
        /// </summary>
        public bool DEBUG { get; private set; }
        /// <summary>
        /// Set to true only by the matching UpdateCompleted overload. UpdateTabAlbums and
        /// UpdateTabGroups use it to tell "still loading" apart from "loaded but empty".
        /// </summary>
        public bool updatedAlbums { get; private set; }
        public bool updatedConnections { get; private set; }
        public bool updatedGroups { get; private set; }

        /// <summary>
        /// Every observer in this list receives each Notify call; the parameterless constructor
        /// creates the list empty.
        /// </summary>
        public List<IObserver> ObserverList { get; private set; }
        /// <summary>
        /// Starts as an empty dictionary and is replaced by the caller's dictionary in the
        /// three-argument constructor.
        /// </summary>
        public Dictionary<string, SocialNetwork> SocialNetworks { get; private set; }

        /// <summary>
        /// Load, the update methods and the mouse handlers all read this, so the form needs the
        /// three-argument constructor, which sets it.
        /// </summary>
        private Contact CurrentUser { get; set; }
        /// <summary>
        /// Set only when the contact has an "fb" account. While it is null, UpdateCurrentTab and
        /// both UpdateCompleted overloads do nothing.
        /// </summary>
        private FacebookAccount FacebookAccount { get; set; }
        /// <summary>
        /// Each standard tab method (current info, personal, education, work, past work,
        /// favourites) adds one when it has content. If it is still zero after construction, the
        /// constructor fills a Facebook tab straight away.
        /// </summary>
        private int StandardInfoCount { get; set; }
        /// <summary>
        /// A scratch counter that each Update method resets to 0 and raises once per hidden
        /// section. It is then compared with that method's section count: 5, or 2 for current info.
        /// </summary>
        private int NoInfoToShow { get; set; }
        /// <summary>
        /// A running vertical offset inside the panel being filled. Each visible sub-panel is
        /// placed at FromTop, and FromTop then grows by that panel's Height plus a gap.
        /// </summary>
        private int FromTop { get; set; }
        /// <summary>
        /// Stores the anchor point given to the three-argument constructor.
        /// </summary>
        private Point OriginalWindowLocation { get; set; }

        #region Constructors

        public UserInfoForm()
        {
            // Must run first: it creates every control that the rest of the constructor and the
            // three-argument constructor touch.
            InitializeComponent();

            DEBUG = false;
            StandardInfoCount = 0;

            ObserverList = new List<IObserver>();

            SocialNetworks = new Dictionary<string, SocialNetwork>();

            BringToFront();

            Focus();
            MinimizeBox = false;
            MaximizeBox = false;

            // None of the Facebook lists count as loaded until an UpdateCompleted overload reports
            // in.
            updatedAlbums = updatedConnections = updatedGroups = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the controls exist first. The order of the
        /// steps below matters: the header text and image position are set before
        /// UpdateTabCurrentInfo reads them, and HeightCalculation runs only after every panel has
        /// its final height.
        /// </summary>
        public UserInfoForm(Contact c, Point windowLocation, Dictionary<string, SocialNetwork> socialNetworks) : this()
        {
            #region Property Settings

            CurrentUser = c;

            SocialNetworks = socialNetworks;

            // Assumes the "fb" entry is a FacebookAccount; any other type makes this cast throw.
            if (CurrentUser.Accounts.ContainsKey("fb"))
                FacebookAccount = (FacebookAccount) CurrentUser.Accounts["fb"];

            OriginalWindowLocation  = windowLocation;

            // Places the form to the left of the anchor point with a 20 px gap, and 10 px above
            // it. For example, X = 900 and Width = 400 give Left = 480. Top is then clamped to at
            // least 5 so the title bar stays reachable.
            Left                    = windowLocation.X - Width - 20;
            Top                     = windowLocation.Y - 10;

            if (Top < 5)
                Top = 5;

            #endregion

            #region General Settings

            userName.Text = c.FirstName + " " + c.LastName;
            userImage.Image = c.Picture;
            userImage.SizeMode = PictureBoxSizeMode.Zoom;

            // The headline panel is shown only for a LinkedIn account with a non-empty Headline.
            // In that case it sits directly under the name, and the picture moves 10 px below it.
            panelUserHeadline.Visible = false;
            
            if (CurrentUser.Accounts.ContainsKey("li"))
            {
                var profile = (LinkedInAccount) CurrentUser.Accounts["li"];
                if (!string.IsNullOrEmpty(profile.Headline))
                {
                    panelUserHeadline.Visible = true;

                    panelUserHeadline.Top = userName.Top + userName.Height;
                    userImage.Top = panelUserHeadline.Top + panelUserHeadline.Height + 10;
                    
                    userHeadlineValue.Text = profile.Headline;
                }
            }

            // UpdateTabCurrentInfo reads userHeadlineValue.Text, which was set just above. It also
            // moves userImage, and the icon placement below depends on that position.
            UpdateTabCurrentInfo(c.Accounts);
            UpdateTabPersonalInfo(c.Accounts);
            UpdateTabEducationInfo(c.Accounts);

            UpdateTabWorkInfo(c.Accounts);
            UpdateTabPastWorkInfo(c.Accounts);

            // UpdateTabFavouritesInfo dereferences FacebookAccount without a null check, so it is
            // called only inside this "fb" branch.
            if (c.Accounts.ContainsKey("fb"))
            {
                iconFacebook.Visible = true;
                iconFacebook.Top = userImage.Top;

                UpdateTabFavouritesInfo();
            }
            else
            {
                iconFacebook.Visible = false;
            }

            if (c.Accounts.ContainsKey("li"))
            {
                iconLinkedIn.Visible = true;
                iconLinkedIn.Top = userImage.Top;

                // Without a Facebook account, the LinkedIn icon moves to the fixed x position 310.
                if (!c.Accounts.ContainsKey("fb"))
                    iconLinkedIn.Left = 310;
            }
            else
            {
                iconLinkedIn.Visible = false;
            }

            HeightCalculation();

            // TabPages indexes follow the designer's AddRange order: 0 personal, 1 education, 2
            // work, 3 past work, 4 favourites, 5 connections, 6 groups, 7 albums. Connections (5)
            // is hidden here in every case.
            tabControl.TabPages[5].PageVisible = false;

            #region Delete Tabs
            
            // Without Facebook, the favourites, connections, groups and albums tabs are all
            // hidden, since only the "fb" account supplies them.
            if (!CurrentUser.Accounts.ContainsKey("fb"))
            {
                tabControl.TabPages[4].PageVisible = false;
                tabControl.TabPages[5].PageVisible = false;
                tabControl.TabPages[6].PageVisible = false;
                tabControl.TabPages[7].PageVisible = false;
            }

            #endregion
            
            #region Facebook Info

            // When no standard tab had content, the first visible Facebook tab is filled now.
            // Connections is already hidden, so in practice this tries albums and then groups.
            if (StandardInfoCount == 0)
            {
                if (tabControl.TabPages[5].PageVisible)
                    UpdateTabConnections();
                else if (tabControl.TabPages[7].PageVisible)
                    UpdateTabAlbums();
                else if (tabControl.TabPages[6].PageVisible)
                    UpdateTabGroups();
            }

            BringToFront();
            Focus();

            #endregion

            #endregion
        }

        /// <summary>
        /// Puts the tab control below the current-info panel, or at least 15 px below the status
        /// block if that reaches further down. It then sizes the tab control to the tallest content
        /// panel, resizes the form around it, and stretches the three grids to fill their pages.
        /// </summary>
        private void HeightCalculation()
        {
            tabControl.Top = panelCurrentInfo.Height + panelCurrentInfo.Top;

            var minimalHeight = ciStatus.Top + ciStatus.Height + 15;
            if (minimalHeight > tabControl.Top)
                tabControl.Top = minimalHeight;

            #region Calculation of new height

            // maximalHeight collects the largest value of panel Top + Height + 35 across the five
            // standard panels. For example, a personal panel at Top 30 with Height 200 gives 265.
            var maximalHeight = 0;
            var currentHeight = 0;
            var scrollLimit   = 35;

            currentHeight = panelEducationInfo.Height + panelEducationInfo.Top + scrollLimit;
            if (currentHeight > maximalHeight)
                maximalHeight = currentHeight;

            currentHeight = panelPersonalInfo.Height + panelPersonalInfo.Top + scrollLimit;
            if (currentHeight > maximalHeight)
                maximalHeight = currentHeight;

            currentHeight = panelJobInfo.Height + panelJobInfo.Top + scrollLimit;
            if (currentHeight > maximalHeight)
                maximalHeight = currentHeight;

            currentHeight = panelPastJobInfo.Height + panelPastJobInfo.Top + scrollLimit;
            if (currentHeight > maximalHeight)
                maximalHeight = currentHeight;

            currentHeight = panelFavourites.Height + panelFavourites.Top + scrollLimit;
            if (currentHeight > maximalHeight)
                maximalHeight = currentHeight;

            var gridControlBorder = scrollLimit + 80;

            // The 35 px margin is added a second time on top of maximalHeight, so 265 gives 300. A
            // result below 260, such as 220, is raised to 260.
            tabControl.Height = maximalHeight + scrollLimit;

            if (tabControl.Height < 260)
                tabControl.Height = 260;

            // The form is 34 px taller than the bottom edge of the tab control.
            Height = tabControl.Top + tabControl.Height + 34;
            gridControlBorder = 0;

            // Each grid's height ends up as the tab control height minus 35 and minus the grid's
            // own Top. For example, 300 − (35 + 40) = 225.
            gridControlAlbums.Height = tabControl.Height - (scrollLimit + gridControlAlbums.Top + gridControlBorder);
            gridControlGroups.Height = tabControl.Height - (scrollLimit + gridControlGroups.Top + gridControlBorder);
            gridControlConnections.Height = tabControl.Height - (scrollLimit + gridControlConnections.Top + gridControlBorder);

            // Docking to the bottom happens after the height is set, so each grid keeps its
            // computed height and sits at the bottom of its page.
            gridControlAlbums.Dock = DockStyle.Bottom;
            gridControlGroups.Dock = DockStyle.Bottom;
            gridControlConnections.Dock = DockStyle.Bottom;

            #endregion

            // Hands the form to Tools.SetControlToWorkingArea only after its final height is
            // known.
            Tools.SetControlToWorkingArea(this);

            BringToFront();
        }

        #endregion

        /// <summary>
        /// UserInfoForm_Load
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void UserInfoForm_Load(object sender, EventArgs e)
        {
            // Only contacts with a Facebook account request timeline data. Both requests carry the
            // same "userid" parameter, and the UpdateCompleted overloads set the loaded flags and
            // redraw the tabs when results come back.
            if (CurrentUser.Accounts.ContainsKey("fb"))
            {
                var actionParameters = new Dictionary<string, object>();
                actionParameters.Add("userid", CurrentUser.Accounts["fb"].UserID);

                Notify(new ObserverEventArgs("UpdateAlbums", actionParameters));
                Notify(new ObserverEventArgs("UpdateGroups", actionParameters));
            }
        }

        private void tabControlInfos_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            // Runs before the new page is shown, so the page being switched to is refreshed by its
            // designer Name.
            UpdateCurrentTab(e.Page.Name);
        }

        private void iconLinkedIn_Click(object sender, EventArgs e)
        {
            try
            {
                // The indexer throws if "li" is missing. The icon is visible only when that key
                // exists, and any exception is logged rather than raised.
                Tools.OpenUrlInBrowser(CurrentUser.Accounts["li"].ProfileUrl);
            }
            catch (Exception ex)
            {
                Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
            }
        }

        private void iconFacebook_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern for the "fb" profile link: errors, including a missing key, are
                // logged and the click does nothing.
                Tools.OpenUrlInBrowser(CurrentUser.Accounts["fb"].ProfileUrl);
            }
            catch (Exception ex)
            {
                Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // Observers hear "Closed" before the base class raises the Closed event.
            Notify(new ObserverEventArgs("Closed"));
            base.OnClosed(e);
        }

        #region Update Methods
        /// <summary>
        /// Lets UpdateTabAlbums re-post itself through BeginInvoke when called off the UI thread.
        /// </summary>
        private delegate void UpdateTabAlbumsDelegate();
        private delegate void UpdateTabConnectionsDelegate();
        private delegate void UpdateTabGroupsDelegate();
        #region Facebook Timeline

        /// <summary>
        /// UpdateCurrentTab
        /// </summary>
        /// <param name="tabname">String</param>
        private void UpdateCurrentTab(string tabname)
        {
            // Refreshes only the Facebook timeline tabs. The strings must match the Name values
            // set in the designer, and nothing happens without a FacebookAccount.
            if (FacebookAccount != null)
            {
                if (tabname == "tabConnections")
                {
                    UpdateTabConnections();
                }
                else if (tabname == "tabAlbums")
                {
                    UpdateTabAlbums();
                }
                else if (tabname == "tabGroups")
                {
                    UpdateTabGroups();
                }
            }
        }

        /// <summary>
        /// UpdateTabGroups
        /// </summary>
        private void UpdateTabGroups()
        {
            // Off the UI thread, this method posts itself with BeginInvoke and returns; on the UI
            // thread, it binds and redraws. After binding there are three cases: loaded and empty
            // shows a "no groups" message, loaded with items shows the grid, and not loaded and
            // empty shows the spinner. Not loaded but already holding items calls ShowContent with
            // nothing and leaves the tab as it is.
            if (!InvokeRequired)
            {
                if (gridControlGroups != null && FacebookAccount != null && FacebookAccount.Groups != null)
                {
                    try
                    {
                        // Binds the same list instance that UpdateCompleted later clears and
                        // refills in place.
                        gridControlGroups.DataSource = FacebookAccount.Groups;
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace, "UpdateTabGroups()");
                    }

                    // update finished and nothing to display
                    if (updatedGroups && FacebookAccount.Groups.Count == 0)
                    {
                        // Inserts the account's first name into the localized "no groups" text.
                        ShowContent(true, false, string.Format(ActivityFeed.Resources.Strings.USERINFOFORM_NOGROUPS, FacebookAccount.FirstName), tabGroups, gridControlGroups);
                    }
                    // update finished and something to display
                    else if (updatedGroups && FacebookAccount.Groups.Count > 0)
                    {
                        ShowContent(false, false, "", tabGroups, gridControlGroups);
                    }
                    // update not finished and nothing to display
                    else if (!updatedGroups && FacebookAccount.Groups.Count == 0)
                    {
                        ShowContent(false, true, ActivityFeed.Resources.Strings.USERINFOFORM_UPDATINGGROUPS, tabGroups, gridControlGroups);
                    }
                }
            }
            else
            {
                try
                {
                    UpdateTabGroupsDelegate d = UpdateTabGroups;
                    // Queues a call to this method on the UI thread. If BeginInvoke throws, for
                    // example because the form has no window handle, the error is logged only when
                    // DEBUG is set.
                    BeginInvoke(d);
                }
                catch (Exception ex)
                {
                    if (DEBUG)
                        Logger.InfoInstance.WriteLog(ex.Message, ex.StackTrace, "UserInfo.UpdateTabGroups()");
                }
            }
        }

        /// <summary>
        /// UpdateTabAlbums
        /// </summary>
        private void UpdateTabAlbums()
        {
            // Mirrors UpdateTabGroups for albums: it marshals to the UI thread, binds
            // FacebookAccount.Albums, and then picks the message, grid or spinner from
            // updatedAlbums and the album count.
            if (!InvokeRequired)
            {
                if (gridControlAlbums != null && FacebookAccount != null && FacebookAccount.Albums != null)
                {
                    try
                    {
                        gridControlAlbums.DataSource = FacebookAccount.Albums;
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace, "UpdateTabAlbums()");
                    }

                    // update finished and nothing to display
                    if (updatedAlbums && FacebookAccount.Albums.Count == 0)
                    {
                        ShowContent(true, false, string.Format(ActivityFeed.Resources.Strings.USERINFOFORM_NOALBUMS, FacebookAccount.FirstName), tabAlbums, gridControlAlbums);
                    }
                    // update finished and something to display
                    else if (updatedAlbums && FacebookAccount.Albums.Count > 0)
                    {
                        ShowContent(false, false, "", tabAlbums, gridControlAlbums);
                    }
                    // update not finished and nothing to display
                    else if (!updatedAlbums && FacebookAccount.Albums.Count == 0)
                    {
                        ShowContent(false, true, ActivityFeed.Resources.Strings.USERINFOFORM_UPDATINGALBUMS, tabAlbums, gridControlAlbums);
                    }
                }
            }
            else
            {
                try
                {
                    UpdateTabAlbumsDelegate d = UpdateTabAlbums;
                    // Queues this method on the UI thread; a failure is logged only when DEBUG is
                    // set.
                    BeginInvoke(d);
                }
                catch (Exception ex)
                {
                    if (DEBUG)
                        Logger.InfoInstance.WriteLog(ex.Message, ex.StackTrace, "UserInfo.UpdateTabAlbums()");
                }
            }
        }

        /// <summary>
        /// UpdateTabConnections
        /// </summary>
        private void UpdateTabConnections()
        {
        }
        #endregion

        /// <summary>
        /// UpdateTabPersonalInfo
        /// </summary>
        /// <param name="accounts">List of Accounts</param>
        private void UpdateTabPersonalInfo(Dictionary<string, Account>accounts)
        {
            // Fills up to five sections, in this order: birthday, specialities, experience,
            // interests and about-me. A value label whose Text still reads "-" counts as empty.
            // Each label is filled only while it reads "-", and its panel is hidden if it still
            // reads "-" afterwards. Heights start at 0, and FromTop adds whatever Height each
            // shown panel has by the time it is placed.
            piPanelBirthday.Height = 0;
            piPanelAboutMe.Height = 0;
            piPanelInterests.Height = 0;
            piPanelSpecialities.Height = 0; 
            piPanelExperience.Height = 0; 

            var left = 3;
            piAboutMeValue.Left = left;
            piAboutMeValue2.Left = left; 
            piBirthdayValue.Left = left; 
            piIndustryValue.Left = left; 
            piInterestsValue.Left = left; 
            piInterestsValue2.Left = left; 
            piSpecialitiesValue.Left = left; 

            piPanelBirthday.Visible = true;
            piPanelAboutMe.Visible = true;
            piPanelInterests.Visible = true;
            piPanelSpecialities.Visible = true;
            piPanelExperience.Visible = true;

            // Resets the counters shared with the other Update methods. The gap of 10 px separates
            // stacked sections.
            NoInfoToShow = 0;
            FromTop = 0;
            var gap = 10;

            if (CurrentUser.Accounts.ContainsKey("fb"))
            {
                var fbProfile = (FacebookAccount)CurrentUser.Accounts["fb"];

                if (piBirthdayValue.Text == "-")
                {
                    // new DateTime() is DateTime.MinValue, which is treated as "no birthday".
                    if (fbProfile.Birthday != new DateTime())
                    {
                        var birthdayString = "dd.MM.yyyy";

                        // A year of 1 shows only the day and month. For example, 12 May 1980
                        // becomes "12.05.1980", while a date in year 1 becomes "12.05.".
                        if (fbProfile.Birthday.Year.Equals(0) || fbProfile.Birthday.Year.Equals(1))
                            birthdayString = "dd.MM.";

                        piBirthdayValue.Top = piBirthdayLabel.Top + piBirthdayLabel.Height + 1;
                        piBirthdayValue.Text = fbProfile.Birthday.ToString(birthdayString);
                        piPanelBirthday.Top = FromTop;

                        // Unlike the later sections, birthday advances FromTop inside the fill
                        // branch, because it is the first section.
                        FromTop += piPanelBirthday.Height + gap;
                    }
                }
            }
            if (piBirthdayValue.Text == "-")
            {
                piPanelBirthday.Visible = false;
                NoInfoToShow += 1;
            }

            if (CurrentUser.Accounts.ContainsKey("li"))
            {
                var lProfile = (LinkedInAccount)CurrentUser.Accounts["li"];

                if (piSpecialitiesValue.Text == "-")
                {
                    if (!string.IsNullOrEmpty(lProfile.Specialties))
                    {
                        // Specialities come only from LinkedIn; the value sits 8 px under its
                        // caption.
                        piSpecialitiesValue.Top = piSpecialitiesLabel.Top + piSpecialitiesLabel.Height + 8;
                        piSpecialitiesValue.Text = lProfile.Specialties;
                        piPanelSpecialities.Top = FromTop;
                    }
                }
            }
            if (piSpecialitiesValue.Text == "-")
            {
                piPanelSpecialities.Visible = false;
                NoInfoToShow += 1;
            }
            else
            {
                FromTop += piPanelSpecialities.Height + gap;

            }

            if (CurrentUser.Accounts.ContainsKey("li"))
            {
                var lProfile = (LinkedInAccount)CurrentUser.Accounts["li"];

                if (piIndustryValue.Text == "-")
                {
                    if (!string.IsNullOrEmpty(lProfile.Experience))
                    {
                        // Experience comes only from LinkedIn and is shown in the industry label,
                        // 8 px under its caption.
                        piIndustryValue.Top = piIndustryLabel.Top + piIndustryLabel.Height + 8;
                        piIndustryValue.Text = lProfile.Experience;
                        piPanelExperience.Top = FromTop;
                    }
                }
            }
            if (piIndustryValue.Text == "-")
            {
                piPanelExperience.Visible = false;
                NoInfoToShow += 1;
            }
            else
            {
                FromTop += piPanelExperience.Height + gap;
            }

            // Interests are merged across all accounts. The first non-empty text fills
            // piInterestsValue, the second fills piInterestsValue2 just below it, and any further
            // ones are ignored. Which account comes first follows the dictionary's enumeration
            // order.
            foreach (Account profile in accounts.Values)
            {
                if (piInterestsValue.Text == "-")
                {
                    if (!string.IsNullOrEmpty(profile.Interests))
                    {
                        piInterestsValue.Top = piInterestsLabel.Top + piInterestsLabel.Height + 8;
                        piInterestsValue.Text = profile.Interests;

                        // Only this second assignment takes effect, leaving the value 2 px below
                        // the caption.
                        piInterestsValue.Top = piInterestsLabel.Top + piInterestsLabel.Height + 2;

                        piPanelInterests.Top = FromTop;
                        // The second label stays hidden until a second account supplies interests.
                        piInterestsValue2.Visible = false;
                    }
                }
                else if (piInterestsValue2.Text == "-" && piInterestsValue.Text != "-" && !string.IsNullOrEmpty(profile.Interests))
                {
                    piInterestsValue2.Text = profile.Interests;
                    // Stacked 2 px under the first value, using that label's current height.
                    piInterestsValue2.Top = piInterestsValue.Top + piInterestsValue.Height + 2;
                    
                    piInterestsValue2.Visible = true;
                }
            }
            if (piInterestsValue2.Text == "-")
            {
                piInterestsValue2.Visible = false;
            }
            if (piInterestsValue.Text == "-" && piInterestsValue2.Text == "-")
            {
                piPanelInterests.Visible = false;
                NoInfoToShow += 1;
            }
            else
            {
                FromTop += piPanelInterests.Height + gap;
            }

            // About-me text follows the same two-label merge as interests: first account into
            // piAboutMeValue, second into piAboutMeValue2, and the rest ignored.
            foreach (Account profile in accounts.Values)
            {
                if (piAboutMeValue.Text == "-")
                {
                    if (!string.IsNullOrEmpty(profile.AboutMe))
                    {
                        piAboutMeValue.Top = piAboutMeLabel.Top + piAboutMeLabel.Height + 8;
                        piAboutMeValue.Text = profile.AboutMe;

                        piAboutMeValue.Top = piAboutMeLabel.Top + piAboutMeLabel.Height + 2;

                        piPanelAboutMe.Top = FromTop;
                    }
                }
                else if (piAboutMeValue2.Text == "-" && piAboutMeValue.Text != "-" && !string.IsNullOrEmpty(profile.AboutMe))
                {
                    piAboutMeValue2.Text = profile.AboutMe;
                    piAboutMeValue2.Top = piAboutMeValue.Top + piAboutMeValue.Height + 2;

                    piAboutMeValue2.Visible = true;
                }
            }
            if (piAboutMeValue2.Text == "-")
            {
                piAboutMeValue2.Visible = false;
            }
            if (piAboutMeValue.Text == "-" && piAboutMeValue2.Text == "-")
            {
                piPanelAboutMe.Visible = false;
                NoInfoToShow += 1;
            }
            else
            {
                FromTop += piPanelAboutMe.Height + gap;
            }

            // The panel is 10 px taller than the stacked content, which is what HeightCalculation
            // measures.
            panelPersonalInfo.Height = FromTop + 10;

            // All five sections empty hides the personal tab. Otherwise this tab counts toward
            // StandardInfoCount.
            if (NoInfoToShow == 5)
                tabControl.TabPages[0].PageVisible = false;
            else
                StandardInfoCount += 1;
        }

        /// <summary>
        /// UpdateTabFavouritesInfo
        /// </summary>
        private void UpdateTabFavouritesInfo()
        {
            // Fills the Facebook favourites sections in this order: music, TV, movies, books,
            // quotes. A null or empty string hides a section. For example, with only music and
            // books, music sits at 0 and books at music's Height + 10.
            fpanelMusic.Height  =  0;
            fpanelTv.Height     =  0;
            fpanelMovies.Height =  0;
            fPanelBooks.Height  =  0;
            fPanelQuotes.Height =  0;

            var left = 3;
            fBooksValue.Left    =  left;
            fMoviesValue.Left   =  left;
            fMusicValue.Left    =  left;
            fQuotesValue.Left   =  left;
            fTvValue.Left       =  left;

            NoInfoToShow = 0;
            FromTop = 0;
            var gap = 10;

            if (FacebookAccount.FavouriteMusic == null || FacebookAccount.FavouriteMusic == "")
            {
                fpanelMusic.Visible =  false;
                NoInfoToShow++;
            }
            else
            {
                fMusicValue.Text = FacebookAccount.FavouriteMusic;
                fpanelMusic.Top = FromTop;

                FromTop += fpanelMusic.Height + gap;
            }

            if (FacebookAccount.FavouriteTv == null || FacebookAccount.FavouriteTv == "")
            {
                fpanelTv.Visible =  false;
                NoInfoToShow++;
            }
            else
            {
                fTvValue.Text = FacebookAccount.FavouriteTv;
                fpanelTv.Top = FromTop;

                FromTop += fpanelTv.Height + gap;
            }

            if (FacebookAccount.FavouriteMovies == null || FacebookAccount.FavouriteMovies == "")
            {
                fpanelMovies.Visible =  false;
                NoInfoToShow++;
            }
            else
            {
                fMoviesValue.Text = FacebookAccount.FavouriteMovies;
                fpanelMovies.Top = FromTop;

                FromTop += fpanelMovies.Height + gap;
            }

            if (FacebookAccount.FavouriteBooks == null || FacebookAccount.FavouriteBooks == "")
            {
                fPanelBooks.Visible =  false;
                NoInfoToShow++;
            }
            else
            {
                fBooksValue.Text = FacebookAccount.FavouriteBooks;
                fPanelBooks.Top = FromTop;

                FromTop += fPanelBooks.Height + gap;
            }

            if (FacebookAccount.FavouriteQuotes == null || FacebookAccount.FavouriteQuotes == "")
            {
                fPanelQuotes.Visible =  false;
                NoInfoToShow++;
            }
            else
            {
                fQuotesValue.Text = FacebookAccount.FavouriteQuotes;
                fPanelQuotes.Top = FromTop;

                FromTop += fPanelQuotes.Height + gap;
            }

            // A 20 px margin is added below the last shown section. If all five are empty, tab 4
            // is hidden.
            panelFavourites.Height = FromTop + 20;

            if (NoInfoToShow == 5)
                tabControl.TabPages[4].PageVisible = false;
            else
                StandardInfoCount += 1;
        }

        /// <summary>
        /// UpdateTabPastWorkInfo
        /// </summary>
        /// <param name="accounts">List of Accounts</param>
        private void UpdateTabPastWorkInfo(Dictionary<string, Account> accounts)
        {
            // Merges the past jobs of every account and orders them with List.Sort's default
            // comparer. That comparer throws InvalidOperationException if WorkInfo cannot be
            // compared.
            panelPastJobInfo.Height = 0;

            var jobList = new List<InfoFormWork>();
            var workInfoList = new List<WorkInfo>();

            var count = 0;

            foreach (Account profile in accounts.Values)
            {
                workInfoList.AddRange(profile.WorkInfoPast);
            }

            workInfoList.Sort();

            if (workInfoList.Count > 0)
            {
                foreach (WorkInfo work in workInfoList)
                {
                    // One InfoFormWork control per job, stacked 5 px apart with the first at Top
                    // 5. Each Top uses the previous control's Height after its ArrangeInfos call.
                    // For example, heights 60 and 40 give tops 5 and 70.
                    jobList.Add(new InfoFormWork());

                    var startdate = work.Startdate;
                    var enddate = work.Enddate;

                    jobList[count].setDates(startdate, enddate);
                    jobList[count].setPosition(work.Position);
                    jobList[count].setCompany(work.Company);
                    jobList[count].setDescription(work.Description);

                    if (jobList.Count > 1)
                    {
                        jobList[count].Top = (jobList[count - 1].Top + jobList[count - 1].Height) + 5;
                    }
                    else
                    {
                        jobList[count].Top = 5;
                    }

                    // The control is added to the panel before ArrangeInfos runs, and BringToFront
                    // keeps later entries above earlier ones.
                    panelPastJobInfo.Controls.Add(jobList[count]);
                    jobList[count].BringToFront();
                    jobList[count].ArrangeInfos();
                    count++;
                }
            }

            jobList.Sort();

            if (jobList.Count > 0)
            {
                StandardInfoCount += 1;

                //Set the height of panel
                panelPastJobInfo.Height = (jobList[jobList.Count - 1].Top + jobList[jobList.Count - 1].Height) + 10;
            }
            else
            {
                // No past jobs hides tab 3.
                tabControl.TabPages[3].PageVisible = false;
            }
        }
        /// <summary>
        /// UpdateTabWorkInfo
        /// </summary>
        /// <param name="accounts">List of Accounts</param>
        private void UpdateTabWorkInfo(Dictionary<string, Account> accounts)
        {
            // Same stacking as past work, but using each account's current WorkInfo. An empty
            // result hides tab 2.
            panelJobInfo.Height = 0;

            var jobList = new List<InfoFormWork>();
            var workInfoList = new List<WorkInfo>();

            var count = 0;

            foreach (Account profile in accounts.Values)
            {
                workInfoList.AddRange(profile.WorkInfo);
            }

            workInfoList.Sort();

            if (workInfoList.Count > 0)
            {
                foreach (WorkInfo work in workInfoList)
                {
                    jobList.Add(new InfoFormWork());

                    var startdate = work.Startdate;
                    var enddate = work.Enddate;

                    jobList[count].setDates(startdate, enddate);
                    jobList[count].setPosition(work.Position);
                    jobList[count].setCompany(work.Company);
                    jobList[count].setDescription(work.Description);

                    if (jobList.Count > 1)
                    {
                        jobList[count].Top = (jobList[count - 1].Top + jobList[count - 1].Height) + 5;
                    }
                    else
                    {
                        jobList[count].Top = 5;
                    }

                    panelJobInfo.Controls.Add(jobList[count]);
                    jobList[count].BringToFront();
                    jobList[count].ArrangeInfos();
                    count++;
                }
            }

            if (jobList.Count > 0)
            {
                StandardInfoCount += 1;

                //Set the height of panel
                panelJobInfo.Height = (jobList[jobList.Count - 1].Top + jobList[jobList.Count - 1].Height) + 10;
            }
            else
            {
                tabControl.TabPages[2].PageVisible = false;
            }
        }

        /// <summary>
        /// UpdateTabEducationInfo
        /// </summary>
        /// <param name="account">List of Accounts</param>
        private void UpdateTabEducationInfo(Dictionary<string, Account> account)
        {
            // Merges the education entries of every account, sorts them, and stacks one
            // InfoFormEducation control per entry. The spacing is 5 px, with the first at Top 5.
            // An empty result hides tab 1.
            var eduList = new List<InfoFormEducation>();
            var eduInfoList = new List<EducationInfo>();

            var count = 0;

            foreach (Account profile in account.Values)
            {
                eduInfoList.AddRange(profile.EducationInfo);
            }

            eduInfoList.Sort();

            if (eduInfoList.Count > 0)
            {
                foreach (EducationInfo edu in eduInfoList)
                {
                    eduList.Add(new InfoFormEducation());

                    eduList[count].setName(edu.Name);
                    eduList[count].setDegree(edu.Degree);
                    eduList[count].setConcentrations(edu.Concentrations);
                    // Each control is given the start year and graduation year of its entry.
                    eduList[count].setDates(edu.StartYear, edu.GraduationYear);

                    if (eduList.Count > 1)
                    {
                        eduList[count].Top = (eduList[count - 1].Top + eduList[count - 1].Height) + 5;
                    }
                    else
                    {
                        eduList[count].Top = 5;
                    }
                    panelEducationInfo.Controls.Add(eduList[count]);
                    eduList[count].BringToFront();
                    eduList[count].ArrangeInfos();
                    count++;
                }
            }
            eduList.Sort();
            if (eduList.Count > 0)
            {
                StandardInfoCount += 1;

                //Set the height of panel
                panelEducationInfo.Height = (eduList[eduList.Count - 1].Top + eduList[eduList.Count - 1].Height) + 10;
            }
            else
            {
                tabControl.TabPages[1].PageVisible = false;
            }
        }

        /// <summary>
        /// UpdateTabCurrentInfo
        /// </summary>
        /// <param name="accounts">List of profiles</param>
        private void UpdateTabCurrentInfo(Dictionary<string, Account> accounts)
        {
            // userHeadlineValue.Text is already set by the constructor at this point, so the info
            // panel goes 5 px under the headline when there is one, or directly under the name
            // otherwise.
            if (!string.IsNullOrEmpty(userHeadlineValue.Text))
                panelCurrentInfo.Top = panelUserHeadline.Top + panelUserHeadline.Height + 5;
            else
                panelCurrentInfo.Top = userName.Top + userName.Height;

            // This overrides the picture position set earlier, aligning it with the top of the
            // current-info panel.
            userImage.Top = panelCurrentInfo.Top;

            ciLocation.Height = 0;
            ciRelationship.Height = 0;
            ciStatus.Height = 0;

            NoInfoToShow = 0;
            FromTop = 0;

            #region Location
            // Per account, CurrentCity is preferred over HometownCity, and the first account with
            // either one wins; the show flag stops later accounts from overwriting it.
            var show = true;
            foreach (Account profile in accounts.Values)
            {
                if (show)
                    if (!string.IsNullOrEmpty(profile.CurrentCity))
                    {
                        ciLocationValue.Text = profile.CurrentCity;
                        ciLocation.Top = FromTop;
                        FromTop += ciLocation.Height + 5;

                        show = false;
                    }
                    else if (!string.IsNullOrEmpty(profile.HometownCity))
                    {
                        ciLocationValue.Text = profile.HometownCity;
                        ciLocation.Top = FromTop;
                        FromTop += ciLocation.Height + 5;

                        show = false;
                    }
            }
            if (show)
            {
                ciLocation.Visible = false;
                NoInfoToShow += 1;
            }
            #endregion

            #region RelationshipStatus
            // Relationship status is read only from the Facebook account.
            show = true;
            if (CurrentUser.Accounts.ContainsKey("fb"))
            {
                var profile = (FacebookAccount)CurrentUser.Accounts["fb"];
                if (show)
                    if (!string.IsNullOrEmpty(profile.RelationshipStatus))
                    {
                        ciRelationshipValue.Text = profile.RelationshipStatus;
                        ciRelationship.Top = FromTop;
                        FromTop += ciRelationship.Height + 5;

                        show = false;
                    }
            }
            if (show)
            {
                ciRelationship.Visible = false;
                NoInfoToShow += 1;
            }
            #endregion

            #region Status
            show = true;
            // The first account with a non-empty status wins. The block goes 10 px under the
            // picture, or lower at FromTop if the stacked location and relationship rows reach
            // further down.
            foreach (Account profile in accounts.Values)
            {
                if (show)
                    if (!string.IsNullOrEmpty(profile.CurrentStatus))
                    {
                        ciStatusValue.Text = profile.CurrentStatus;

                        ciStatus.Top = userImage.Top + userImage.Height + 10;

                        if (FromTop > ciStatus.Top)
                            ciStatus.Top = FromTop;

                        FromTop += ciStatus.Height + 10;

                        show = false;
                    }
            }
            // With no status, the block collapses to height 0 with AutoSize off so it stays
            // collapsed. The info panel is fixed in size and grows by 10 px.
            if (show)
            {
                ciStatus.Visible    = false;
                ciStatus.Height     = 0;
                ciStatus.Top        = 0;
                ciStatus.AutoSize = false;

                panelCurrentInfo.AutoSize = false;
                panelCurrentInfo.Height += 10;
            }
            #endregion 
            
            #region Linked-In Headline
            // Writes the LinkedIn headline a second time and hides the headline panel when there
            // is none.
            show = true;
            if (CurrentUser.Accounts.ContainsKey("li"))
            {
                var profile = (LinkedInAccount) CurrentUser.Accounts["li"];

                if (show)
                    if (!string.IsNullOrEmpty(profile.Headline))
                    {
                        userHeadlineValue.Text = profile.Headline;
                        show = false;
                    }
            }

            if (show)
                panelUserHeadline.Visible = false;

            #endregion

            // NoInfoToShow is 2 when location and relationship are both hidden; status does not
            // count here. In that case piPersonalInfo is disposed and the status block moves
            // beside the picture. For example, an image at Left 10 with Width 100 puts the status
            // at Left 115.
            if (NoInfoToShow == 2)
            {
                piPersonalInfo.Dispose();

                ciStatus.Top = userImage.Top;
                ciStatus.Left = userImage.Left + userImage.Width + 5;

                // A status block shorter than the picture is stretched to the picture's height,
                // and its text is capped at 270 px wide.
                if (ciStatus.Height < userImage.Height)
                {
                    ciStatus.AutoSize = false;
                    ciStatus.Height = userImage.Height;
                    ciStatusValue.MaximumSize = new Size(270, 0);
                }

                FromTop += ciStatus.Height + 5;
            }
            else
            {
                // Current info counts as standard content whenever location or relationship was
                // shown.
                StandardInfoCount += 1;
            }
        }

        /// <summary>
        /// Chooses the label and spinner by tab name, defaulting to the connection controls unless
        /// the name contains "Groups" or "Albums". It then shows the spinner, a message, or the
        /// grid.
        /// </summary>
        private void ShowContent(bool nothingToDisplay, bool updating, string infotext, XtraTabPage tabPage, DevExpress.XtraGrid.GridControl gridControl)
        {
            var label = updateLabelConnection;
            var icon = updateIconConnection;

            if (tabPage.Name.Contains("Groups"))
            {
                label   = updateLabelGroup;
                icon    = updateIconGroup;
            }
            else if (tabPage.Name.Contains("Albums"))
            {
                label   = updateLabelAlbum;
                icon    = updateIconAlbum;
            }

            if (updating)
            {
                icon.Visible = true;

                label.Visible = true;
                label.Text = infotext;
                // In the updating case, the label is centred using tabConnections' size for every
                // tab, then lifted 10 px. For example, a page 300 px tall with a 20 px label puts
                // the label's Top at 130.
                label.Top = (tabConnections.Height / 2 - label.Height / 2) - 10;
                label.Left = tabConnections.Width / 2 - label.Width / 2;

                icon.Top = label.Top;
                // The spinner sits level with the label, to its left, offset by half its own width
                // plus 15 px.
                icon.Left = label.Left - icon.Width / 2 - 15;

                gridControl.Visible = false;
            }
            else
            {
                icon.Visible = false;
                
                if (nothingToDisplay)
                {
                    label.Text = infotext;
                    // The empty-result message is centred on the page passed in, and the grid is
                    // hidden.
                    label.Top = (tabPage.Height / 2 - label.Height / 2) - 10;
                    label.Left = tabPage.Width / 2 - label.Width / 2;

                    gridControl.Visible = false;
                }
                else
                {
                    // The grid is shown again only if it has a focused view; the label is hidden
                    // in this case.
                    if (gridControl.FocusedView != null)
                        gridControl.Visible = true;

                    label.Visible = false;
                }
            }
        }
        #endregion

        #region IObservable Stuff

        public void AddObserver(IObserver observer)
        {
            // There is no duplicate check, so adding the same observer twice makes it receive each
            // notification twice.
            ObserverList.Add(observer);
        }

        public void RemoveObserver(IObserver observer)
        {
            // Removes only the first matching entry.
            ObserverList.Remove(observer);
        }

        /// <summary>
        /// Calls every observer, even after one has returned true, and returns true if any Update
        /// call returned true. Observers must not add or remove entries during Update, because
        /// changing the list inside this foreach throws InvalidOperationException.
        /// </summary>
        public bool Notify(ObserverEventArgs action)
        {
            var notified = false;
            foreach (IObserver observer in ObserverList)
            {
                if (observer.Update(this, action))
                    notified = true;
            }
            return notified;
        }

        /// <summary>
        /// On a worker thread, posts the update to the UI thread and returns true (a failed
        /// BeginInvoke is only logged when DEBUG is set); on the UI thread, returns false.
        /// </summary>
        private bool PostedToUiThread<T>(Action<T> update, T updateList, string what)
        {
            // InvokeRequired is false on the thread that owns the form's handle, so the caller
            // continues with the update itself.
            if (!InvokeRequired)
                return false;
            try
            {
                // Queues the same method on the UI thread with updateList as its argument and
                // returns without waiting.
                BeginInvoke(update, updateList);
            }
            catch (Exception ex)
            {
                if (DEBUG)
                    Logger.InfoInstance.WriteLog(ex.Message, ex.StackTrace, "UserInfo.UpdateCompleted(" + what + ")");
            }
            return true;
        }

        /// <summary>
        /// Off the UI thread, this re-posts itself and returns. On the UI thread, a non-empty list
        /// replaces the albums in place. An empty list keeps any existing albums but still marks
        /// albums as loaded. For example, 3 stored albums with an empty update stay at 3, and the
        /// grid is shown.
        /// </summary>
        public void UpdateCompleted(List<FacebookAlbum> updateList)
        {
            if (PostedToUiThread<List<FacebookAlbum>>(UpdateCompleted, updateList, "albums"))
                return;

            if (FacebookAccount != null)
            {
                if (updateList.Count > 0)
                {
                    FacebookAccount.Albums.Clear();
                    FacebookAccount.Albums.AddRange(updateList);
                }
                updatedAlbums = true;
                UpdateTabAlbums();
            }
        }

        /// <summary>
        /// Same flow for groups: re-post if needed, replace the list in place only when new groups
        /// arrived, mark groups as loaded, then redraw the tab.
        /// </summary>
        public void UpdateCompleted(List<FacebookGroup> updateList)
        {
            if (PostedToUiThread<List<FacebookGroup>>(UpdateCompleted, updateList, "groups"))
                return;

            if (FacebookAccount != null)
            {
                if (updateList.Count > 0)
                {
                    FacebookAccount.Groups.Clear();
                    FacebookAccount.Groups.AddRange(updateList);
                }
                updatedGroups = true;
                UpdateTabGroups();
            }
        }

        public void UpdateCompleted(string tabName)
        {
            
        }

        #endregion

        #region GUI-Stuff (Layout, Events)

        private void layoutViewAlbums_Click(object sender, EventArgs e)
        {
            try
            {
                // Treats the click arguments as MouseEventArgs to find the field under the cursor.
                // Any cast or lookup failure is caught and ignored.
                var hitInfo = (sender as LayoutView).CalcHitInfo(new Point(((MouseEventArgs)e).X, ((MouseEventArgs)e).Y));
                var dataobject = (List<FacebookAlbum>)(sender as LayoutView).DataSource;

                // Only a click on a picture-editor column, the album cover, opens a link.
                // RowHandle is used as an index into the bound list, and the designer turns
                // sorting off for this view.
                if (hitInfo.InField && hitInfo.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit)
                {
                    Tools.OpenUrlInBrowser(dataobject[hitInfo.RowHandle].ItemLink);
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private void layoutViewAlbums_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The hand cursor appears over the cover picture and also over the name field
                // layoutViewField_colName1; every other spot resets it.
                var hitInfo = (sender as LayoutView).CalcHitInfo(new Point(e.X, e.Y));
                if (hitInfo.HitField != null && ((hitInfo.HitField.RepositoryItem is DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit) || (hitInfo.HitField.Name == "layoutViewField_colName1")))
                {
                    Cursor = Cursors.Hand;
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private void LayoutViewGroups_Click(object sender, EventArgs e)
        {
            try
            {
                // Same hit test as for albums: only a click on the group picture opens that
                // group's ItemLink.
                var hitInfo = (sender as LayoutView).CalcHitInfo(new Point(((MouseEventArgs)e).X, ((MouseEventArgs)e).Y));
                var dataobject = (List<FacebookGroup>)(sender as LayoutView).DataSource;

                if (hitInfo.InField && hitInfo.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit)
                {
                    Tools.OpenUrlInBrowser(dataobject[hitInfo.RowHandle].ItemLink);
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private void LayoutViewGroups_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // For groups, only the picture field shows the hand cursor.
                var hitInfo = (sender as LayoutView).CalcHitInfo(new Point(e.X, e.Y));
                if (hitInfo.HitField != null && (hitInfo.HitField.RepositoryItem is DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit))
                {
                    Cursor = Cursors.Hand;
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Leaving either grid resets the form's cursor, which the MouseMove handlers may have set
        /// to a hand.
        /// </summary>
        private void LayoutViewGroups_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void layoutViewAlbums_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void piBirthdayValue_MouseUp(object sender, MouseEventArgs e)
        {
            // A right-click opens the menu only when CurrentUser.GartarelID is non-empty. A new
            // one-item popup is built on barManager1 for each click, and the contact's Birthday is
            // carried in the item's Tag.
            if (e.Button == MouseButtons.Right && !string.IsNullOrEmpty(CurrentUser.GartarelID))
            {
                var popUpContextMenu = new PopupMenu();
                popUpContextMenu.MenuBarWidth = 0;
                popUpContextMenu.Manager = barManager1;

                var item1 = new BarButtonItem();
                item1.Caption = ActivityFeed.Resources.Strings.USERINFOFORM_SETASBIRTHDAY;
                item1.Tag = CurrentUser.Birthday;

                item1.ItemClick += bbi_send_birthday_ItemClick;
                popUpContextMenu.ItemLinks.Add(item1);

                popUpContextMenu.ShowPopup(MousePosition);
            }
        }

        private void bbi_send_birthday_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Without a Facebook account, both userid and snkey are sent as "x". The birthday
            // itself comes from the menu item's Tag.
            var userid = "x";
            var snkey = "x";

            if (CurrentUser.Accounts.ContainsKey("fb"))
            {
                userid = CurrentUser.Accounts["fb"].UserID;
                snkey = "fb";
            }

            var actionParameters = new Dictionary<string, object>();
            actionParameters.Add("birthday", e.Item.Tag);
            actionParameters.Add("userid", userid);
            actionParameters.Add("snkey", snkey);

            Notify(new ObserverEventArgs("ext_send_birthday", actionParameters));
        }

        private void userImage_MouseUp(object sender, MouseEventArgs e)
        {
            // Same menu pattern as for the birthday, with the contact's current Picture stored in
            // the Tag.
            if (e.Button == MouseButtons.Right && !string.IsNullOrEmpty(CurrentUser.GartarelID))
            {
                var popUpContextMenu = new PopupMenu();
                popUpContextMenu.MenuBarWidth = 0;
                popUpContextMenu.Manager = barManager1;

                var item1 = new BarButtonItem();
                item1.Caption = ActivityFeed.Resources.Strings.USERINFOFORM_SETASIMAGE;
                item1.Tag = CurrentUser.Picture;

                item1.ItemClick += bbi_send_image_ItemClick;
                popUpContextMenu.ItemLinks.Add(item1);
                
                popUpContextMenu.ShowPopup(MousePosition);
            }
        }

        private void bbi_send_image_ItemClick(object sender, ItemClickEventArgs e)
        {
            // snkey starts as "li", and userid as the LinkedIn id or "".
            Image picture = null;
            var userid = "";
            var snkey = "li";

            if (CurrentUser.Accounts.ContainsKey("li"))
            {
                userid = CurrentUser.Accounts["li"].UserID;
            }

            if (CurrentUser.Accounts.ContainsKey("fb"))
            {
                userid = CurrentUser.Accounts["fb"].UserID;
                // With Facebook, the large profile picture is fetched from "<graph
                // address>/<userid>/picture?type=large". On success it replaces the Tag image and
                // snkey becomes "fb".
                picture = Tools.GetBitmapFromWeb(string.Format(Tools.FacebookGraphAddress + "/{0}/picture?type=large", userid));
                if (picture != null)
                {
                    e.Item.Tag = picture;
                    snkey = "fb";
                }
                else
                {
                    // If the download returns null, userid falls back to the LinkedIn id, or "" if
                    // there is none. The Tag keeps the contact's original picture, and snkey stays
                    // "li".
                    if (CurrentUser.Accounts.ContainsKey("li"))
                        userid = CurrentUser.Accounts["li"].UserID;
                    else
                        userid = "";
                }
            }

            var actionParameters = new Dictionary<string, object>();
            actionParameters.Add("image", e.Item.Tag);
            actionParameters.Add("userid", userid);
            actionParameters.Add("snkey", snkey);

            // Observers receive the chosen image, the matching user id and the network key.
            Notify(new ObserverEventArgs("ext_send_image", actionParameters));
        }

        #endregion
    }
}
