using System;
using System.Collections.Generic;
using System.IO;
using Rebex.Net;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using EmailModule.Res;
using System.Text.RegularExpressions;

namespace EmailModule
{
    public class Utility
    {
        /// <summary>
        /// checks if a given string can be used as a Windows file name and changes it
        /// </summary>
        /// <param name="orgFileName"></param>
        /// <returns></returns>
        internal static string makeSaveFileName( string orgFileName )
        {
            char[] RemoveChars = Path.GetInvalidFileNameChars();

            foreach ( char ch in RemoveChars )
            {
                orgFileName = orgFileName.Replace( ch, '_' );
            }

            return orgFileName;
        }

        /// <summary>
        /// strips the containing directory of a path
        /// </summary>
        /// <param name="fullPath">the full path</param>
        /// <returns>the last directory in the path</returns>
        internal static string stripFolderName( string fullPath )
        {
            int Start = fullPath.LastIndexOfAny( new[] { '\\', '/' } );
            return ( fullPath.Substring( Start + 1 ) );
        }

        /// <summary>
        /// strips the inner imap directoy structure from the folder path
        /// </summary>
        /// <param name="fullpath">the full path</param>
        /// <param name="eapp">reference to the Email App instance</param>
        /// <returns></returns>
        internal static string stripImapFolderName( string fullpath, EmailApp eapp )
        {
            string Result = fullpath.Substring( eapp.MailDataRoot.Length + 1 );
            int Start = Result.IndexOfAny( new[] { '\\', '/' } );

            // Start is 0 or -1 when no separator follows the account part, so an account folder
            // itself maps to an empty IMAP name.
            if ( Start > 0 )
            {
                // strip the account(checking account) part
                string FolderPath = Result.Substring( Start + 1 );
                // replace the Path delimiters
                FolderPath = FolderPath.Replace( '\\', '/' );
                return FolderPath;
            }
            else
            {
                // folder is a account folder, nothing to be done here
                return ( "" );
            }
        }

        /// <summary>
        /// strips the inner imap directoy structure from the folder path
        /// </summary>
        /// <param name="fullpath">the full path</param>
        /// <param name="eapp">reference to the Email App instance</param>
        /// <returns></returns>
        internal static string stripImapFolderName( string fullpath, EmailApp eapp, MailAccount acc )
        {
            // Same stripping as the overload above, but the separators are rebuilt with the
            // account's own IMAP delimiter, so "INBOX\Sub" becomes "INBOX.Sub" when the delimiter
            // is ".".
            string Result = fullpath.Substring( eapp.MailDataRoot.Length + 1 );
            int Start = Result.IndexOfAny( new[] { '\\', '/' } );

            if ( Start > 0 )
            {
                // strip the account(checking account) part
                string FolderPath = Result.Substring( Start + 1 );
                // replace the Path delimiters
                FolderPath = FolderPath.Replace( "\\", acc.ImapDelimiter ).Replace( "/", acc.ImapDelimiter );
                return FolderPath;
            }
            else
            {
                // folder is a account folder, nothing to be done here
                return ( "" );
            }
        }

        /// <summary>
        /// strips the account number from the file name(mailaccount holder)
        /// </summary>
        /// <param name="completPath">complete path and filename</param>
        /// <returns></returns>
        public static int stripAccountNrFromFileName( string completeFilePath )
        {
            // Only files ending in ".pmac" count as account files; every other file yields -1.
            if ( !completeFilePath.EndsWith( ".pmac" ) )
            {
                // file is no account object
                return ( -1 );
            }

            string file = "";

            int start = completeFilePath.LastIndexOfAny( new[] { '\\', '/' } );
            file = completeFilePath.Substring( start + 1 );
            // Drops the five characters of ".pmac", so "C:\cfg\12.pmac" gives "12".
            file = file.Remove( file.Length - 5, 5 ); // remove .pmac

            try
            {
                // Returns -1 for names that are not whole numbers, e.g. "12a" or a number beyond
                // the int range.
                int AccountNr = int.Parse( file );
                return ( AccountNr );
            }
            catch
            {
                // filename is possibly no number .. weird
                return ( -1 );
            }
        }

        /// <summary>
        /// serializes and binaryformats an object and writes them to a file
        /// </summary>
        /// <param name="theObject">the object to store</param>
        /// <param name="path">the path of the file</param>
        public static void serializeIt( Object theObject, string path )
        {
            // FileMode.Create truncates an existing file, so a failure during Serialize leaves a
            // partial file behind; backItUp and restoreIt exist to recover from that.
            Stream TestFileStream = File.Open( path, FileMode.Create );
            BinaryFormatter BinFormatter = new BinaryFormatter();

            BinFormatter.Serialize( TestFileStream, theObject );
            TestFileStream.Close();
        }

        /// <summary>
        /// deserializes a binary file and returns the object
        /// </summary>
        /// <param name="path">path to the file</param>
        /// <returns>object read from the file</returns>
        public static Object deserializeIt( string path )
        {
            // The stream is closed only if Deserialize succeeds; on an exception the handle stays
            // open until it is collected.
            Stream TestFileStream = File.Open( path, FileMode.Open );
            BinaryFormatter BinFormatter = new BinaryFormatter();

            Object Result = BinFormatter.Deserialize( TestFileStream );
            TestFileStream.Close();

            return Result;
        }

