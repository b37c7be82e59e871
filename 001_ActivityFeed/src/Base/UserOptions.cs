/*
 * Holds the feed's options as public static fields and keeps them in XML by reflection. Each
 * element's name picks the field of that name, and its text is converted to the field's type.
 * LoadUserSettings reads the defaults file and then the user's file, so user values overwrite
 * defaults field by field, and a missing file is skipped. SaveUserSettings writes every public
 * static field except constants and CLEARCACHE back to the user's file, in the layout Read parses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace ActivityFeed.Base
{
    /// <summary>
    /// The feed's options. LoadUserSettings reads the defaults from
    /// Social\config\standardconfig.xml and then the user's own from config\userconfig.xml in
    /// the data folder; SaveUserSettings writes the user's file. Each option is an element
    /// named as its field, inside a section element.
    /// </summary>
    public static class UserOptions
    {
        /// <summary>Values of SHOWOWNACTIVITIES (the option form's radio group index).</summary>
        public static class SHOWOWNACTIVITIESOPTIONS
        {
            public const int Hide = 0;
            public const int ShowWhenActive = 1;
            public const int AlwaysShow = 2;
        }

        public static int MAXACTIVITYDAYS = 7;
        public static string DISPLAYDATETIMEFORMAT = "dd.MM.yyyy HH:mm";
        public static bool SHORTENMESSAGE = true;
        public static int MESSAGELENGTH = 300;
        public static bool SHORTENDESCRIPTION = true;
        public static int DESCRIPTIONLENGTH = 200;
        public static int MAXACTIVITIES = 200;
        /// <summary>
        /// Holds one of the SHOWOWNACTIVITIESOPTIONS values, but Read accepts any integer.
        /// </summary>
        public static int SHOWOWNACTIVITIES = SHOWOWNACTIVITIESOPTIONS.ShowWhenActive;
        public static bool SORTACTIVITIESBYLATESTCOMMENT = false;
        public static int MAXACTIVITYSFORALLCOMMENTS = 20;
        public static bool SHOWCOMMENTS = true;
        public static bool CACHECOMMENTUSERPICS = true;
        public static int MAXCOMMENTDAYS = 7;
        public static int MAXCOMMENTCOUNT = 5;
        public static bool SHOWPAGEACTIVITIES = true;
        public static bool HIDEPAGECOMMENTS = false;
        public static bool PAGECOMMENTSWHEREHIDDEN = false;
        public static bool CONNECTONSTARTUPFACEBOOK = false;
        public static bool CONNECTONSTARTUPLINKEDIN = false;
        public static bool CONNECTONSTARTUPTWITTER = false;
        public static bool AUTOUPDATE = true;
        public static bool ALWAYSFULLCONTACTLISTUPDATE = false;
        public static bool STOREFACEBOOKSESSION = true;
        public static bool STORELINKEDINSESSION = true;
        public static bool STORETWITTERSESSION = true;
        public static int NETWORKTIMEOUT = 5000;
        public static bool FIRSTRUN = true;
        /// <summary>
        /// Never saved, so a request to clear the cache lasts only until it is handled or the
        /// program ends.
        /// </summary>
        public static bool CLEARCACHE = false;
        /// <summary>Facebook users that have granted the extended permissions.</summary>
        public static List<string> FACEBOOKUSER = new List<string>();

        private static string UserConfigFile
        {
            get { return Path.Combine(Path.Combine(Tools.DataPath, "config"), "userconfig.xml"); }
        }

        public static void LoadUserSettings()
        {
            // When SourcePath is null, the path becomes the relative "config\standardconfig.xml"
            // and resolves against the current directory.
            Read(Path.Combine(Path.Combine(Tools.SourcePath ?? "", "config"), "standardconfig.xml"));
            Read(UserConfigFile);
        }

        public static void SaveUserSettings()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("UserOptions");
            XmlElement section = doc.CreateElement("Settings");
            doc.AppendChild(root);
            root.AppendChild(section);
            foreach (FieldInfo field in typeof(UserOptions).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (field.IsLiteral || field.Name == "CLEARCACHE") continue;
                object value = field.GetValue(null);
                XmlElement e = doc.CreateElement(field.Name);
                // Values are written with the invariant culture so that Read converts them back
                // the same way on any locale; bools become "True" or "False".
                e.InnerText = value is List<string> ? string.Join(",", (List<string>)value) : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                section.AppendChild(e);
            }
            // Creates the config folder on the first save and does nothing when it already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(UserConfigFile));
            doc.Save(UserConfigFile);
        }

        private static void Read(string file)
        {
            if (!File.Exists(file)) return;
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            doc.Load(file);
            // Only two levels are read. The root's children are sections, whose names are ignored,
            // and their children are options; comment and text nodes match no field and are
            // skipped.
            foreach (XmlNode section in doc.DocumentElement.ChildNodes)
            {
                foreach (XmlNode node in section.ChildNodes)
                {
                    // Unknown names give null and are skipped, as are constants. A text that
                    // doesn't convert to the field's type throws and ends the read, with the
                    // fields read so far already set.
                    FieldInfo field = typeof(UserOptions).GetField(node.Name, BindingFlags.Public | BindingFlags.Static);
                    if (field == null || field.IsLiteral) continue;
                    if (field.FieldType == typeof(List<string>))
                        field.SetValue(null, new List<string>(node.InnerText.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)));
                    else
                        field.SetValue(null, Convert.ChangeType(node.InnerText, field.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
