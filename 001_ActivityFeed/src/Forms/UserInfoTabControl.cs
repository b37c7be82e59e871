/*
 * Shows one contact's profile in a tabbed user control: personal details, education, current and
 * past jobs, favourites, connections, groups and albums. FullUpdate takes the contact, keeps its
 * "fb" account as FacebookAccount, fills the static pages from all its accounts, hides each page
 * left empty and counts the others in StandardInfoCount, then HeightCalculation sizes the tab
 * control and grids from the filled panels. The group and album grids bind FacebookAccount's
 * lists; UserInfoForm_Load asks observers to fetch them, and the UpdateCompleted overloads bring
 * the results back on the UI thread, set the updated flags and refresh the page through
 * ShowContent. Pages are hidden by index, 0 to 7 in the designer's order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using ActivityFeed.SocialNetworks.Facebook;
using System.Web;
using ActivityFeed.SocialNetworks.LinkedIn;
using ActivityFeed.Base.Observer;
using BLL;
using System.Net.Cache;

namespace ActivityFeed.Forms
{
    public partial class UserInfoTabControl : XtraUserControl
    {
        #region Bool
        /// <summary>
        /// Only gates the info log written when BeginInvoke fails in UpdateTabGroups and
        /// UpdateTabAlbums. The constructor sets it false and the setter is private, so in the
        /// shown code that log is not written.
        /// </summary>
        public bool DEBUG { get; private set; }
        #endregion

        #region Int
        /// <summary>
        /// Height the host should give this control. HeightCalculation derives it from the tab
        /// control, and the null-contact path in FullUpdate sets it to 80.
        /// </summary>
        public int RecommendedHeight { get; private set; }
        #endregion

        #region ProgramDefinedTypes

        #region Contact
        /// <summary>
        /// Contact last passed to FullUpdate. Its Accounts dictionary is keyed by network, with
        /// "fb" and "li" the keys read here.
        /// </summary>
        private ActivityFeed.Base.Contact CurrentUser { get; set; }
        #endregion

        #region Crawler
        /// <summary>
        /// The contact's "fb" account, cast once in FullUpdate. It stays null for a contact without
        /// one, and every group, album and favourites path checks it or runs only when "fb" exists.
        /// </summary>
        private ActivityFeed.SocialNetworks.Facebook.FacebookAccount FacebookAccount { get; set; }
        #endregion

        #region List
        /// <summary>
        /// Receivers of Notify. The list may hold one observer twice, and that observer is then
        /// called twice.
        /// </summary>
        public List<ActivityFeed.Base.Observer.IObserver> ObserverList { get; private set; }
        #endregion

        #endregion

        #region Public
        /// <summary>
        /// InitializeComponent must run before the rest, because later code reads the designer's
        /// panels, grids and tab pages.
        /// </summary>
        public UserInfoTabControl()
        {
            DEBUG = false;
            InitializeComponent();
            StandardInfoCount = 0;
            ObserverList = new List<ActivityFeed.Base.Observer.IObserver>();
            // No album, group or connection fetch has finished yet, so a page opened now shows the
            // loading state, not "no items".
            updatedAlbums = updatedConnections = updatedGroups = false;
        }

        /// <summary>
        /// Builds the control and fills it at once; a null contact gets the "no information" labels
        /// in place of the tabs.
        /// </summary>
        public UserInfoTabControl(ActivityFeed.Base.Contact c)
            : this()
        {
            FullUpdate(c);
        }
        #endregion

        #region Private

        #region CountObjects
        /// <summary>
        /// Number of static pages (personal, education, work, past work, favourites) that received
        /// data. FullUpdate resets it, and each filler adds one when its page stays visible.
        /// </summary>
        private int StandardInfoCount { get; set; }
        /// <summary>
        /// Count of empty sections in the page being filled. The personal and favourites fillers
        /// share it, and each resets it first; 5 empty sections hides the page.
        /// </summary>
        private int NoInfoToShow { get; set; }
        /// <summary>
        /// Running y offset inside a panel: each shown section is placed at this value, and it then
        /// grows by that section's height plus 10 px.
        /// </summary>
        private int FromTop { get; set; }
        #endregion

        #region Other
        /// <summary>
        /// Sizes the tab control to the tallest of the five static panels and fits the three grids
        /// into what remains. It reads the panels' Top and Height, so it must run after the
        /// fillers.
        /// </summary>
        private void HeightCalculation()
        {
            int hChange = 0;
            int buffer = 0;
            int smallBuf = 35;

            // Each candidate is the panel's bottom edge plus 35 px; e.g. panelPersonalInfo at Top
            // 50 with Height 272 gives 357, and the largest candidate wins.
            buffer = panelEducationInfo.Height + panelEducationInfo.Top + smallBuf;
            if (buffer > hChange) hChange = buffer;

            buffer = panelPersonalInfo.Height + panelPersonalInfo.Top + smallBuf;
            if (buffer > hChange) hChange = buffer;

            buffer = panelJobInfo.Height + panelJobInfo.Top + smallBuf;
            if (buffer > hChange) hChange = buffer;

            buffer = panelPastJobInfo.Height + panelPastJobInfo.Top + smallBuf;
            if (buffer > hChange) hChange = buffer;

            buffer = panelFavourites.Height + panelFavourites.Top + smallBuf;
            if (buffer > hChange) hChange = buffer;

            // With the 357 example the tab control becomes 392 px high. Anything below 260 is
            // raised to 260, so pages holding only grids still get room.
            tabControl.Height = hChange + smallBuf;
            if (tabControl.Height < 260)
                tabControl.Height = 260;

            // With the tab control at Top 0 and 392 high, the result is 0 + 392 + 35 - 1 = 426,
            // and the control itself takes that height.
            RecommendedHeight = tabControl.Top + tabControl.Height + smallBuf - 1;
            base.Height = RecommendedHeight;

            

            hChange = 0;
            // Each grid gets the tab height minus its own Top and the 35 px buffer; a grid at Top
            // 50 in a 392 px control gets 307. hChange is 0 here and adds nothing.
            gridControlAlbums.Height = tabControl.Height - (smallBuf + gridControlAlbums.Top + hChange);
            gridControlGroups.Height = tabControl.Height - (smallBuf + gridControlGroups.Top + hChange);
            gridControlConnections.Height = tabControl.Height - (smallBuf + gridControlConnections.Top + hChange);

            // Docking happens after the height is set, so each grid keeps that height and sits at
            // the bottom edge of its page.
            gridControlAlbums.Dock = DockStyle.Bottom;
            gridControlGroups.Dock = DockStyle.Bottom;
            gridControlConnections.Dock = DockStyle.Bottom;
        }
        #endregion

        #region Events
        /// <summary>
        /// When the contact has an "fb" account, sends its UserID under the key "userid" to every
        /// observer. The results come back through the UpdateCompleted overloads; Notify's return
        /// value is not used.
        /// </summary>
        private void UserInfoForm_Load(object sender, EventArgs e)
        {
            if (CurrentUser != null && CurrentUser.Accounts.ContainsKey("fb"))
            {
                Dictionary<string, object> Identifiers = new Dictionary<string, object>();
                Identifiers.Add("userid", CurrentUser.Accounts["fb"].UserID);

                // The albums request goes first, then the groups request, both with the same
                // identifier dictionary.
                Notify(new ActivityFeed.Base.Observer.ObserverEventArgs("UpdateAlbums", Identifiers));
                Notify(new ActivityFeed.Base.Observer.ObserverEventArgs("UpdateGroups", Identifiers));
            }
        }

        /// <summary>
        /// Opens the "li" account's profile URL. A null contact or a missing "li" key throws inside
        /// the try, and the exception is only logged.
        /// </summary>
        private void iconLinkedIn_Click(object sender, EventArgs e)
        {
            try
            {
                ActivityFeed.Base.Tools.OpenUrlInBrowser(CurrentUser.Accounts["li"].ProfileUrl);
            }
            catch (Exception ex)
            {
                ActivityFeed.Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Same as the LinkedIn handler, for the "fb" account's profile URL.
        /// </summary>
        private void iconFacebook_Click(object sender, EventArgs e)
        {
            try
            {
                ActivityFeed.Base.Tools.OpenUrlInBrowser(CurrentUser.Accounts["fb"].ProfileUrl);
            }
            catch (Exception ex)
            {
                ActivityFeed.Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs before the new page is shown, so groups or albums are rebound while the page is
        /// still switching.
        /// </summary>
        private void tabControlInfos_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            UpdateCurrentTab(e.Page.Name);
        }
        #endregion

        #region TabUpdate

        #region UpdateCompleted
        /// <summary>
        /// Parameterless delegate types for BeginInvoke, so an update method can post itself back
        /// to the UI thread.
        /// </summary>
        delegate void UpdateTabGroupsDelegate();
        delegate void UpdateTabAlbumsDelegate();
        delegate void UpdateTabConnectionsDelegate();
        #endregion

        #region UpdateCurrentTab
        /// <summary>
        /// Dispatches by the designer's page name; only the connections, albums and groups pages
        /// react. Nothing happens while FacebookAccount is null.
        /// </summary>
        private void UpdateCurrentTab(string tabname)
        {
            if (FacebookAccount != null)
            {
                if (tabname == "tabConnections")
                {
                    UpdateTabConnections();
                }
                if (tabname == "tabAlbums")
                {
                    UpdateTabAlbums();
                }
                if (tabname == "tabGroups")
                {
                    UpdateTabGroups();
                }
            }
        }
        #endregion

        /// <summary>
        /// Binds FacebookAccount.Groups to the groups grid and uses ShowContent to choose between
        /// the grid, a "no groups" message and the loading indicator.
        /// </summary>
        private void UpdateTabGroups()
        {
            // Controls may be touched only on the thread that owns them; a call from another
            // thread is posted back through BeginInvoke and this call does nothing else.
            if (!this.InvokeRequired)
            {
                if (gridControlGroups != null)
                {
                    if (FacebookAccount != null && FacebookAccount.Groups != null)
                    {
                        try
                        {
                            // The grid reads the same list object that UpdateCompleted refills in
                            // place, so rebinding shows the newest groups.
                            gridControlGroups.DataSource = FacebookAccount.Groups;
                        }
                        catch (Exception ex)
                        {
                            ActivityFeed.Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace, "UpdateTabGroups()");
                        }
                        // update is complete group list is empty
                        if (updatedGroups == true && FacebookAccount.Groups.Count == 0)
                        {
                            // The fetch is done and the list is empty: the grid is hidden and the
                            // message, formatted with the account's FirstName, is centred on the
                            // page. When the fetch is not done but groups are already present,
                            // none of the branches runs and the page's visibility stays as it was.
                            ShowContent(true, false, string.Format(ActivityFeed.Resources.Strings.USERINFOFORM_NOGROUPS, FacebookAccount.FirstName), tabGroups, gridControlGroups);
                            return;
                        }
                        // update is complete, group list not empty
                        else if (updatedGroups == true && FacebookAccount.Groups.Count > 0)
                        {
                            ShowContent(false, false, "", tabGroups, gridControlGroups);
                            return;
                        }
                        // update is not complete, list is empty
                        else if (updatedGroups == false && FacebookAccount.Groups.Count == 0)
                        {
                            ShowContent(false, true, ActivityFeed.Resources.Strings.USERINFOFORM_UPDATINGGROUPS, tabGroups, gridControlGroups);
                            return;
                        }
                    }
                }
            }
            else //we are on the wrong thread
            {
                try
                {
                    this.BeginInvoke(new UpdateTabGroupsDelegate(UpdateTabGroups));
                }
                catch (Exception ex)
                {
                    // BeginInvoke throws when the control has no window handle; the failure is
                    // dropped, and logged only when DEBUG is true.
                    if (DEBUG) ActivityFeed.Base.Logger.InfoInstance.WriteLog(ex.Message, ex.StackTrace, "UserInfo.UpdateTabGroups()");
                }
            }
        }

        /// <summary>
        /// Same flow as UpdateTabGroups for FacebookAccount.Albums, with the album messages and the
        /// album label and icon.
        /// </summary>
        private void UpdateTabAlbums()
        {
            if (!this.InvokeRequired)
            {
                if (gridControlAlbums != null)
                {
                    if (FacebookAccount != null && FacebookAccount.Albums != null)
                    {
                        try
                        {
                            // Binding to the list that UpdateCompleted refills keeps the grid on
                            // the same object across fetches.
                            gridControlAlbums.DataSource = FacebookAccount.Albums;
                        }
                        catch (Exception ex)
                        {
                            ActivityFeed.Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace, "UpdateTabAlbums()");
                        }
                        
                        // update is complete album list is empty
                        if (updatedAlbums == true && FacebookAccount.Albums.Count == 0)
                        {
                            // Each return ends the method after the matching state. A list that
                            // already has albums while the fetch is not done reaches none of the
                            // branches.
                            ShowContent(true, false, string.Format(ActivityFeed.Resources.Strings.USERINFOFORM_NOALBUMS, FacebookAccount.FirstName), tabAlbums, gridControlAlbums);
                            return;
                        }
                        // update is complete, album list not empty
                        else if (updatedAlbums == true && FacebookAccount.Albums.Count > 0)
                        {
                            ShowContent(false, false, "", tabAlbums, gridControlAlbums);
                            return;
                        }
                        // update is not complete, list is empty
                        else if (updatedAlbums == false && FacebookAccount.Albums.Count == 0)
                        {
                            ShowContent(false, true, ActivityFeed.Resources.Strings.USERINFOFORM_UPDATINGALBUMS, tabAlbums, gridControlAlbums);
                            return;
                        }
                    }
                }
            }
            else //we are on the wrong thread
            {
                try
                {
                    this.BeginInvoke(new UpdateTabAlbumsDelegate(UpdateTabAlbums));
                }
                catch (Exception ex)
                {
                    if (DEBUG) ActivityFeed.Base.Logger.InfoInstance.WriteLog(ex.Message, ex.StackTrace, "UserInfo.UpdateTabAlbums()");
                }
            }
        }

        private void UpdateTabConnections()
        {
        }
        #endregion

        #region ShowInformation

        #region PersonalInfo
        /// <summary>
        /// Fills the five personal sections (birthday, specialities, industry, interests, about me)
        /// and stacks the visible ones from the top with 10 px gaps. The fb and li entries must be
        /// FacebookAccount and LinkedInAccount, or the casts throw. Page 0 is hidden when all five
        /// are empty.
        /// </summary>
        private void UpdateTabPersonalInfo(Dictionary<string, Base.Account> accounts)
        {
            // Sizes and visibility left by a contact shown before are reset, so each section
            // starts out visible and is hidden again only if it stays empty.
            piPanelBirthday.Height = 0;
            piPanelAboutMe.Height = 0;
            piPanelInterests.Height = 0;
            piPanelSpecialities.Height = 0;
            piPanelExperience.Height = 0;

            // Every value label starts 3 px from its panel's left edge.
            const int leftValue = 3;
            piAboutMeValue.Left = leftValue;
            piAboutMeValue2.Left = leftValue;
            piBirthdayValue.Left = leftValue;
            piIndustryValue.Left = leftValue;
            piInterestsValue.Left = leftValue;
            piInterestsValue2.Left = leftValue;
            piSpecialitiesValue.Left = leftValue;

            piPanelBirthday.Visible = true;
            piPanelAboutMe.Visible = true;
            piPanelInterests.Visible = true;
            piPanelSpecialities.Visible = true;
            piPanelExperience.Visible = true;

            // Texts left by a contact shown before go back to "-", the mark of a section without data.
            piBirthdayValue.Text = piSpecialitiesValue.Text = piIndustryValue.Text = "-";
            piInterestsValue.Text = piInterestsValue2.Text = piAboutMeValue.Text = piAboutMeValue2.Text = "-";

            // Both counters belong to this page from here on; the favourites filler resets them
            // again for its own page.
            NoInfoToShow = 0;
            FromTop = 0;

            const int standardOffset = 10; //px

            // Only the Facebook account supplies a birthday.
            if (CurrentUser.Accounts.ContainsKey("fb"))
            {
                FacebookAccount fbAccount = (FacebookAccount)CurrentUser.Accounts["fb"];

                // The label was set back to "-" above, so this contact's birthday fills it.
                if (piBirthdayValue.Text == "-")
                {
                    // default(DateTime) means no birthday was given, and the section then stays
                    // "-" and is hidden below.
                    if (fbAccount.Birthday != default(DateTime))
                    {
                        string dateFormat = "dd.MM.yyyy";

                        // Year 1 marks a birthday without a year: 1 March of year 1 prints
                        // "01.03.", while 1 March 1985 prints "01.03.1985".
                        if (fbAccount.Birthday.Year.Equals(0) || fbAccount.Birthday.Year.Equals(1))
                            dateFormat = "dd.MM.";

                        // The value goes 1 px under the heading label.
                        piBirthdayValue.Top = piBirthdayLabel.Top + piBirthdayLabel.Height + 1;
                        piBirthdayValue.Text = fbAccount.Birthday.ToString(dateFormat);
                        piPanelBirthday.Top = FromTop;

                        // The birthday panel is always first, so it sits at 0; with its designer
                        // height of 38 the next section starts at 48.
                        FromTop += piPanelBirthday.Height + standardOffset;
                    }
                }
            }

            if (piBirthdayValue.Text == "-")
            {
                piPanelBirthday.Visible = false;
                NoInfoToShow++;
            }

            // Specialities come only from the LinkedIn account, and an empty value leaves the
            // section at "-".
            if (CurrentUser.Accounts.ContainsKey("li"))
            {
                LinkedInAccount liAccount = (LinkedInAccount)CurrentUser.Accounts["li"];

                if (piSpecialitiesValue.Text == "-" && !string.IsNullOrEmpty(liAccount.Specialties))
                {
                    piSpecialitiesValue.Top = piSpecialitiesLabel.Top + piSpecialitiesLabel.Height + 8;
                    piSpecialitiesValue.Text = liAccount.Specialties;
                    piPanelSpecialities.Top = FromTop;
                }
            }

            if (piSpecialitiesValue.Text == "-")
            {
                piPanelSpecialities.Visible = false;
                NoInfoToShow++;
            }
            else
            {
                // The offset grows only for a section that stays visible, so hidden sections leave
                // no gap.
                FromTop += piPanelSpecialities.Height + standardOffset;
            }

            if (CurrentUser.Accounts.ContainsKey("li"))
            {
                LinkedInAccount liAccount = (LinkedInAccount)CurrentUser.Accounts["li"];

                if (piIndustryValue.Text == "-" && !string.IsNullOrEmpty(liAccount.Experience))
                {
                    piIndustryValue.Top = piIndustryLabel.Top + piIndustryLabel.Height + 8;
                    piIndustryValue.Text = liAccount.Experience;
                    piPanelExperience.Top = FromTop;
                }
            }

            if (piIndustryValue.Text == "-")
            {
                piPanelExperience.Visible = false;
                NoInfoToShow++;
            }
            else
            {
                FromTop += piPanelExperience.Height + standardOffset;
            }

            // Interests are taken from every account in dictionary order: the first non-empty one
            // fills the first label, the second fills piInterestsValue2, and any further ones are
            // ignored.
            foreach (Base.Account crAccount in accounts.Values)
            {
                if (piInterestsValue.Text == "-" && !string.IsNullOrEmpty(crAccount.Interests))
                {
                    piInterestsValue.Top = piInterestsLabel.Top + piInterestsLabel.Height + 8;
                    piInterestsValue.Text = crAccount.Interests;
                    // This second assignment wins, so the value sits 2 px under the heading.
                    piInterestsValue.Top = piInterestsLabel.Top + piInterestsLabel.Height + 2;
                    piPanelInterests.Top = FromTop;

                    piInterestsValue2.Visible = false;
                }
                else if (piInterestsValue2.Text == "-" && piInterestsValue.Text != "-" && !string.IsNullOrEmpty(crAccount.Interests))
                {
                    // The second value is stacked 2 px under the first and made visible; it stays
                    // hidden when only one account has interests.
                    piInterestsValue2.Text = crAccount.Interests;
                    piInterestsValue2.Top = piInterestsValue.Top + piInterestsValue.Height + 2;
                    piInterestsValue2.Visible = true;
                }
            }

            if (piInterestsValue2.Text == "-")
            {
                piInterestsValue2.Visible = false;
            }

            // The section is empty only when neither label got text.
            if (piInterestsValue.Text == "-" && piInterestsValue2.Text == "-")
            {
                piPanelInterests.Visible = false;
                NoInfoToShow++;
            }
            else
            {
                FromTop += piPanelInterests.Height + standardOffset;
            }

            // About-me text follows the same two-slot rule as interests: the first two accounts
            // with text fill the two labels.
            foreach (Base.Account account in accounts.Values)
            {
                if (piAboutMeValue.Text == "-" && !string.IsNullOrEmpty(account.AboutMe))
                {
                    piAboutMeValue.Top = piAboutMeLabel.Top + piAboutMeLabel.Height + 8;
                    piAboutMeValue.Text = account.AboutMe;
                    piAboutMeValue.Top = piAboutMeLabel.Top + piAboutMeLabel.Height + 2;
                    piPanelAboutMe.Top = FromTop;
                }
                else if (piAboutMeValue2.Text == "-" && piAboutMeValue.Text != "-" && !string.IsNullOrEmpty(account.AboutMe))
                {
                    piAboutMeValue2.Text = account.AboutMe;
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
                NoInfoToShow++;
            }
            else
            {
                FromTop += piPanelAboutMe.Height + standardOffset;
            }

            // The panel's height covers every stacked section plus a 10 px margin; with only the
            // 38 px birthday it is 48 + 10 = 58.
            panelPersonalInfo.Height = FromTop + standardOffset;

            // Five hidden sections mean the page has nothing, so page 0 is hidden and not counted.
            if (NoInfoToShow == 5) // no Info was available
            {
                tabControl.TabPages[0].PageVisible = false;
            }
            else// some Info was available, add to Standard Info count
            {
                StandardInfoCount++;
            }
        }
        #endregion

        #region FavouritesInfo
        /// <summary>
        /// Fills the five favourites sections from FacebookAccount and stacks the non-empty ones
        /// from the top. FullUpdate calls it only when the contact has an "fb" account, so
        /// FacebookAccount is set. Page 4 is hidden when all five are empty.
        /// </summary>
        private void UpdateTabFavouritesInfo()
        {
            fpanelMusic.Height = 0;
            fpanelTv.Height = 0;
            fpanelMovies.Height = 0;
            fPanelBooks.Height = 0;
            fPanelQuotes.Height = 0;

            fpanelMusic.Visible = true;
            fpanelTv.Visible = true;
            fpanelMovies.Visible = true;
            fPanelBooks.Visible = true;
            fPanelQuotes.Visible = true;

            const int leftValue = 3;
            fBooksValue.Left = leftValue;
            fMoviesValue.Left = leftValue;
            fMusicValue.Left = leftValue;
            fQuotesValue.Left = leftValue;
            fTvValue.Left = leftValue;

            // These shared counters are reset here, apart from the personal page's values.
            NoInfoToShow = 0;
            FromTop = 0;

            const int standardOffset = 10; //px

            // A null or empty value hides the section; the label keeps its old text, which is not
            // visible while hidden.
            if (FacebookAccount.FavouriteMusic == null || FacebookAccount.FavouriteMusic == "")
            {
                fpanelMusic.Visible = false;
                NoInfoToShow++;
            }
            else
            {
                fMusicValue.Text = FacebookAccount.FavouriteMusic;
                // Sections are laid out in the fixed order music, TV, movies, books, quotes, each
                // at the current offset.
                fpanelMusic.Top = FromTop;

                FromTop += fpanelMusic.Height + standardOffset;
            }

            if (FacebookAccount.FavouriteTv == null || FacebookAccount.FavouriteTv == "")
            {
                fpanelTv.Visible = false;
                NoInfoToShow++;
            }
            else
            {
                fTvValue.Text = FacebookAccount.FavouriteTv;
                fpanelTv.Top = FromTop;

                FromTop += fpanelTv.Height + standardOffset;
            }

            if (FacebookAccount.FavouriteMovies == null || FacebookAccount.FavouriteMovies == "")
            {
                fpanelMovies.Visible = false;
                NoInfoToShow++;
            }
            else
            {
                fMoviesValue.Text = FacebookAccount.FavouriteMovies;
                fpanelMovies.Top = FromTop;

                FromTop += fpanelMovies.Height + standardOffset;
            }

            if (FacebookAccount.FavouriteBooks == null || FacebookAccount.FavouriteBooks == "")
            {
                fPanelBooks.Visible = false;
                NoInfoToShow++;
            }
            else
            {
                fBooksValue.Text = FacebookAccount.FavouriteBooks;
                fPanelBooks.Top = FromTop;

                FromTop += fPanelBooks.Height + standardOffset;
            }

            if (FacebookAccount.FavouriteQuotes == null || FacebookAccount.FavouriteQuotes == "")
            {
                fPanelQuotes.Visible = false;
                NoInfoToShow++;
            }
            else
            {
                fQuotesValue.Text = FacebookAccount.FavouriteQuotes;
                fPanelQuotes.Top = FromTop;

                FromTop += fPanelQuotes.Height + standardOffset;
            }

            // The bottom margin here is 20 px; with music and TV at their designer height of 38
            // the panel is 96 + 20 = 116.
            panelFavourites.Height = FromTop + standardOffset * 2;

            // All five empty hides page 4; otherwise the page counts as a standard page.
            if (NoInfoToShow == 5) // no Info was available
            {
                tabControl.TabPages[4].PageVisible = false;
            }
            else // some Info was available, add to Standard Info count
            {
                StandardInfoCount++;
            }
        }
        #endregion

        #region WorkInfoPast
        /// <summary>
        /// Builds one InfoFormWork card per past job from all accounts, stacks the cards 5 px apart
        /// in the panel and sizes the panel to them. Page 3 is hidden when no account has past
        /// jobs.
        /// </summary>
        private void UpdateTabPastWorkInfo(Dictionary<string, Base.Account> accounts)
        {
            panelPastJobInfo.Height = 0; // reset height before adding Controls
            // Removing earlier cards keeps a second FullUpdate from stacking new cards onto old
            // ones.
            panelPastJobInfo.Controls.Clear(); // cards of a contact shown before

            List<InfoFormWork> workInfos = new List<InfoFormWork>();
            List<Base.WorkInfo> workList = new List<Base.WorkInfo>();

            int counter = 0;

            // Entries of all accounts are merged into one list before sorting, so jobs from
            // different networks are mixed in the element type's own order.
            foreach (Base.Account acc in accounts.Values)
            {
                workList.AddRange(acc.WorkInfoPast);
            }

            workList.Sort();

            if (workList.Count > 0)
            {
                foreach (Base.WorkInfo wc in workList)
                {
                    // counter always equals the index of the card just added.
                    workInfos.Add(new InfoFormWork());

                    DateTime start = wc.Startdate;
                    DateTime end = wc.Enddate;

                    // The card is filled before it is placed.
                    workInfos[counter].setDates(start, end);

                    workInfos[counter].setPosition(wc.Position);
                    workInfos[counter].setCompany(wc.Company);
                    workInfos[counter].setDescription(wc.Description);

                    // The first card sits at 5 px; each later one goes 5 px below the previous
                    // card. A first card at 5 and 60 px high puts the second at 70.
                    if (workInfos.Count > 1)
                    {
                        workInfos[counter].Top = workInfos[counter - 1].Top + workInfos[counter - 1].Height + 5;
                    }
                    else
                    {
                        workInfos[counter].Top = 5;
                    }

                    panelPastJobInfo.Controls.Add(workInfos[counter]);
                    workInfos[counter].BringToFront();
                    // ArrangeInfos runs after the card is in the panel, and the next card's Top
                    // reads this card's Height after that, so any resize it makes is counted in
                    // the stacking.
                    workInfos[counter].ArrangeInfos();

                    counter++;
                }
            }

            workInfos.Sort();

            if (workInfos.Count > 0)
            {
                StandardInfoCount++;
                // The panel ends 10 px below the card at the end of workInfos; a card at Top 70
                // and 60 px high gives 140.
                panelPastJobInfo.Height = workInfos[workInfos.Count - 1].Top + workInfos[workInfos.Count - 1].Height + 10;
            }
            else
            {
                // No past jobs: page 3 is hidden and the count stays as it is.
                tabControl.TabPages[3].PageVisible = false;
            }
        }
        #endregion

        #region WorkInfo
        /// <summary>
        /// Same as the past-work filler for current jobs, into panelJobInfo, hiding page 2 when
        /// empty. The card list is not sorted here, so the last card is the one added last.
        /// </summary>
        private void UpdateTabWorkInfo(Dictionary<string, Base.Account> accounts)
        {
            panelJobInfo.Height = 0; // reset height before adding Controls
            panelJobInfo.Controls.Clear(); // cards of a contact shown before

            List<InfoFormWork> workInfos = new List<InfoFormWork>();
            List<Base.WorkInfo> workList = new List<Base.WorkInfo>();

            int counter = 0;

            foreach (Base.Account acc in accounts.Values)
            {
                workList.AddRange(acc.WorkInfo);
            }

            workList.Sort();

            if (workList.Count > 0)
            {
                foreach (Base.WorkInfo wc in workList)
                {
                    workInfos.Add(new InfoFormWork());

                    DateTime start = wc.Startdate;
                    DateTime end = wc.Enddate;

                    workInfos[counter].setDates(start, end);

                    workInfos[counter].setPosition(wc.Position);
                    workInfos[counter].setCompany(wc.Company);
                    workInfos[counter].setDescription(wc.Description);

                    if (workInfos.Count > 1)
                    {
                        workInfos[counter].Top = workInfos[counter - 1].Top + workInfos[counter - 1].Height + 5;
                    }
                    else
                    {
                        workInfos[counter].Top = 5;
                    }

                    panelJobInfo.Controls.Add(workInfos[counter]);
                    workInfos[counter].BringToFront();
                    workInfos[counter].ArrangeInfos();

                    counter++;
                }
            }

            if (workInfos.Count > 0)
            {
                StandardInfoCount++;
                panelJobInfo.Height = workInfos[workInfos.Count - 1].Top + workInfos[workInfos.Count - 1].Height + 10;
            }
            else
            {
                // No current jobs: page 2 is hidden.
                tabControl.TabPages[2].PageVisible = false;
            }
        }
        #endregion

        #region EducationInfo
        /// <summary>
        /// This does the same for education entries. Tab 1 is hidden when there are none. Cards
        /// of a contact shown before are removed first.
        /// </summary>
        private void UpdateTabEducationInfo(Dictionary<string, Base.Account> account)
        {
            // The panel's height is not reset here, unlike the work panels; it is set again below
            // only when there are entries.
            panelEducationInfo.Controls.Clear();
            List<InfoFormEducation> educationInfos = new List<InfoFormEducation>();
            List<Base.EducationInfo> educationList = new List<Base.EducationInfo>();

            int counter = 0;

            foreach (Base.Account acc in account.Values)
            {
                educationList.AddRange(acc.EducationInfo);
            }

            educationList.Sort();

            if (educationList.Count > 0)
            {
                foreach (Base.EducationInfo ec in educationList)
                {
                    educationInfos.Add(new InfoFormEducation());
                    educationInfos[counter].setName(ec.Name);
                    educationInfos[counter].setDegree(ec.Degree);
                    educationInfos[counter].setConcentrations(ec.Concentrations);
                    // Education cards take start and graduation years, not full dates.
                    educationInfos[counter].setDates(ec.StartYear, ec.GraduationYear);

                    if (educationInfos.Count > 1)
                    {
                        educationInfos[counter].Top = educationInfos[counter - 1].Top + educationInfos[counter - 1].Height + 5;
                    }
                    else
                    {
                        educationInfos[counter].Top = 5;
                    }

                    panelEducationInfo.Controls.Add(educationInfos[counter]);
                    educationInfos[counter].BringToFront();
                    educationInfos[counter].ArrangeInfos();

                    counter++;
                }
            }

            educationInfos.Sort();

            if (educationInfos.Count > 0)
            {
                StandardInfoCount++;
                // The panel ends 10 px below the card at the end of educationInfos after its sort.
                panelEducationInfo.Height = educationInfos[educationInfos.Count - 1].Top + educationInfos[educationInfos.Count - 1].Height + 10;
            }
            else
            {
                tabControl.TabPages[1].PageVisible = false;
            }
        }
        #endregion

        #region Data
        /// <summary>
        /// Sets the state of a fetched-data page: while updating, the loading icon and text are
        /// shown and the grid hidden; when done, either a centred message without the icon or the
        /// grid without the label. Which label and icon it uses follows from the page's name.
        /// </summary>
        private void ShowContent(bool nothingToDisplay, bool updating, string infotext, DevExpress.XtraTab.XtraTabPage tabPage, DevExpress.XtraGrid.GridControl gridControl)
        {
            // The connection pair is the default, for any page whose name contains neither
            // "Groups" nor "Albums".
            Label updateLabelTemp = updateLabelConnection;
            PictureBox updateIconTemp = updateIconConnection;

            if (tabPage.Name.Contains("Groups"))
            {
                updateLabelTemp = updateLabelGroup;
                updateIconTemp = updateIconGroup;
            }
            else if (tabPage.Name.Contains("Albums"))
            {
                updateLabelTemp = updateLabelAlbum;
                updateIconTemp = updateIconAlbum;
            }

            if (updating) // no user information was available - still updating
            {
                updateIconTemp.Visible = true;
                updateLabelTemp.Visible = true;

                updateLabelTemp.Text = infotext;
                // Centring uses tabConnections' size; all pages are 384 by 332 in the designer. A
                // label 100 by 13 gets Top 166 - 6 - 10 = 150 and Left 192 - 50 = 142.
                updateLabelTemp.Top = (tabConnections.Height / 2) - (updateLabelTemp.Height / 2) - 10;
                updateLabelTemp.Left = (tabConnections.Width / 2) - (updateLabelTemp.Width / 2);

                updateIconTemp.Top = updateLabelTemp.Top;
                // The icon shares the label's Top and sits left of it: a 24 px icon beside a label
                // at 142 gets Left 142 - 12 - 15 = 115.
                updateIconTemp.Left = updateLabelTemp.Left - (updateIconTemp.Width / 2) - 15;

                gridControl.Visible = false;
            }
            else // connection information was updated
            {
                updateIconTemp.Visible = false;

                // This message is centred on the page passed in, not on tabConnections.
                if (nothingToDisplay)
                {
                    updateLabelTemp.Text = infotext;
                    updateLabelTemp.Top = (tabPage.Height / 2) - (updateLabelTemp.Height / 2) - 10;
                    updateLabelTemp.Left = (tabPage.Width / 2) - (updateLabelTemp.Width / 2);

                    gridControl.Visible = false;
                }
                else
                {
                    gridControl.Visible = true;
                    updateLabelTemp.Visible = false;
                }
            }
        }
        #endregion

        #endregion
        #endregion

        #region Observer Pattern
        /// <summary>
        /// Observers are kept in the order added, and Notify calls them in that order.
        /// </summary>
        public void AddObserver(IObserver observer)
        {
            ObserverList.Add(observer);
        }

        /// <summary>
        /// List.Remove drops only the first occurrence; an observer added twice must be removed
        /// twice.
        /// </summary>
        public void RemoveObserver(IObserver observer)
        {
            ObserverList.Remove(observer);
        }

        /// <summary>
        /// Calls Update on every observer and returns true if at least one returned true; an empty
        /// list returns false.
        /// </summary>
        public bool Notify(ActivityFeed.Base.Observer.ObserverEventArgs action)
        {
            bool notified = false;
            // All observers are called even after one returns true. An observer that adds or
            // removes observers inside Update makes the enumerator throw.
            foreach (IObserver io in ObserverList)
            {
                if (io.Update(this, action))
                    notified = true;
            }
            return notified;
        }

        /// <summary>
        /// An empty result keeps the existing albums instead of clearing them. Either way, the
        /// fetch is marked finished, so the tab moves out of "updating". A call from an observer's
        /// worker thread is re-posted to the UI thread, where the grid reads the list.
        /// </summary>
        public void UpdateCompleted(List<FacebookAlbum> updateList)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<List<FacebookAlbum>>(UpdateCompleted), updateList);
                return;
            }
            if (FacebookAccount != null)
            {
                // Nothing is cleared before this check.
                if (updateList.Count > 0)
                {
                    // The list is refilled in place, so the grid's DataSource and
                    // FacebookAccount.Albums remain one object.
                    FacebookAccount.Albums.Clear();
                    FacebookAccount.Albums.AddRange(updateList);
                }

                // The flag is set before the refresh so UpdateTabAlbums leaves the loading state.
                updatedAlbums = true;
                UpdateTabAlbums();
            }
        }

        /// <summary>
        /// Same as the album overload for groups: a call from another thread is reposted to the UI
        /// thread, a non-empty result replaces FacebookAccount.Groups in place, an empty one keeps
        /// it, and the page leaves the loading state.
        /// </summary>
        public void UpdateCompleted(List<FacebookGroup> updateList)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<List<FacebookGroup>>(UpdateCompleted), updateList);
                return;
            }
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

        #region AlbumsGridView
        /// <summary>
        /// True once an album fetch has finished; UpdateTabAlbums uses it to tell "still loading"
        /// from "no albums".
        /// </summary>
        public bool updatedAlbums { get; private set; }
        /// <summary>
        /// Opens the album link when the click lands on the cover picture. The event args must be
        /// MouseEventArgs and the data source a List&lt;FacebookAlbum&gt;; any failure is caught
        /// and ignored.
        /// </summary>
        private void layoutViewAlbums_Click(object sender, EventArgs e)
        {
            try
            {
                var v = (sender as DevExpress.XtraGrid.Views.Layout.LayoutView);
                // The click position is hit-tested against the card layout to find the field and
                // row under the cursor.
                DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo hitInfo = v.CalcHitInfo(new System.Drawing.Point(((System.Windows.Forms.MouseEventArgs)(e)).X, ((System.Windows.Forms.MouseEventArgs)(e)).Y));
                List<FacebookAlbum> list = (List<FacebookAlbum>)v.DataSource;
                if (hitInfo.InField)
                {
                    if (hitInfo.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit)
                    {
                        // Sorting is switched off in the designer, and the row handle is used
                        // directly as the index into the bound list.
                        ActivityFeed.Base.Tools.OpenUrlInBrowser(list[hitInfo.RowHandle].ItemLink);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Shows a hand cursor over the cover picture or the album name field, the default cursor
        /// elsewhere.
        /// </summary>
        private void layoutViewAlbums_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                var v = (sender as DevExpress.XtraGrid.Views.Layout.LayoutView);
                DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo hitInfo = v.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

                // The name field is matched by its designer name, so renaming
                // layoutViewField_colName1 breaks the hand cursor there.
                if (hitInfo.HitField != null && ((hitInfo.HitField.RepositoryItem is DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit) || (hitInfo.HitField.Name == "layoutViewField_colName1")))
                {
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Restores the default cursor when the mouse leaves the view, because MouseMove stops
        /// running once it is outside.
        /// </summary>
        private void layoutViewAlbums_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region GroupsGridView
        /// <summary>
        /// True once a group fetch has finished; UpdateTabGroups uses it to tell "still loading"
        /// from "no groups".
        /// </summary>
        public bool updatedGroups { get; private set; }
        /// <summary>
        /// Same as the album click for groups: clicking a group picture opens that group's
        /// ItemLink, and errors are ignored.
        /// </summary>
        private void LayoutViewGroups_Click(object sender, EventArgs e)
        {
            try
            {
                var v = (sender as DevExpress.XtraGrid.Views.Layout.LayoutView);
                DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo hitInfo = v.CalcHitInfo(new System.Drawing.Point(((System.Windows.Forms.MouseEventArgs)(e)).X, ((System.Windows.Forms.MouseEventArgs)(e)).Y));
                List<FacebookGroup> list = (List<FacebookGroup>)v.DataSource;
                if (hitInfo.InField)
                {
                    if (hitInfo.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit)
                    {
                        ActivityFeed.Base.Tools.OpenUrlInBrowser(list[hitInfo.RowHandle].ItemLink);
                    }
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
                var v = (sender as DevExpress.XtraGrid.Views.Layout.LayoutView);
                DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo hitInfo = v.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
                // Only the picture field gets the hand cursor in the groups view.
                if ((hitInfo.HitField != null) && (hitInfo.HitField.RepositoryItem is DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit))
                {
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private void LayoutViewGroups_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region ConnectionsGridView
        public bool updatedConnections { get; private set; }
        #endregion

        #region Required
        /// <summary>
        /// Fills the control for one contact, sizes it, and decides which pages are visible; it can
        /// be called again for another contact. A null contact replaces the tabs with two message
        /// labels.
        /// </summary>
        public void FullUpdate(ActivityFeed.Base.Contact snContact)
        {
            if (snContact == null)
            {
                LabelControl errormessage = new LabelControl();
                errormessage.Text = ActivityFeed.Resources.Strings.USERINFO_CONTROL_NO_INFORMATION1;
                errormessage.Top = 40;
                errormessage.Left = (this.Width / 2) - (errormessage.Width / 2);
                this.Controls.Add(errormessage);
                errormessage.BringToFront();

                LabelControl errormessageSecond = new LabelControl();
                errormessageSecond.Text = ActivityFeed.Resources.Strings.USERINFO_CONTROL_NO_INFORMATION2;
                // The second message sits only 5 px below the first, at Top 45.
                errormessageSecond.Top = errormessage.Top + 5;
                errormessageSecond.Left = (this.Width / 2) - (errormessageSecond.Width / 2);
                this.Controls.Add(errormessageSecond);
                errormessageSecond.BringToFront();

                // The tab control is removed here and added back further down on the next call
                // with a contact.
                this.Controls.Remove(tabControl);

                // The short height fits the two message labels.
                RecommendedHeight = 80;
                return;
            }

            this.CurrentUser = snContact;
            // Tabs hidden and counted for a contact shown before are shown and counted anew.
            StandardInfoCount = 0;
            // Pages hidden for the previous contact are shown again before the fillers decide
            // anew.
            foreach (DevExpress.XtraTab.XtraTabPage page in tabControl.TabPages)
                page.PageVisible = true;

            // FacebookAccount is assigned only when the contact has an "fb" account.
            if (this.CurrentUser.Accounts.ContainsKey("fb"))
            {
                this.FacebookAccount = (FacebookAccount)this.CurrentUser.Accounts["fb"];
            }

            // The control is kept at least 5 px from its container's top.
            if (this.Top < 5)
                this.Top = 5;
            #region TabPersonalInfo
            // Fill order does not affect the result, but all fillers must finish before
            // HeightCalculation reads the panel sizes.
            UpdateTabPersonalInfo(CurrentUser.Accounts);
            #endregion

            #region EducationInfos
            UpdateTabEducationInfo(CurrentUser.Accounts);
            #endregion

            #region WorkInfos
            UpdateTabWorkInfo(CurrentUser.Accounts);
            #endregion

            #region WorkInfosPast
            UpdateTabPastWorkInfo(CurrentUser.Accounts);
            #endregion

            #region FavouritesInfo
            // The favourites filler reads FacebookAccount directly, so it runs only when "fb"
            // exists.
            if (this.CurrentUser.Accounts.ContainsKey("fb"))
                UpdateTabFavouritesInfo();
            #endregion

            // Runs after every filler, because it takes the heights they left in the panels.
            HeightCalculation();

            #region tabConnection
            // The connections page is hidden at this point.
            tabControl.TabPages[5].PageVisible = false;
            #endregion

            #region tabFavourites
            // Favourites, connections, groups and albums all depend on the Facebook account, so a
            // contact without one loses pages 4 to 7.
            if (!this.CurrentUser.Accounts.ContainsKey("fb"))
            {
                tabControl.TabPages[4].PageVisible = false;
                tabControl.TabPages[5].PageVisible = false;
                tabControl.TabPages[6].PageVisible = false;
                tabControl.TabPages[7].PageVisible = false;
            }
            #endregion

            #region StandardInfo
            // With no standard page filled, the first visible one of the connections, albums and
            // groups pages is refreshed. Page 5 is hidden above, so this checks albums, then
            // groups.
            if (StandardInfoCount == 0)
            {
                if (tabControl.TabPages[5].PageVisible == true)
                {
                    UpdateTabConnections();
                }
                else if (tabControl.TabPages[7].PageVisible == true)
                {
                    UpdateTabAlbums();
                }
                else if (tabControl.TabPages[6].PageVisible == true)
                {
                    UpdateTabGroups();
                }
            }
            #endregion

            this.Visible = true;
            this.BringToFront();

            // Puts the tab control back in case the null path removed it on an earlier call.
            this.Controls.Add(tabControl);
            this.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // Docking fills the parent; the height set by HeightCalculation is still available
            // through RecommendedHeight.
            this.Dock = DockStyle.Fill;
            // These last lines hide the connections, groups and albums pages once filling is done.
            tabControl.TabPages[5].PageVisible = false;
            tabControl.TabPages[6].PageVisible = false;
            tabControl.TabPages[7].PageVisible = false;
        }
        #endregion
    }
}
