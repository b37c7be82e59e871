/*
 * Settings dialog that copies the values held in Base.UserOptions into its editors when it loads,
 * lets the user change them, and writes them back through SaveValues, which ends by calling
 * Base.UserOptions.SaveUserSettings. Save writes without closing, OK saves and then closes, and
 * Cancel closes without writing. The defaults button only refills the editors from an XML file, so
 * nothing is kept until the user saves. Changing a length or comment spinner ticks its matching
 * check box, so the order in which values are assigned decides which check box state wins.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ActivityFeed.Forms
{
    public partial class UserOptionsForm : DevExpress.XtraEditors.XtraForm
    {
        public UserOptionsForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the size applied from resources is used for
            // centring.
            CenterToScreen();
        }

        private void UserOptionsForm_Load(object sender, EventArgs e)
        {
            UpdateValues();
        }

        /// <summary>
        /// Each assignment below can raise an editor's EditValueChanged handler, so the order of
        /// the lines matters.
        /// </summary>
        private void UpdateValues()
        {
            // Activity Display
            speDescriptionLength.Value = Base.UserOptions.DESCRIPTIONLENGTH;
            speMessageLength.Value = Base.UserOptions.MESSAGELENGTH;
            teDateTimeFormat.Text = Base.UserOptions.DISPLAYDATETIMEFORMAT;
            speMaxCommentDays.Value = Base.UserOptions.MAXCOMMENTDAYS;
            speMaxCommentCount.Value = Base.UserOptions.MAXCOMMENTCOUNT;
            speMaxActivityDays.Value = Base.UserOptions.MAXACTIVITYDAYS;
            // These check boxes are set after the spinners on purpose: setting speMessageLength or
            // speDescriptionLength can tick these boxes through their handlers, and assigning the
            // stored flag afterwards keeps the saved value.
            cbShortenMessage.Checked = Base.UserOptions.SHORTENMESSAGE;
            cbShortenDescription.Checked = Base.UserOptions.SHORTENDESCRIPTION;
            // The option stores "hide", while the box shows "show", so the value is inverted both
            // here and in SaveValues.
            cbShowPageComments.Checked = !Base.UserOptions.HIDEPAGECOMMENTS;
            // Set after the two comment spinners for the same reason, because their handlers tick
            // this box.
            cbShowComments.Checked = Base.UserOptions.SHOWCOMMENTS;
            cbCacheCommentUserPics.Checked = Base.UserOptions.CACHECOMMENTUSERPICS;
            cbShowPageActivities.Checked = Base.UserOptions.SHOWPAGEACTIVITIES;
            // The stored integer is used directly as the index into the three radio items.
            rgShowOwnActivities.SelectedIndex = Base.UserOptions.SHOWOWNACTIVITIES;
            // Writes straight to Base.UserOptions when the form opens, recording whether page
            // comments were hidden at that moment; this runs even if the dialog is later
            // cancelled.
            Base.UserOptions.PAGECOMMENTSWHEREHIDDEN = Base.UserOptions.HIDEPAGECOMMENTS;
            speMaxActivities.Value = Base.UserOptions.MAXACTIVITIES;

            // Performance
            cbAlwaysFullContactList.Checked = Base.UserOptions.ALWAYSFULLCONTACTLISTUPDATE;
            cbSortActivitiesByLatestComment.Checked = Base.UserOptions.SORTACTIVITIESBYLATESTCOMMENT;

            // StartUp
            cbAutoConnectFacebook.Checked = Base.UserOptions.CONNECTONSTARTUPFACEBOOK;
            cbAutoConnectLinkedIn.Checked = Base.UserOptions.CONNECTONSTARTUPLINKEDIN;
            cbAutoConnectTwitter.Checked = Base.UserOptions.CONNECTONSTARTUPTWITTER;
            cbAutoUpdate.Checked = Base.UserOptions.AUTOUPDATE;

            // Session
            cbStoreFacebookSession.Checked = Base.UserOptions.STOREFACEBOOKSESSION;
            cbStoreLinkedInSession.Checked = Base.UserOptions.STORELINKEDINSESSION;
            cbStoreTwitterSession.Checked = Base.UserOptions.STORETWITTERSESSION;

            // Advanced Network Settings
            teNetworkTimeout.Text = Base.UserOptions.NETWORKTIMEOUT.ToString();
        }

        #region Events
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveValues();
        }

        private void SaveValues()
        {
            if (speMaxCommentDays.Value > speMaxActivityDays.Value)
            {
                speMaxCommentDays.Value = speMaxActivityDays.Value;
            }

            // The spinner values are cast to int, which drops any fraction.
            Base.UserOptions.DESCRIPTIONLENGTH = (int)speDescriptionLength.Value;
            Base.UserOptions.MESSAGELENGTH = (int)speMessageLength.Value;
            Base.UserOptions.DISPLAYDATETIMEFORMAT = teDateTimeFormat.Text;
            Base.UserOptions.MAXCOMMENTDAYS = (int)speMaxCommentDays.Value;
            Base.UserOptions.MAXCOMMENTCOUNT = (int)speMaxCommentCount.Value;
            Base.UserOptions.MAXACTIVITYDAYS = (int)speMaxActivityDays.Value;
            Base.UserOptions.SHORTENMESSAGE = cbShortenMessage.Checked;
            Base.UserOptions.SHORTENDESCRIPTION = cbShortenDescription.Checked;
            Base.UserOptions.HIDEPAGECOMMENTS = !cbShowPageComments.Checked;

            if ((!Base.UserOptions.HIDEPAGECOMMENTS) && (Base.UserOptions.PAGECOMMENTSWHEREHIDDEN))
            {
                Base.UserOptions.PAGECOMMENTSWHEREHIDDEN = true;
            }

            Base.UserOptions.SHOWCOMMENTS = cbShowComments.Checked;
            Base.UserOptions.CACHECOMMENTUSERPICS = cbCacheCommentUserPics.Checked;
            Base.UserOptions.SHOWPAGEACTIVITIES = cbShowPageActivities.Checked;
            Base.UserOptions.SHOWOWNACTIVITIES = rgShowOwnActivities.SelectedIndex;
            Base.UserOptions.MAXACTIVITIES = (int)speMaxActivities.Value;
            Base.UserOptions.ALWAYSFULLCONTACTLISTUPDATE = cbAlwaysFullContactList.Checked;
            Base.UserOptions.SORTACTIVITIESBYLATESTCOMMENT = cbSortActivitiesByLatestComment.Checked;
            Base.UserOptions.CONNECTONSTARTUPFACEBOOK = cbAutoConnectFacebook.Checked;
            Base.UserOptions.CONNECTONSTARTUPLINKEDIN = cbAutoConnectLinkedIn.Checked;
            Base.UserOptions.CONNECTONSTARTUPTWITTER = cbAutoConnectTwitter.Checked;
            Base.UserOptions.AUTOUPDATE = cbAutoUpdate.Checked;
            Base.UserOptions.STOREFACEBOOKSESSION = cbStoreFacebookSession.Checked;
            Base.UserOptions.STORELINKEDINSESSION = cbStoreLinkedInSession.Checked;
            Base.UserOptions.STORETWITTERSESSION = cbStoreTwitterSession.Checked;
            // Values under 1000 are raised to 1000, for example 250 is saved as 1000. int.Parse
            // throws on empty or non-numeric text; the fields above are then already changed in
            // memory, but SaveUserSettings is not reached.
            Base.UserOptions.NETWORKTIMEOUT = Math.Max(1000, int.Parse(teNetworkTimeout.Text));
            Base.UserOptions.SaveUserSettings();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closes without saving, but the PAGECOMMENTSWHEREHIDDEN value set at load, or by the
            // defaults, stays in Base.UserOptions.
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // If saving throws, the exception leaves this method before Close, so the dialog stays
            // open.
            btnSave_Click(sender, e);
            Close();
        }

        private void speDescriptionLength_EditValueChanged(object sender, EventArgs e)
        {
            // Editing a length switches shortening on. UpdateValues and ParseXML can raise this
            // handler too.
            cbShortenDescription.Checked = true;
        }

        private void speMessageLength_EditValueChanged(object sender, EventArgs e)
        {
            cbShortenMessage.Checked = true;
        }

        private void speMaxCommentCount_EditValueChanged(object sender, EventArgs e)
        {
            cbShowComments.Checked = true;
        }

        private void speMaxCommentDays_EditValueChanged(object sender, EventArgs e)
        {
            cbShowComments.Checked = true;
        }

        private void btnRequestFacebookPersmissions_Click(object sender, EventArgs e)
        {
            // Calls the Graph API helper directly; no option here is read or changed.
            SocialNetworks.Facebook.Connection.GraphAPI.RequestAllExtendedPermissions();
        }

        private void btnDefaultSettings_Click(object sender, EventArgs e)
        {
            SetStandardValues();
        }

        private void SetStandardValues()
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // With no resolver, the document does not fetch external resources such as DTDs or
            // entities while it loads.
            xmlDoc.XmlResolver = null;
            // The path is relative to Base.Tools.SourcePath. A missing or malformed file throws
            // out of this click handler, and the editors stay unchanged.
            xmlDoc.Load(Path.Combine(Base.Tools.SourcePath, @"config\standardconfig.xml"));

            ParseXML(xmlDoc);
        }

        /// <summary>
        /// Fills the editors from the elements under the document's first node. Each section
        /// element is matched by its exact, case-sensitive name. Unknown names are ignored.
        /// Settings that have no element keep their current editor value. When an element is
        /// repeated, the later one wins.
        /// </summary>
        private void ParseXML(System.Xml.XmlDocument xmlDoc)
        {
            System.Xml.XmlNode rootNode;
            foreach (System.Xml.XmlNode node in xmlDoc.FirstChild)
            {
                rootNode = node;

                #region ActivityDisplay
                if (rootNode.Name.Equals("ActivityDisplay"))
                {
                    foreach (System.Xml.XmlNode childNode in rootNode)
                    {
                        // bool.Parse and int.Parse throw on bad text. Any values assigned before
                        // the bad element stay in the editors.
                        if (childNode.Name.Equals("MAXACTIVITYDAYS")) speMaxActivityDays.Value = int.Parse(childNode.InnerText);
                        if (childNode.Name.Equals("DISPLAYDATETIMEFORMAT")) teDateTimeFormat.Text = childNode.InnerText;
                        if (childNode.Name.Equals("SHORTENMESSAGE")) cbShortenMessage.Checked = bool.Parse(childNode.InnerText);
                        // This can tick cbShortenMessage through its handler. If SHORTENMESSAGE
                        // came earlier in the file, it can be overridden, so the element order in
                        // the file matters. The same applies to DESCRIPTIONLENGTH.
                        if (childNode.Name.Equals("MESSAGELENGTH")) speMessageLength.Value = int.Parse(childNode.InnerText);
                        if (childNode.Name.Equals("SHORTENDESCRIPTION")) cbShortenDescription.Checked = bool.Parse(childNode.InnerText);
                        if (childNode.Name.Equals("DESCRIPTIONLENGTH")) speDescriptionLength.Value = int.Parse(childNode.InnerText);
                        if (childNode.Name.Equals("MAXACTIVITIES")) speMaxActivities.Value = int.Parse(childNode.InnerText);
                        if (childNode.Name.Equals("SHOWOWNACTIVITIES")) rgShowOwnActivities.SelectedIndex = int.Parse(childNode.InnerText);
                        if (childNode.Name.Equals("SORTACTIVITIESBYLATESTCOMMENT")) cbSortActivitiesByLatestComment.Checked = bool.Parse(childNode.InnerText);
                    }
                }
                #endregion

                #region Comment
                if (rootNode.Name.Equals("Comment"))
                {
                    foreach (System.Xml.XmlNode childNode in rootNode)
                    {
                        if (childNode.Name.Equals("SHOWCOMMENTS")) cbShowComments.Checked = bool.Parse(childNode.InnerText);
                        if (childNode.Name.Equals("CACHECOMMENTUSERPICS")) cbCacheCommentUserPics.Checked = bool.Parse(childNode.InnerText);
                        // Setting either comment spinner ticks cbShowComments, so SHOWCOMMENTS has
                        // the last word only if its element comes after these in the file.
                        if (childNode.Name.Equals("MAXCOMMENTDAYS")) speMaxCommentDays.Value = int.Parse(childNode.InnerText);
                        if (childNode.Name.Equals("MAXCOMMENTCOUNT")) speMaxCommentCount.Value = int.Parse(childNode.InnerText);
                    }
                }
                #endregion

                #region FanPage
                if (rootNode.Name.Equals("FanPage"))
                {
                    foreach (System.Xml.XmlNode childNode in rootNode)
                    {
                        if (childNode.Name.Equals("SHOWPAGEACTIVITIES")) cbShowPageActivities.Checked = bool.Parse(childNode.InnerText);
                        // The file stores the "hide" flag, so it is inverted for the "show" box.
                        if (childNode.Name.Equals("HIDEPAGECOMMENTS")) cbShowPageComments.Checked = !bool.Parse(childNode.InnerText);
                        // Unlike the other entries, this one writes to Base.UserOptions right away
                        // instead of to an editor.
                        if (childNode.Name.Equals("PAGECOMMENTSWHEREHIDDEN")) Base.UserOptions.PAGECOMMENTSWHEREHIDDEN = bool.Parse(childNode.InnerText);
                    }
                }
                #endregion

                #region Startup
                if (rootNode.Name.Equals("Startup"))
                {
                    foreach (System.Xml.XmlNode childNode in rootNode)
                    {
                        if (childNode.Name.Equals("CONNECTONSTARTUPFACEBOOK")) cbAutoConnectFacebook.Checked = bool.Parse(childNode.InnerText);
                        if (childNode.Name.Equals("CONNECTONSTARTUPLINKEDIN")) cbAutoConnectLinkedIn.Checked = bool.Parse(childNode.InnerText);
                        if (childNode.Name.Equals("CONNECTONSTARTUPTWITTER")) cbAutoConnectTwitter.Checked = bool.Parse(childNode.InnerText);
                        if (childNode.Name.Equals("AUTOUPDATE")) cbAutoUpdate.Checked = bool.Parse(childNode.InnerText);
                    }
                }
                #endregion

                #region Performance
                if (rootNode.Name.Equals("Performance"))
                {
                    foreach (System.Xml.XmlNode childNode in rootNode)
                    {
                        if (childNode.Name.Equals("ALWAYSFULLCONTACTLISTUPDATE")) cbAlwaysFullContactList.Checked = bool.Parse(childNode.InnerText);
                    }
                }
                #endregion

                #region Session
                if (rootNode.Name.Equals("Session"))
                {
                    foreach (System.Xml.XmlNode childNode in rootNode)
                    {
                        if (childNode.Name.Equals("STOREFACEBOOKSESSION")) cbStoreFacebookSession.Checked = bool.Parse(childNode.InnerText);
                        if (childNode.Name.Equals("STORELINKEDINSESSION")) cbStoreLinkedInSession.Checked = bool.Parse(childNode.InnerText);
                        if (childNode.Name.Equals("STORETWITTERSESSION")) cbStoreTwitterSession.Checked = bool.Parse(childNode.InnerText);
                    }
                }
                #endregion

                #region AdvancedNetworkSettings
                if (rootNode.Name.Equals("AdvancedNetworkSettings"))
                {
                    foreach (System.Xml.XmlNode childNode in rootNode)
                    {
                        // Raw text is assigned. The EditValueChanged handler raises values under
                        // 1000 when the box lacks focus, and SaveValues parses the text later.
                        if (childNode.Name.Equals("NETWORKTIMEOUT")) teNetworkTimeout.Text = childNode.InnerText;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Enforces a minimum of 1000 on values set from code, e.g. 250 becomes 1000. Values
        /// typed by the user are raised to the minimum on save. Rewriting Text raises this event
        /// again, but 1000 passes the check, so it does not loop. Empty or non-numeric text is
        /// left as it is.
        /// </summary>
        private void teNetworkTimeout_EditValueChanged(object sender, EventArgs e)
        {
            int timeout;
            if (!teNetworkTimeout.ContainsFocus && int.TryParse(teNetworkTimeout.Text, out timeout) && timeout < 1000)
            {
                teNetworkTimeout.Text = 1000.ToString();
            }
        }

        private void UserOptionsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void btnClearCache_Click(object sender, EventArgs e)
        {
            // The flag is set before deleting, so it stays true even if the deletion fails.
            Base.UserOptions.CLEARCACHE = true;
            string cacheFolder = System.IO.Path.Combine(Base.Tools.DataPath, "cache");
            try
            {
                if (Directory.Exists(cacheFolder))
                {
                    // Deletes the cache folder under Base.Tools.DataPath recursively, including
                    // all of its files and subfolders.
                    Directory.Delete(cacheFolder, true);
                }
            }
            catch (Exception ex)
            {
                // The exception is caught and its text discarded, so a failed delete shows nothing
                // to the user.
                ex.ToString();
            }
        }
        #endregion
    }
}