        /// <summary>
        /// saves the given originalFile as a .bak file
        /// </summary>
        /// <param name="path"></param>
        public static void backItUp( string originalPath )
        {
            try
            {
                string BackupPath = originalPath + ".bak";
                // Overwrites any earlier backup; errors are only traced, so callers cannot tell
                // whether a backup exists.
                File.Copy( originalPath, BackupPath, true );
            }
            catch ( Exception ex )
            {
                BLL.Trace.Tracer.WriteLine( "EmailUtility_backItUp(): " + ex.ToString() );
            }
        }

        /// <summary>
        /// restores the .bak file .. overwrites the other file
        /// </summary>
        /// <param name="originalPath"></param>
        public static void restoreIt( string originalPath )
        {
            try
            {
                string BackupFile = originalPath + ".bak";
                // With no backup present, the original file is left untouched.
                if ( File.Exists( BackupFile ) )
                {
                    File.Copy( BackupFile, originalPath, true );
                }
            }
            catch ( Exception ex )
            {
                BLL.Trace.Tracer.WriteLine( "EmailUtility_restoreIt(): " + ex.ToString() );
            }
        }

        /// <summary>
        /// writes a list of new incomming mails to the listup file and 
        /// attaches the items to an existing listup
        /// </summary>
        /// <param name="listup"></param>
        public static void writeListUp( EmailList listup, string folderPath )
        {
            try
            {
                // New mails are appended to an existing listup file instead of replacing it, so
                // repeated calls accumulate until clearListFiles removes the file.
                string PathToListUpFile = Path.Combine( folderPath, "listup.pim" );

                if ( File.Exists( PathToListUpFile ) )
                {
                    EmailList ExistingListUp = (EmailList)deserializeIt( PathToListUpFile );
                    foreach ( Email NewMail in listup.Mails )
                    {
                        ExistingListUp.Mails.Add( NewMail );
                    }

                    serializeIt( ExistingListUp, PathToListUpFile );
                }
                else
                {
                    serializeIt( listup, PathToListUpFile );
                }
            }
            catch ( Exception ex )
            {
                BLL.Trace.Tracer.WriteLine( "EmailUtility_writeListUp(): " + ex.ToString() );
            }
        }

        /// <summary>
        /// checks if any folders exist and loads the folder structure from disk
        /// or creates the folder structure and stores it initially
        /// </summary>
        public static void InitializeFolders( EmailApp eapp )
        {
            // only create new, if file does not exist
            MailFolder RootMailFolder = null;
            // The tree is scanned from disk only when no stored folder file exists; otherwise the
            // stored GUIDs are kept, so folder IDs stay stable across runs.
            if ( !File.Exists( eapp.ConfigFoldersFile ) )
            {
                RootMailFolder = new MailFolder();

                RootMailFolder.ParentFolder = null;
                RootMailFolder.FolderName = "root";
                RootMailFolder.Path = "";

                // go into the inbox root folder and initialize all mailfolders 
                // that are detected and create new id guids for them

                // first folder is also saved in the folder. its folder structure only is the mail foldername
                readDirectory( RootMailFolder, eapp );

                // store mailfolder structure
                // ..and write it to disk
                serializeIt( RootMailFolder, eapp.ConfigFoldersFile );
            }

            // its ok, load and initialize the existing structure
            RootMailFolder = (MailFolder)deserializeIt( eapp.ConfigFoldersFile );

            // Fill the lists and dictionaries in EmailApp
            fillMailFolderDict( RootMailFolder, eapp );

            // mail folder list needs the special folders at the top..
            sortMailFolderList( eapp );
        }

        /// <summary>
        /// Deletes the stored tree and rescans the disk, which gives every non-special folder a new
        /// GUID.
        /// </summary>
        public static void ReInitializeFolders()
        {
            if ( File.Exists( EmailApp.Instance.ConfigFoldersFile ) )
            {
                File.Delete( EmailApp.Instance.ConfigFoldersFile );
            }

            MailFolder RootMailFolder = null;
            RootMailFolder = new MailFolder();

            RootMailFolder.ParentFolder = null;
            RootMailFolder.FolderName = "root";
            RootMailFolder.Path = "";

            // go into the inbox root folder and initialize all mailfolders 
            // that are detected and create new id guids for them

            // first folder is also saved in the folder. its folder structure only is the mail foldername
            readDirectory( RootMailFolder, EmailApp.Instance );

            // store mailfolder structure
            // ..and write it to disk
            Utility.serializeIt( RootMailFolder, EmailApp.Instance.ConfigFoldersFile );

            // Special folders stay in the list and dictionary, so refill must skip them to avoid
            // duplicate-key errors on Add.
            clearMailFolderDict( EmailApp.Instance );

            // Fill the lists and dictionaries in EmailApp
            refillMailFolderDict( RootMailFolder, EmailApp.Instance );

            // mail folder list needs the special folders at the top..
            sortMailFolderList( EmailApp.Instance );
        }

