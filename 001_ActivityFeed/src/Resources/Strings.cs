/*
 * Exposes the feed's localized texts as static properties backed by one lazily built
 * ResourceManager over this assembly's embedded Strings resources. Every property looks its text
 * up again on each read, passing the current Culture, so nothing is cached per text. Setting
 * Culture changes all later reads, while texts already copied into controls keep their old
 * language. A null Culture makes the manager use the thread's current UI culture, and a key
 * missing from every culture yields null.
 */
using System.Globalization;
using System.Resources;

namespace ActivityFeed.Resources
{
    /// <summary>
    /// The feed's texts, read from Strings.resx.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// Built on the first read of ResourceManager and kept for the life of the process; nothing
        /// resets it.
        /// </summary>
        static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ActivityFeed.Resources.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Null until a caller sets it; every getter below passes it straight to GetString.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property's name equals the key it passes, so renaming only the property or only the
        /// resource entry makes that getter return null.
        /// </summary>
        internal static string APPLICATIONNAME_FACEBOOK { get { return ResourceManager.GetString("APPLICATIONNAME_FACEBOOK", Culture); } }
        internal static string ATTACHMENT_ERROR_SELECTALBUM { get { return ResourceManager.GetString("ATTACHMENT_ERROR_SELECTALBUM", Culture); } }
        internal static string BIRTHDAY { get { return ResourceManager.GetString("BIRTHDAY", Culture); } }
        /// <summary>
        /// The numbered keys are two separate resources; nothing here joins them into one text.
        /// </summary>
        internal static string BROWSER_CANNOT_ESTABLISH_CONNECTION_1 { get { return ResourceManager.GetString("BROWSER_CANNOT_ESTABLISH_CONNECTION_1", Culture); } }
        internal static string BROWSER_CANNOT_ESTABLISH_CONNECTION_2 { get { return ResourceManager.GetString("BROWSER_CANNOT_ESTABLISH_CONNECTION_2", Culture); } }
        internal static string BROWSER_LASTUPDATEAT { get { return ResourceManager.GetString("BROWSER_LASTUPDATEAT", Culture); } }
        internal static string BROWSER_MENU_APP { get { return ResourceManager.GetString("BROWSER_MENU_APP", Culture); } }
        /// <summary>
        /// Used as the title of the comment form's window.
        /// </summary>
        internal static string BROWSER_MENU_COMMENTS { get { return ResourceManager.GetString("BROWSER_MENU_COMMENTS", Culture); } }
        internal static string BROWSER_MENU_FBLINKS { get { return ResourceManager.GetString("BROWSER_MENU_FBLINKS", Culture); } }
        internal static string BROWSER_MENU_FBNOTES { get { return ResourceManager.GetString("BROWSER_MENU_FBNOTES", Culture); } }
        internal static string BROWSER_MENU_FBPHOTOS { get { return ResourceManager.GetString("BROWSER_MENU_FBPHOTOS", Culture); } }
        internal static string BROWSER_MENU_FBSTATUS { get { return ResourceManager.GetString("BROWSER_MENU_FBSTATUS", Culture); } }
        internal static string BROWSER_MENU_FBVIDEOS { get { return ResourceManager.GetString("BROWSER_MENU_FBVIDEOS", Culture); } }
        internal static string BROWSER_MENU_FBWALLTOWALL { get { return ResourceManager.GetString("BROWSER_MENU_FBWALLTOWALL", Culture); } }
        internal static string BROWSER_MENU_GROUPS { get { return ResourceManager.GetString("BROWSER_MENU_GROUPS", Culture); } }
        internal static string BROWSER_MENU_LICONNECTIONS { get { return ResourceManager.GetString("BROWSER_MENU_LICONNECTIONS", Culture); } }
        internal static string BROWSER_MENU_LIPROFILE { get { return ResourceManager.GetString("BROWSER_MENU_LIPROFILE", Culture); } }
        internal static string BROWSER_MENU_LIRECOMMENDATION { get { return ResourceManager.GetString("BROWSER_MENU_LIRECOMMENDATION", Culture); } }
        internal static string BROWSER_MENU_LISTATUS { get { return ResourceManager.GetString("BROWSER_MENU_LISTATUS", Culture); } }
        internal static string BROWSER_NO_ACTIVITIES_TO_DISPLAY { get { return ResourceManager.GetString("BROWSER_NO_ACTIVITIES_TO_DISPLAY", Culture); } }
        internal static string BROWSER_UPDATING_ACTIVITIES { get { return ResourceManager.GetString("BROWSER_UPDATING_ACTIVITIES", Culture); } }
        internal static string BROWSER_UPDATING_CONTACTLIST { get { return ResourceManager.GetString("BROWSER_UPDATING_CONTACTLIST", Culture); } }
        /// <summary>
        /// Caption of every error box in the comment and status forms, including the empty-text
        /// warnings.
        /// </summary>
        internal static string FAILURE { get { return ResourceManager.GetString("FAILURE", Culture); } }
        internal static string INTERACTIONFORM_SUBJECTNULLVALUE_LINK_MESSAGE { get { return ResourceManager.GetString("INTERACTIONFORM_SUBJECTNULLVALUE_LINK_MESSAGE", Culture); } }
        /// <summary>
        /// The comment form uses it twice: as the empty memo's prompt and as the text of the
        /// empty-comment warning.
        /// </summary>
        internal static string INTERACTIONFORM_SUBJECTNULLVALUE_MESSAGE { get { return ResourceManager.GetString("INTERACTIONFORM_SUBJECTNULLVALUE_MESSAGE", Culture); } }
        internal static string INTERACTIONFORM_SUBJECTNULLVALUE_NOTE_TITLE { get { return ResourceManager.GetString("INTERACTIONFORM_SUBJECTNULLVALUE_NOTE_TITLE", Culture); } }
        internal static string INTERACTIONFORM_SUBJECTNULLVALUE_PHOTO_TITLE { get { return ResourceManager.GetString("INTERACTIONFORM_SUBJECTNULLVALUE_PHOTO_TITLE", Culture); } }
        internal static string INTERACTIONFORM_SUBJECTNULLVALUE_PUBLISH_MESSAGE { get { return ResourceManager.GetString("INTERACTIONFORM_SUBJECTNULLVALUE_PUBLISH_MESSAGE", Culture); } }
        /// <summary>
        /// The status form uses it the same two ways: as the empty memo's prompt and as the
        /// empty-status warning.
        /// </summary>
        internal static string INTERACTIONFORM_SUBJECTNULLVALUE_STATUS { get { return ResourceManager.GetString("INTERACTIONFORM_SUBJECTNULLVALUE_STATUS", Culture); } }
        internal static string INTERESTS { get { return ResourceManager.GetString("INTERESTS", Culture); } }
        /// <summary>
        /// Like every other getter, these caption properties hold no logic; any placeholders in the
        /// texts are filled by whoever formats them.
        /// </summary>
        internal static string LIITEM_CAPTION_CCEM_JOINEDLINKEDIN { get { return ResourceManager.GetString("LIITEM_CAPTION_CCEM_JOINEDLINKEDIN", Culture); } }
        internal static string LIITEM_CAPTION_CONN { get { return ResourceManager.GetString("LIITEM_CAPTION_CONN", Culture); } }
        internal static string LIITEM_CAPTION_JGRP_JOINDTHEGROUP { get { return ResourceManager.GetString("LIITEM_CAPTION_JGRP_JOINDTHEGROUP", Culture); } }
        internal static string LIITEM_CAPTION_PICU_UPDATEDTHEPICTURE { get { return ResourceManager.GetString("LIITEM_CAPTION_PICU_UPDATEDTHEPICTURE", Culture); } }
        internal static string LIITEM_CAPTION_PREC_SENTARECOMMENDATIONTO { get { return ResourceManager.GetString("LIITEM_CAPTION_PREC_SENTARECOMMENDATIONTO", Culture); } }
        internal static string LIITEM_CAPTION_PREC_WASRECOMMENDEDBY { get { return ResourceManager.GetString("LIITEM_CAPTION_PREC_WASRECOMMENDEDBY", Culture); } }
        internal static string LIITEM_CAPTION_PROF_CHANGEDTHEHEADLINE { get { return ResourceManager.GetString("LIITEM_CAPTION_PROF_CHANGEDTHEHEADLINE", Culture); } }
        internal static string LIITEM_CAPTION_PROF_CHANGEDTHEPROFILE { get { return ResourceManager.GetString("LIITEM_CAPTION_PROF_CHANGEDTHEPROFILE", Culture); } }
        internal static string LIITEM_CAPTION_PROF_HASANEWPOSITION { get { return ResourceManager.GetString("LIITEM_CAPTION_PROF_HASANEWPOSITION", Culture); } }
        internal static string LIITEM_CAPTION_STAT_UPDATEDTHESTATUS { get { return ResourceManager.GetString("LIITEM_CAPTION_STAT_UPDATEDTHESTATUS", Culture); } }
        internal static string LIITEM_CAPTION_SVPR_SENTARECOMMENDATIONTOYOU { get { return ResourceManager.GetString("LIITEM_CAPTION_SVPR_SENTARECOMMENDATIONTOYOU", Culture); } }
        internal static string MAILBOX_LI_INSERT_SUBJECT { get { return ResourceManager.GetString("MAILBOX_LI_INSERT_SUBJECT", Culture); } }
        internal static string MAXIMUMIMAGE_FILESIZE { get { return ResourceManager.GetString("MAXIMUMIMAGE_FILESIZE", Culture); } }
        internal static string MESSAGES_NOSUBJECT { get { return ResourceManager.GetString("MESSAGES_NOSUBJECT", Culture); } }
        internal static string NOT_CONNECTED { get { return ResourceManager.GetString("NOT_CONNECTED", Culture); } }
        internal static string PHOTOSTRING { get { return ResourceManager.GetString("PHOTOSTRING", Culture); } }
        /// <summary>
        /// A separate key from PUBLISHING_TO_X_FAILED; the comment and status forms use only the X
        /// variant.
        /// </summary>
        internal static string PUBLISHING_TO_FACEBOOK_FAILED { get { return ResourceManager.GetString("PUBLISHING_TO_FACEBOOK_FAILED", Culture); } }
        /// <summary>
        /// A format string with one placeholder. The comment form fills it with the network's Name,
        /// and the status form with a comma-joined list such as "Facebook, Twitter".
        /// </summary>
        internal static string PUBLISHING_TO_X_FAILED { get { return ResourceManager.GetString("PUBLISHING_TO_X_FAILED", Culture); } }
        /// <summary>
        /// The PUBLISH_TEXT_* texts are the status form's titles: LI and TW for a single matching
        /// key, ALL otherwise. FB is never chosen there, because a single "fb" key also gets ALL.
        /// </summary>
        internal static string PUBLISH_TEXT_ALL { get { return ResourceManager.GetString("PUBLISH_TEXT_ALL", Culture); } }
        internal static string PUBLISH_TEXT_FB { get { return ResourceManager.GetString("PUBLISH_TEXT_FB", Culture); } }
        internal static string PUBLISH_TEXT_LI { get { return ResourceManager.GetString("PUBLISH_TEXT_LI", Culture); } }
        internal static string PUBLISH_TEXT_TW { get { return ResourceManager.GetString("PUBLISH_TEXT_TW", Culture); } }
        /// <summary>
        /// Also used as a search term. The status form picks the success caption only when its
        /// composed message contains this text, so that caption depends on this text occurring
        /// inside the formatted success line.
        /// </summary>
        internal static string SUCCESS { get { return ResourceManager.GetString("SUCCESS", Culture); } }
        internal static string SUCCESSFULLY_PUBLISHED_TO { get { return ResourceManager.GetString("SUCCESSFULLY_PUBLISHED_TO", Culture); } }
        /// <summary>
        /// The key keeps this spelling and must match the .resx entry letter for letter. The status
        /// form formats it with the comma-joined names of the networks that took the status.
        /// </summary>
        internal static string SUCESSFULLY_PUBLISHED_TO_X { get { return ResourceManager.GetString("SUCESSFULLY_PUBLISHED_TO_X", Culture); } }
        internal static string USERINFOFORM_NOALBUMS { get { return ResourceManager.GetString("USERINFOFORM_NOALBUMS", Culture); } }
        internal static string USERINFOFORM_NOGROUPS { get { return ResourceManager.GetString("USERINFOFORM_NOGROUPS", Culture); } }
        internal static string USERINFOFORM_SETASBIRTHDAY { get { return ResourceManager.GetString("USERINFOFORM_SETASBIRTHDAY", Culture); } }
        internal static string USERINFOFORM_SETASIMAGE { get { return ResourceManager.GetString("USERINFOFORM_SETASIMAGE", Culture); } }
        internal static string USERINFOFORM_UPDATINGALBUMS { get { return ResourceManager.GetString("USERINFOFORM_UPDATINGALBUMS", Culture); } }
        internal static string USERINFOFORM_UPDATINGGROUPS { get { return ResourceManager.GetString("USERINFOFORM_UPDATINGGROUPS", Culture); } }
        /// <summary>
        /// The tab texts are resolved one by one, each against whatever Culture holds at the moment
        /// it is read.
        /// </summary>
        internal static string USERINFOTAB_ABOUT_ME { get { return ResourceManager.GetString("USERINFOTAB_ABOUT_ME", Culture); } }
        internal static string USERINFOTAB_ALBUM_INFO { get { return ResourceManager.GetString("USERINFOTAB_ALBUM_INFO", Culture); } }
        internal static string USERINFOTAB_BOOKS { get { return ResourceManager.GetString("USERINFOTAB_BOOKS", Culture); } }
        internal static string USERINFOTAB_CURRENTJOB { get { return ResourceManager.GetString("USERINFOTAB_CURRENTJOB", Culture); } }
        internal static string USERINFOTAB_EDUCATION_INFO { get { return ResourceManager.GetString("USERINFOTAB_EDUCATION_INFO", Culture); } }
        internal static string USERINFOTAB_FAVOURITES { get { return ResourceManager.GetString("USERINFOTAB_FAVOURITES", Culture); } }
        internal static string USERINFOTAB_INDUSTRY { get { return ResourceManager.GetString("USERINFOTAB_INDUSTRY", Culture); } }
        internal static string USERINFOTAB_MOVIES { get { return ResourceManager.GetString("USERINFOTAB_MOVIES", Culture); } }
        internal static string USERINFOTAB_MUSIC { get { return ResourceManager.GetString("USERINFOTAB_MUSIC", Culture); } }
        internal static string USERINFOTAB_MUTUAL { get { return ResourceManager.GetString("USERINFOTAB_MUTUAL", Culture); } }
        internal static string USERINFOTAB_PASTJOB { get { return ResourceManager.GetString("USERINFOTAB_PASTJOB", Culture); } }
        internal static string USERINFOTAB_PERSONAL { get { return ResourceManager.GetString("USERINFOTAB_PERSONAL", Culture); } }
        internal static string USERINFOTAB_QUOTES { get { return ResourceManager.GetString("USERINFOTAB_QUOTES", Culture); } }
        internal static string USERINFOTAB_SPECIALITIES { get { return ResourceManager.GetString("USERINFOTAB_SPECIALITIES", Culture); } }
        internal static string USERINFOTAB_TV { get { return ResourceManager.GetString("USERINFOTAB_TV", Culture); } }
        internal static string USERINFO_CONTROL_NO_INFORMATION1 { get { return ResourceManager.GetString("USERINFO_CONTROL_NO_INFORMATION1", Culture); } }
        internal static string USERINFO_CONTROL_NO_INFORMATION2 { get { return ResourceManager.GetString("USERINFO_CONTROL_NO_INFORMATION2", Culture); } }
        /// <summary>
        /// Any of these texts that a caller passes to string.Format as the format must exist in the
        /// resources: a missing key returns null, and string.Format then throws
        /// ArgumentNullException.
        /// </summary>
        internal static string USERINFO_EDU_TILL_YEAR { get { return ResourceManager.GetString("USERINFO_EDU_TILL_YEAR", Culture); } }
        internal static string USERINFO_WORK_CURRENTJOB_SINCE { get { return ResourceManager.GetString("USERINFO_WORK_CURRENTJOB_SINCE", Culture); } }
    }
}
