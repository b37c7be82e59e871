namespace EmailModule.Res
{
    /// <summary>The strings of the e-mail module (resource class of Strings.resx).</summary>
    public class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("EmailModule.Res.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to No.</summary>
        public static string BOOL_FALSE { get { return ResourceManager.GetString("BOOL_FALSE", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Yes.</summary>
        public static string BOOL_TRUE { get { return ResourceManager.GetString("BOOL_TRUE", resourceCulture); } }

        /// <summary>Looks up a localized string similar to No category.</summary>
        public static string CAT_NOCAT { get { return ResourceManager.GetString("CAT_NOCAT", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Copy.</summary>
        public static string COPY { get { return ResourceManager.GetString("COPY", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Delete the account?.</summary>
        public static string DELETE_ACCOUNT { get { return ResourceManager.GetString("DELETE_ACCOUNT", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Delete all mails of this account on the server now?.</summary>
        public static string DELETE_ALLMAILSFROMSERVER { get { return ResourceManager.GetString("DELETE_ALLMAILSFROMSERVER", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Delete the IMAP folder with all its mails?.</summary>
        public static string DELETE_IMAPFOLDER { get { return ResourceManager.GetString("DELETE_IMAPFOLDER", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Delete the folder with all its mails?.</summary>
        public static string DELETE_LOCALFOLDER { get { return ResourceManager.GetString("DELETE_LOCALFOLDER", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Account: .</summary>
        public static string ERR_ACCOUNT { get { return ResourceManager.GetString("ERR_ACCOUNT", resourceCulture); } }

        /// <summary>Looks up a localized string similar to No connection to the IMAP server..</summary>
        public static string ERR_IMAPCONN { get { return ResourceManager.GetString("ERR_IMAPCONN", resourceCulture); } }

        /// <summary>Looks up a localized string similar to A folder of this name exists already..</summary>
        public static string ERR_IMAPFOLDEREXISTS { get { return ResourceManager.GetString("ERR_IMAPFOLDEREXISTS", resourceCulture); } }

        /// <summary>Looks up a localized string similar to The login failed..</summary>
        public static string ERR_LOGIN { get { return ResourceManager.GetString("ERR_LOGIN", resourceCulture); } }

        /// <summary>Looks up a localized string similar to The server said:.</summary>
        public static string ERR_MESSAGE { get { return ResourceManager.GetString("ERR_MESSAGE", resourceCulture); } }

        /// <summary>Looks up a localized string similar to The mail could not be sent..</summary>
        public static string ERR_SEND { get { return ResourceManager.GetString("ERR_SEND", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Archive.</summary>
        public static string FOL_ARCHIVE { get { return ResourceManager.GetString("FOL_ARCHIVE", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Drafts.</summary>
        public static string FOL_CONCEPT { get { return ResourceManager.GetString("FOL_CONCEPT", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Inbox.</summary>
        public static string FOL_INBOX { get { return ResourceManager.GetString("FOL_INBOX", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Local folders.</summary>
        public static string FOL_LOCALFOLDERS { get { return ResourceManager.GetString("FOL_LOCALFOLDERS", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Outbox.</summary>
        public static string FOL_OUTBOX { get { return ResourceManager.GetString("FOL_OUTBOX", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Sent.</summary>
        public static string FOL_SENT { get { return ResourceManager.GetString("FOL_SENT", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Trash.</summary>
        public static string FOL_TRASH { get { return ResourceManager.GetString("FOL_TRASH", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Friday.</summary>
        public static string GROUP_FRIDAY { get { return ResourceManager.GetString("GROUP_FRIDAY", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Last week.</summary>
        public static string GROUP_LASTWEEK { get { return ResourceManager.GetString("GROUP_LASTWEEK", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Monday.</summary>
        public static string GROUP_MONDAY { get { return ResourceManager.GetString("GROUP_MONDAY", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Older.</summary>
        public static string GROUP_OLD { get { return ResourceManager.GetString("GROUP_OLD", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Saturday.</summary>
        public static string GROUP_SATURDAY { get { return ResourceManager.GetString("GROUP_SATURDAY", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Sunday.</summary>
        public static string GROUP_SUNDAY { get { return ResourceManager.GetString("GROUP_SUNDAY", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Three weeks ago.</summary>
        public static string GROUP_THREEWEEKS { get { return ResourceManager.GetString("GROUP_THREEWEEKS", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Thursday.</summary>
        public static string GROUP_THURSDAY { get { return ResourceManager.GetString("GROUP_THURSDAY", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Today.</summary>
        public static string GROUP_TODAY { get { return ResourceManager.GetString("GROUP_TODAY", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Tuesday.</summary>
        public static string GROUP_TUESDAY { get { return ResourceManager.GetString("GROUP_TUESDAY", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Two weeks ago.</summary>
        public static string GROUP_TWOWEEKS { get { return ResourceManager.GetString("GROUP_TWOWEEKS", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Wednesday.</summary>
        public static string GROUP_WEDNESDAY { get { return ResourceManager.GetString("GROUP_WEDNESDAY", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Yesterday.</summary>
        public static string GROUP_YESTERDAY { get { return ResourceManager.GetString("GROUP_YESTERDAY", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Deleting mails ....</summary>
        public static string IMAP_DELETEMAILS { get { return ResourceManager.GetString("IMAP_DELETEMAILS", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Loading the mails of {0} ....</summary>
        public static string IMAP_LOADHEADERS { get { return ResourceManager.GetString("IMAP_LOADHEADERS", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Loading the mail ....</summary>
        public static string IMAP_LOADMAIL { get { return ResourceManager.GetString("IMAP_LOADMAIL", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Moving mails ....</summary>
        public static string IMAP_MOVEMAILS { get { return ResourceManager.GetString("IMAP_MOVEMAILS", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Import.</summary>
        public static string IMPORT_FOLDER_NAME { get { return ResourceManager.GetString("IMPORT_FOLDER_NAME", resourceCulture); } }

        /// <summary>Looks up a localized string similar to This folder can not be deleted..</summary>
        public static string MSG_DELETESPECIAL { get { return ResourceManager.GetString("MSG_DELETESPECIAL", resourceCulture); } }

        /// <summary>Looks up a localized string similar to The folder has subfolders. Delete them too?.</summary>
        public static string MSG_IMAPCHILDS { get { return ResourceManager.GetString("MSG_IMAPCHILDS", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Delete folder.</summary>
        public static string MSG_IMAPCHILDS_CAPTION { get { return ResourceManager.GetString("MSG_IMAPCHILDS_CAPTION", resourceCulture); } }

        /// <summary>Looks up a localized string similar to The mails can not be moved there..</summary>
        public static string MSG_NOMOVE { get { return ResourceManager.GetString("MSG_NOMOVE", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Date:.</summary>
        public static string PRINT_DATE { get { return ResourceManager.GetString("PRINT_DATE", resourceCulture); } }

        /// <summary>Looks up a localized string similar to From:.</summary>
        public static string PRINT_FROM { get { return ResourceManager.GetString("PRINT_FROM", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Subject:.</summary>
        public static string PRINT_SUBJECT { get { return ResourceManager.GetString("PRINT_SUBJECT", resourceCulture); } }

        /// <summary>Looks up a localized string similar to To:.</summary>
        public static string PRINT_TO { get { return ResourceManager.GetString("PRINT_TO", resourceCulture); } }

        /// <summary>Looks up a localized string similar to {0} asks for a read receipt. Send it?.</summary>
        public static string RECEIPT_TEXT { get { return ResourceManager.GetString("RECEIPT_TEXT", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Read: {0}.</summary>
        public static string RESPONSE_SUBJECT { get { return ResourceManager.GetString("RESPONSE_SUBJECT", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Your mail&lt;br/&gt;&lt;br/&gt;To: {0}&lt;br/&gt;Subject: {1}&lt;br/&gt;Sent: {2}&lt;br/&gt;&lt;br/&gt;was read on {3}..</summary>
        public static string RESPONSE_TEXT { get { return ResourceManager.GetString("RESPONSE_TEXT", resourceCulture); } }

        /// <summary>Looks up a localized string similar to E-mail (*.eml)|*.eml.</summary>
        public static string SAVEFILEDIALOG_FILTER { get { return ResourceManager.GetString("SAVEFILEDIALOG_FILTER", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Sending ....</summary>
        public static string SEND { get { return ResourceManager.GetString("SEND", resourceCulture); } }

        /// <summary>Looks up a localized string similar to This is no valid e-mail address..</summary>
        public static string VAL_ADDRESSNOTVALID { get { return ResourceManager.GetString("VAL_ADDRESSNOTVALID", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Please enter a folder name..</summary>
        public static string VAL_EMPTYFOLDERNAME { get { return ResourceManager.GetString("VAL_EMPTYFOLDERNAME", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Please enter a number of minutes..</summary>
        public static string VAL_INTERVALNOTVALID { get { return ResourceManager.GetString("VAL_INTERVALNOTVALID", resourceCulture); } }

        /// <summary>Looks up a localized string similar to Please enter a port number (1-65535)..</summary>
        public static string VAL_PORTNOTVALID { get { return ResourceManager.GetString("VAL_PORTNOTVALID", resourceCulture); } }
    }
}