        /// <summary>
        /// sorts the mailfolderlist: first the special folders on the top
        /// followed by all other folders (normal inbox, imap accounts)
        /// </summary>
        private static void sortMailFolderList( EmailApp eapp )
        {
            // This list collects the non-special folders, despite its name.
            List<MailFolder> SpecialFolders = new List<MailFolder>();

            // offset with the list item count !
            // remove items from the list while looping
            for ( int i = ( eapp.MailFolderList.Count - 1 ); i >= 0; i-- )
            {
                if ( !isSpecialPopFolder( eapp.MailFolderList[i].FolderID ) )
                {
                    SpecialFolders.Add( eapp.MailFolderList[i] );
                    eapp.MailFolderList.Remove( eapp.MailFolderList[i] );
                }
            }

            // The remaining special folders are ordered by their fixed GUIDs, while all other
            // folders go to the end in name order.
            SpecialFolders.Sort( MailFolder.SortByName );

            // sort the specialfolders by guid
            eapp.MailFolderList.Sort( MailFolder.SortByGuid );

            // now add them to the end creates .. special folders at the top
            eapp.MailFolderList.AddRange( SpecialFolders );
        }

        /// <summary>
        /// recursive folder initialization ... reads a given directory
        /// and scans its childfolders for more containing folders
        /// giving the read folders ids as well...
        /// </summary>
        /// <param name="folder">the folder to begin</param>
        /// <param name="eapp">reference to Email App instance</param>
        private static void readDirectory( MailFolder folder, EmailApp eapp )
        {
            folder.ChildFolders = getChildFolders( folder, eapp );

            foreach ( MailFolder mf in folder.ChildFolders )
            {
                readDirectory( mf, eapp );
            }
        }

        /// <summary>
        /// initialization and population of all mailfolders 
        /// </summary>
        /// <param name="parentFolder">folder to read</param>
        /// <param name="eapp">reference to EmailApp instance</param>
        /// <returns></returns>
        private static List<MailFolder> getChildFolders( MailFolder parentFolder, EmailApp eapp )
        {
            List<MailFolder> Result = new List<MailFolder>();
            // Parent path is relative; PathAbsolute resolves it to a directory on disk.
            string[] Folders = Directory.GetDirectories( parentFolder.PathAbsolute );

            if ( Folders.Length > 0 )
            {
                for ( int i = 0; i < Folders.Length; i++ )
                {
                    MailFolder MF = new MailFolder();

                    // Three kinds of folder: the fixed local folders with preset IDs, folders
                    // below the local folders with new GUIDs, and everything else, which is
                    // treated as an IMAP account folder.
                    if ( isSpecialPopFolder( Folders[i], eapp ) )
                    {
                        MF.FolderName = stripFolderName( Folders[i] );
                        // Throws KeyNotFoundException if SpecialFolderKeys has no entry for this
                        // folder name.
                        MF.FolderID = eapp.SpecialFolderKeys[MF.FolderName];
                        MF.DisplayName = getFolderDisplayName( MF.FolderID );
                        MF.IsImap = false;

                        // no parent folders .. no prepended path delimiter
                        if ( parentFolder.Path == "" )
                        {
                            MF.Path = MF.FolderName;
                        }
                        else
                        {
                            MF.Path = parentFolder.Path + "\\" + MF.FolderName;
                        }
                    }
                    else if ( Folders[i].StartsWith( eapp.MailDataLocalFolders ) )
                    {
                        MF.FolderName = stripFolderName( Folders[i] );             // name on file system
                        MF.FolderID = Guid.NewGuid();                            // all other get new guids
                        MF.DisplayName = stripFolderName( Folders[i] );            // displayname equals foldername on initial read
                        MF.IsImap = false;

                        // no parent folders .. no prepended path delimiter
                        if ( parentFolder.Path == "" )
                        {
                            MF.Path = MF.FolderName;
                        }
                        else
                        {
                            MF.Path = parentFolder.Path + "\\" + MF.FolderName;
                        }
                    }
                    else
                    {
                        // get the emailAdress to find the correct imap accont for deliminator read
                        string InboxPath = stripMailAdressFormPath( Folders[i], eapp );
                        MailAccount Account = eapp.GetMailAccount( InboxPath );

                        // For IMAP folders FolderName holds the server-side name with the IMAP
                        // delimiter, while Path uses the display name on disk.
                        MF.FolderName = stripImapFolderName( Folders[i], eapp, Account );      // name on file system
                        MF.DisplayName = stripFolderName( Folders[i] );
                        MF.FolderID = Guid.NewGuid();                            // all other get new guids
                        MF.IsImap = true;

                        // no parent folders .. no prepended path delimiter
                        if ( parentFolder.Path == "" )
                        {
                            MF.Path = MF.DisplayName;
                        }
                        else
                        {
                            MF.Path = parentFolder.Path + "\\" + MF.DisplayName;
                        }
                    }
                    MF.ParentFolder = parentFolder;
                    Result.Add( MF );
                }
            }

            return Result;
        }

