// Stand-in for Google's GData service (Calendar and Contacts over ClientLogin; the live service is
// retired): the accounts, calendars, events, contact groups and contacts live in one XML file whose
// path is the appSetting "GoogleDataStore" (default: CommonApplicationData/talbelio/Pimero/5.5/GoogleData.xml).
// <google><account user=".." password=".."><calendar id=".." title=".."><event id=".." .../></calendar>
// <group id=".." title=".."/><contact id=".." ...>...</contact></account></google>
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Google.GData.Client;

namespace Google.GData
{
    internal static class GDataStore
    {
        private static readonly object sync = new object();

        public static string Path
        {
            get
            {
                string path = ConfigurationManager.AppSettings["GoogleDataStore"];
                if (String.IsNullOrEmpty(path))
                {
                    path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "talbelio", "Pimero", "5.5", "GoogleData.xml");
                }
                return path;
            }
        }

        /// <summary>
        /// Runs work on the account of user/password (read, changed, written back when save is set);
        /// an unknown user or a wrong password is refused as ClientLogin refuses it.
        /// </summary>
        public static T Use<T>(string user, string password, bool save, Func<XElement, T> work)
        {
            lock (sync)
            {
                XDocument doc = File.Exists(Path) ? XDocument.Load(Path) : new XDocument(new XElement("google"));
                XElement account = doc.Root.Elements("account").FirstOrDefault(a => (string)a.Attribute("user") == user);
                if (account == null || (string)account.Attribute("password") != password)
                {
                    throw new GDataRequestException("Execution of authentication request returned unexpected result: 403 BadAuthentication");
                }
                T result = work(account);
                if (save)
                {
                    doc.Save(Path);
                }
                return result;
            }
        }

        public static string NewId()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