        private static string stripMailAdressFormPath( string imapFolderPath, EmailApp eapp )
        {
            string Result = imapFolderPath.Substring( eapp.MailDataRoot.Length + 1 );
            int Start = Result.IndexOfAny( new[] { '\\', '/' } );
            if ( Start > 0 )
            {
                Result = Result.Remove( Start );
            }
            return Result;
        }
        /// <summary>
        /// Unknown IDs give an empty display name.
        /// </summary>
        private static string getFolderDisplayName( Guid FolderID )
        {
            switch ( FolderID.ToString() )
            {
                case "00000000-0000-0000-0000-000000003300": return EmailModule.Res.Strings.FOL_LOCALFOLDERS;
                case "00000000-0000-0000-0000-000000003301": return EmailModule.Res.Strings.FOL_INBOX;
                case "00000000-0000-0000-0000-000000003302": return EmailModule.Res.Strings.FOL_ARCHIVE;
                case "00000000-0000-0000-0000-000000003303": return EmailModule.Res.Strings.FOL_OUTBOX;
                case "00000000-0000-0000-0000-000000003304": return EmailModule.Res.Strings.FOL_SENT;
                case "00000000-0000-0000-0000-000000003305": return EmailModule.Res.Strings.FOL_CONCEPT;
                case "00000000-0000-0000-0000-000000003306": return EmailModule.Res.Strings.FOL_TRASH;
                default: return "";
            }
        }

        /// <summary>
        /// checks if a given path to a folder points to a special pop folder
        /// </summary>
        /// <param name="folderPath">name of the folder</param>
        /// <param name="eapp">reference to the main app instance</param>
        /// <returns>true, if the folderpath is a special one</returns>
        private static bool isSpecialPopFolder( string folderPath, EmailApp eapp )
        {
            if ( folderPath == eapp.MailDataLocalFolders ||
                 folderPath == eapp.MailDataArchive ||
                 folderPath == eapp.MailDataInbox ||
                 folderPath == eapp.MailDataOutbox ||
                 folderPath == eapp.MailDataSent ||
                 folderPath == eapp.MailDataConcept ||
                 folderPath == eapp.MailDataTrash )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// checks if a given guid is the id of the pop localfolder or any other
        /// special folder
        /// </summary>
        /// <param name="folderID"></param>
        /// <returns></returns>
        internal static bool isSpecialPopFolder( Guid folderID )
        {
            // These seven IDs must match the ones in getFolderDisplayName and SpecialFolderKeys.
            if ( folderID.ToString() == "00000000-0000-0000-0000-000000003300" ||
                 folderID.ToString() == "00000000-0000-0000-0000-000000003301" ||
                 folderID.ToString() == "00000000-0000-0000-0000-000000003302" ||
                 folderID.ToString() == "00000000-0000-0000-0000-000000003303" ||
                 folderID.ToString() == "00000000-0000-0000-0000-000000003304" ||
                 folderID.ToString() == "00000000-0000-0000-0000-000000003305" ||
                 folderID.ToString() == "00000000-0000-0000-0000-000000003306" )
            {
                return true;
            }

            return false;
        }

        private static void clearMailFolderDict( EmailApp eapp )
        {
            // Iterates with the dictionary count but indexes the list, so both collections must
            // hold the same number of entries.
            int Count = eapp.MailFolderDict.Count;
            for ( int i = ( Count - 1 ); i >= 0; i-- )
            {
                // Walking backwards keeps the indexes valid while non-special folders are removed.
                MailFolder mf = eapp.MailFolderList[i];
                if ( !( isSpecialPopFolder( mf.FolderID ) ) )
                {
                    eapp.MailFolderDict.Remove( mf.FolderID );
                    eapp.MailFolderList.Remove( mf );
                }
            }
        }

        private static void refillMailFolderDict( MailFolder rootFolder, EmailApp eapp )
        {
            if ( rootFolder.ChildFolders != null )
            {
                foreach ( MailFolder mf in rootFolder.ChildFolders )
                {
                    // leave the special folders alone ..
                    if ( !( isSpecialPopFolder( mf.FolderID ) ) )
                    {
                        eapp.MailFolderDict.Add( mf.FolderID, mf );
                        eapp.MailFolderList.Add( mf );
                    }

                    refillMailFolderDict( mf, eapp );
                }
            }
        }

        private static void fillMailFolderDict( MailFolder rootFolder, EmailApp eapp )
        {
            if ( rootFolder.ChildFolders != null )
            {
                foreach ( MailFolder mf in rootFolder.ChildFolders )
                {
                    // Add throws on a duplicate GUID, and the exception is not caught here.
                    eapp.MailFolderDict.Add( mf.FolderID, mf );
                    eapp.MailFolderList.Add( mf );
                    fillMailFolderDict( mf, eapp );
                }
            }
        }

        /// <summary>
        /// checks for the default email directories
        /// </summary>
        internal static void CheckDefaultDirectories( EmailApp eapp )
        {
            // Parents are created before children; a failure stops all later checks, and it is
            // only traced.
            try
            {
                // mail folder
                if ( !( Directory.Exists( eapp.MailRoot ) ) )
                {
                    Directory.CreateDirectory( eapp.MailRoot );
                }

                // maildata folder
                if ( !( Directory.Exists( eapp.MailDataRoot ) ) )
                {
                    Directory.CreateDirectory( eapp.MailDataRoot );
                }

                // maildata children ...

                // localfolders
                if ( !( Directory.Exists( eapp.MailDataLocalFolders ) ) )
                {
                    Directory.CreateDirectory( eapp.MailDataLocalFolders );
                }

                // archive
                if ( !( Directory.Exists( eapp.MailDataArchive ) ) )
                {
                    Directory.CreateDirectory( eapp.MailDataArchive );
                }

                // concept
                if ( !( Directory.Exists( eapp.MailDataConcept ) ) )
                {
                    Directory.CreateDirectory( eapp.MailDataConcept );
                }

                // inbox
                if ( !( Directory.Exists( eapp.MailDataInbox ) ) )
                {
                    Directory.CreateDirectory( eapp.MailDataInbox );
                }

                // outbox
                if ( !( Directory.Exists( eapp.MailDataOutbox ) ) )
                {
                    Directory.CreateDirectory( eapp.MailDataOutbox );
                }

                // sent
                if ( !( Directory.Exists( eapp.MailDataSent ) ) )
                {
                    Directory.CreateDirectory( eapp.MailDataSent );
                }

                // trash
                if ( !( Directory.Exists( eapp.MailDataTrash ) ) )
                {
                    Directory.CreateDirectory( eapp.MailDataTrash );
                }

                // temp
                if ( !( Directory.Exists( eapp.MailTemp ) ) )
                {
                    Directory.CreateDirectory( eapp.MailTemp );
                }

                // config
                if ( !( Directory.Exists( eapp.Config ) ) )
                {
                    Directory.CreateDirectory( eapp.Config );
                }

                // -- config subfolders

                // account config
                if ( !( Directory.Exists( eapp.ConfigAcc ) ) )
                {
                    Directory.CreateDirectory( eapp.ConfigAcc );
                }

                // adresslist
                if ( !( Directory.Exists( eapp.ConfigAdrList ) ) )
                {
                    Directory.CreateDirectory( eapp.ConfigAdrList );
                }

                // downloaded
                if ( !( Directory.Exists( eapp.ConfigDownloaded ) ) )
                {
                    Directory.CreateDirectory( eapp.ConfigDownloaded );
                }

                // rules
                if ( !( Directory.Exists( eapp.ConfigRules ) ) )
                {
                    Directory.CreateDirectory( eapp.ConfigRules );
                }
            }
            catch ( Exception ex )
            {
                BLL.Trace.Tracer.WriteLine( "EmailUtility_CheckDefaultDirectories(): " + ex.ToString() );
            }
        }

        /// <summary>
        /// checks the format of an email address
        /// </summary>
        /// <param name="testMailAddress">string containing maybe an email address</param>
        /// <returns></returns>
        public static bool IsValidEmail( string testMailAddress )
        {
            string Pattern =
                "\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*";
            Regex reg = new Regex( Pattern );

            return reg.IsMatch( testMailAddress );
        }

        /// <summary>
        /// no tag mail, just give back the normal text
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        internal static string StripHtml( string html )
        {
            string Result = html;
            try
            {
                // Remove carriage returns and Newlines
                Result = Regex.Replace( Result, @"\r", string.Empty );
                Result = Regex.Replace( Result, @"\n", string.Empty );
                Result = Regex.Replace( Result, @"\t", string.Empty );

                // Remove head block
                Result = StripBlock( Result, @"head" );

                // Remove Script blocks
                Result = StripBlock( Result, @"script" );

                // Remove Comments 
                Result = StripComments( Result );

                // Replace certain tags with new lines
                Result = Regex.Replace( Result, @"</div>", ( Environment.NewLine ) );
                Result = Regex.Replace( Result, @"</tr>", ( Environment.NewLine ) );
                Result = Regex.Replace( Result, @"</p>", ( Environment.NewLine ) );
                Result = Regex.Replace( Result, @"<br>", ( Environment.NewLine ) );

                // Remove HTML tag
                Result = Regex.Replace( Result, @"<.*?>", string.Empty );

                // Replace multiple spaces with single spaces
                Result = Regex.Replace( Result, @"[ ]{2,}", " " );

                // Replace html entities
                Result = Regex.Replace( Result, @"&nbsp;", @" " );
                Result = Regex.Replace( Result, @"&Auml;", @"Ä" );
                Result = Regex.Replace( Result, @"&Uuml;", @"Ü" );
                Result = Regex.Replace( Result, @"&Ouml;", @"Ö" );
                Result = Regex.Replace( Result, @"&auml;", @"ä" );
                Result = Regex.Replace( Result, @"&uuml;", @"ü" );
                Result = Regex.Replace( Result, @"&ouml;", @"ö" );
                Result = Regex.Replace( Result, @"&quot;", @"""" );
                Result = Regex.Replace( Result, @"&szlig;", @"ß" );
                Result = Regex.Replace( Result, @"&lt;", @"<" );
                Result = Regex.Replace( Result, @"&gt;", @">" );
            }
            catch ( Exception ex )
            {
                BLL.Trace.Tracer.WriteLine( "EmailUtility_StripHtml(): " + ex.ToString() );
            }

            return Result;
        }

        /// <summary>
        /// strips out any meta tags
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static string stripMetaTag( string html )
        {
            // Greedy match: two meta tags on one line are removed together with everything between
            // them.
            Regex RegExpStart = new Regex( "<meta .*/>" );

            Match Start = null;

            while ( ( Start = RegExpStart.Match( html ) ).Success )
            {
                int startIdx = Start.Index;
                int endidx = Start.Index + Start.Length;

                // Each pass removes the first match and searches again until none is left.
                html = html.Substring( 0, startIdx ) + html.Substring( endidx );
            }

            return html;
        }

        public static string StripBlock( string html, string tag )
        {
            // ".*" is greedy and "<head" also matches "<header"; the start can run to the last ">"
            // on the line.
            Regex RegExpStart = new Regex( "<" + tag + ".*>" );
            Regex RegExpeEnd = new Regex( "</" + tag + "[.]{0,}>" );

            Match Start = null;
            Match End = null;

            while ( ( Start = RegExpStart.Match( html ) ).Success )
            {
                int startIdx = Start.Index;

                // The first end tag in the text is used; an end tag that comes before the start
                // stops the loop and returns the text as it is.
                if ( !( ( End = RegExpeEnd.Match( html ) ).Success ) )
                {
                    return html;
                }

                int endidx = End.Index + End.Length;
                // Stops instead of looping forever when the end tag comes before the start tag.
                if ( endidx <= startIdx )
                {
                    return html;
                }
                else
                {
                    html = html.Substring( 0, startIdx ) + html.Substring( endidx );
                }
            }

            return html;
        }

        /// <summary>
        /// removes comment blocks
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        private static string StripComments( string html )
        {
            Regex RegExpStart = new Regex( "<!--" );
            Regex RegExpeEnd = new Regex( "-->" );

            Match Start = null;
            Match End = null;

            // Removes "<!--" through the first "-->" repeatedly; an unclosed comment leaves the
            // rest of the text unchanged.
            while ( ( Start = RegExpStart.Match( html ) ).Success )
            {
                int startIdx = Start.Index;

                if ( !( ( End = RegExpeEnd.Match( html ) ).Success ) )
                {
                    return html;
                }

                int endidx = End.Index + End.Length;

                if ( endidx <= startIdx )
                {
                    return html;
                }
                else
                {
                    html = html.Substring( 0, startIdx ) + html.Substring( endidx );
                }
            }

            return html;
        }

        /// <summary>
        /// replaces emailaddresses within a text with mailto links
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static string insertMailToLinks( string text )
        {
            // A leading whitespace is required, so an address at the very start of the text is not
            // linked.
            Regex RegExpMail = new Regex( ( "\\s\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*" ) );
            Match MailAdress = null;

            while ( ( MailAdress = RegExpMail.Match( text ) ).Success )
            {
                string address = MailAdress.Value;
                address = address.Trim();
                // Inserts " mailto:" in place of the whitespace; the replacement still begins with
                // whitespace and the address pattern still matches it, so the loop finds the same
                // address again on the next pass.
                address = " mailto:" + address;
                int startIdx = MailAdress.Index;
                int endIdx = startIdx + MailAdress.Length;

                text = text.Substring( 0, startIdx ) + address + text.Substring( endIdx );
            }

            return text;
        }

        /// <summary>
        /// replaces merge field area texts with the corresponding values of the given contact
        /// </summary>
        /// <param name="text"></param>
        /// <param name="contact"></param>
        /// <returns></returns>
        internal static string insertMergeFieldValues( string text, BLL.FolderContactItem contact )
        {
            Regex RegExp = new Regex( ( "{MERGEFIELD .*?}" ) );
            Match MergeFieldArea = null;

            while ( ( MergeFieldArea = RegExp.Match( text ) ).Success )
            {
                string mergeFieldText = MergeFieldArea.Value;
                int startIdx = MergeFieldArea.Index;
                int endIdx = startIdx + MergeFieldArea.Length;

                // 12 is the length of "{MERGEFIELD ", and the closing "}" is dropped next.
                // Example: "{MERGEFIELD Name}" gives "Name".
                string fieldname = mergeFieldText.Substring( 12 );
                fieldname = fieldname.Remove( fieldname.Length - 1 );

                string replacement = getMergeFieldReplacement( fieldname, contact );

                // The replacement is inserted before the next search, so a value that itself
                // contains "{MERGEFIELD ...}" is expanded again.
                text = text.Substring( 0, startIdx ) + replacement + text.Substring( endIdx );
            }

            return text;
        }

        private static string getMergeFieldReplacement( string fieldname, BLL.FolderContactItem contact )
        {
            string Result;

            try
            {
                // get the value
                if ( fieldname.Contains( ":" ) )
                {
                    // is a useradded field

                    string fieldLabel = fieldname.Substring( fieldname.IndexOf( ':' ) + 1 );

                    // find the right value
                    DevExpress.Xpo.XPCollection<BLL.CustomValue> Values = contact.CustomValues;

                    foreach ( BLL.CustomValue Customvalue in Values )
                    {
                        if ( Customvalue.CustomField.FieldName == fieldLabel && Customvalue.Value != null )
                        {
                            string replacement = Customvalue.Value.ToString();
                            // Boolean custom values are shown with localized text instead of
                            // "True" or "False".
                            if ( replacement == "True" )
                            {
                                replacement = Strings.BOOL_TRUE;
                            }
                            else if ( replacement == "False" )
                            {
                                replacement = Strings.BOOL_FALSE;
                            }

                            Result = replacement;
                            return Result;
                        }
                    }
                    Result = "";
                    return Result;
                }

                //is a normal property
                System.Reflection.PropertyInfo ValueInfo = contact.GetType().GetProperty( fieldname );
                object ValueObject = ValueInfo.GetValue( contact, null );

                if ( ValueObject == null )
                {
                    Result = "";
                    return Result;
                }

                if ( ValueInfo.PropertyType == typeof( DateTime ) )
                {
                    // Date .. there are mintimes stored here .. remove them
                    DateTime DateToConvert = Convert.ToDateTime( ValueObject );

                    // DateTime.MinValue stands for "no date" and is printed as empty.
                    if ( DateToConvert == DateTime.MinValue )
                    {
                        Result = "";
                        return Result;
                    }
                }

                Result = ValueObject.ToString();
                return Result;
            }
            catch ( Exception ex )
            {
                // Any failure produces an empty field, so the merge never stops on a bad field
                // name.
                BLL.Trace.Tracer.WriteLine( "Utility_getMergeFieldReplacement(): " + ex.Message );
                Result = "";
                return Result;
            }
        }

        public static void InitialCheckImap( EmailApp eapp )
        {
            foreach ( MailAccount ma in eapp.AccountList )
            {
                if ( ma.IsImap )
                {
                    // Accounts where GetImap returns null are skipped without a trace.
                    Imap imap = EmailApp.GetImap( ma );
                    if ( imap != null )
                    {
                        Utility.CheckImapDirectories( eapp, imap, ma );
                        imap.Disconnect();
                    }
                }
            }
        }

        public static void CheckImapDirectories( EmailApp eapp, Imap imap, MailAccount acc )
        {
            // Create runs first, so folders present on the server exist locally before stale ones
            // are pruned.
            createDirectories( eapp, imap, acc );

            removeDirectories( eapp, imap, acc );
        }

        private static void createDirectories( EmailApp eapp, Imap imap, MailAccount acc )
        {
            try
            {
                Rebex.Net.ImapFolderCollection imapcol = imap.GetFolderList( "", Rebex.Net.ImapFolderListMode.Full, true );
                string imapPathToAccount = Path.Combine( eapp.MailDataRoot, acc.MailAddress );

                string localpath, pseudopath;

                foreach ( Rebex.Net.ImapFolder ImapFolder in imapcol )
                {
                    // Server names are mapped to nested local directories, e.g. "INBOX.Sub" with
                    // the delimiter "." gives "INBOX\Sub".
                    pseudopath = ImapFolder.Name.Replace( acc.ImapDelimiter, "\\" );
                    localpath = Path.Combine( imapPathToAccount, pseudopath );

                    // Folder names containing ".." or rooted parts could resolve outside the
                    // account directory; these are skipped.
                    if ( !isInsideFolder( imapPathToAccount, localpath ) )
                    {
                        BLL.Trace.Tracer.WriteLine( "EmailModule.Utility_createDirectories(): folder skipped: " + ImapFolder.Name, BLL.Trace.Tracer.MessageTypes.Warning );
                        continue;
                    }

                    if ( !( Directory.Exists( localpath ) ) )
                    {
                        Directory.CreateDirectory( localpath );
                    }
                }
            }
            catch ( Exception ex )
            {
                BLL.Trace.Tracer.WriteLine( "EmailModule.Utility_createDirectories(): " + ex.Message, BLL.Trace.Tracer.MessageTypes.Warning );
            }
        }

        private static void removeDirectories( EmailApp eapp, Imap imap, MailAccount acc )
        {
            try
            {
                Rebex.Net.ImapFolderCollection imapcol = imap.GetFolderList( "", Rebex.Net.ImapFolderListMode.Full, true );
                List<string> FolderNames = new List<string>();
                foreach ( Rebex.Net.ImapFolder ImapFolder in imapcol )
                {
                    FolderNames.Add( ImapFolder.Name );
                }

                // read all local folders and delete them
                string localpath, pseudopath;

                // The shared static list is rebuilt on every call and filled by readDirectories.
                EmailApp.LocalImapFolders = new List<string>();
                string imapPathToAccount = Path.Combine( eapp.MailDataRoot, acc.MailAddress );
                readDirectories( imapPathToAccount, eapp, acc );


                foreach ( string LocalFolder in EmailApp.LocalImapFolders )
                {
                    // Comparison is case-sensitive and uses the exact server name; local folders
                    // with no matching server folder are deleted together with their contents.
                    if ( !( FolderNames.Contains( LocalFolder ) ) )
                    {
                        // need to delete this one

                        // hit
                        // convert to imap path
                        pseudopath = LocalFolder.Replace( acc.ImapDelimiter, "\\" );
                        localpath = Path.Combine( imapPathToAccount, pseudopath );

                        try
                        {
                            // Deletes only inside the account directory, even when a local name
                            // maps elsewhere.
                            if ( isInsideFolder( imapPathToAccount, localpath ) )
                            {
                                Directory.Delete( localpath, true );
                            }
                        }
                        catch ( Exception ex )
                        {
                            BLL.Trace.Tracer.WriteLine( "EmailModule.Utility_removeDirectories(): " + ex.Message, BLL.Trace.Tracer.MessageTypes.Failure );
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                BLL.Trace.Tracer.WriteLine( "EmailModule.Utility_removeDirectories(): " + ex.Message, BLL.Trace.Tracer.MessageTypes.Warning );
            }
        }

        /// <summary>
        /// checks if a path lies below the given base folder
        /// </summary>
        private static bool isInsideFolder( string basePath, string path )
        {
            // A trailing separator is appended so that "C:\m\a" does not count as containing
            // "C:\m\ab".
            string BaseFull = Path.GetFullPath( basePath ).TrimEnd( Path.DirectorySeparatorChar ) + Path.DirectorySeparatorChar;
            string PathFull = Path.GetFullPath( path );
            return PathFull.StartsWith( BaseFull, StringComparison.OrdinalIgnoreCase );
        }

        private static void readDirectories( string root, EmailApp eapp, MailAccount acc )
        {
            string[] FolderList = Directory.GetDirectories( root );

            string imapFolderName;
            foreach ( string FolderName in FolderList )
            {
                // Children are added before their parent, giving a bottom-up order.
                readDirectories( FolderName, eapp, acc );
                imapFolderName = Utility.stripImapFolderName( FolderName, eapp, acc );
                EmailApp.LocalImapFolders.Add( imapFolderName );
            }
        }

        /// <summary>
        /// Removes the list, backup, unread, listup and index files in this folder and all
        /// subfolders; directories and other files stay.
        /// </summary>
        public static void clearListFiles( string path )
        {
            // remove local list.pim file
            string ListPath = Path.Combine( path, "list.pim" );
            string ListPathBak = Path.Combine( path, "list.pim.bak" );
            string UnreadPath = Path.Combine( path, "list.unr" );
            string UnreadPathHash = Path.Combine( path, "list.uhs" );
            string ListUpPath = Path.Combine( path, "listup.pim" );
            string DownloadMarkerFile = Path.Combine( path, "index" );

            if ( File.Exists( ListPath ) )
            {
                File.Delete( ListPath );
            }
            if ( File.Exists( ListPathBak ) )
            {
                File.Delete( ListPathBak );
            }
            if ( File.Exists( UnreadPath ) )
            {
                File.Delete( UnreadPath );
            }
            if ( File.Exists( UnreadPathHash ) )
            {
                File.Delete( UnreadPathHash );
            }
            if ( File.Exists( ListUpPath ) )
            {
                File.Delete( ListUpPath );
            }
            if ( File.Exists( DownloadMarkerFile ) )
            {
                File.Delete( DownloadMarkerFile );
            }

            string[] FolderList = Directory.GetDirectories( path );
            foreach ( string FolderName in FolderList )
            {
                Utility.clearListFiles( FolderName );
            }
        }

        /// <summary>
        /// reads all folder and files within a given path and deletes them recursively
        /// </summary>
        /// <param name="path"></param>
        public static void clearImapFolder( string path )
        {
            // Deletes files only; the directory tree itself remains.
            string[] FileList = Directory.GetFiles( path );
            foreach ( string FileName in FileList )
            {
                File.Delete( FileName );
            }

            string[] FolderList = Directory.GetDirectories( path );
            foreach ( string FolderName in FolderList )
            {
                Utility.clearImapFolder( FolderName );
            }
        }

        internal static void ConvertUnread( EmailApp instance )
        {
            try
            {
                // Moves the unread set from the config file into the inbox's list.uhs; the source
                // is deleted only after the write succeeds.
                HashSet<string> MailUnread = (HashSet<string>)Utility.deserializeIt( instance.ConfigUnread );
                string targetPath = Path.Combine( instance.MailDataInbox, "list.uhs" );
                Utility.serializeIt( MailUnread, targetPath );

                File.Delete( instance.ConfigUnread );
            }
            catch ( Exception ex )
            {
                BLL.Trace.Tracer.WriteLine( "EmailModule_Utility_ConvertUnread(): " + ex.Message );
            }
        }
    }
}
