/*
 * Holds the service's name and version constants and derives numeric and display forms of the
 * version. The short version string is parsed into a decimal and split at its dot into major and
 * minor numbers. The build number is read from the entry assembly, and IdentificationString joins
 * all of these into one line.
 */
using System;
using System.Reflection;

namespace BLL
{
    public class Constants
    {
        public const string pimeroServiceName = "PimeroService";
        public const string pimeroServiceExe = "PimeroService.exe";
        
        public const int SyncProtocolVersion = 44;
        public const string ShortVersion = "5.5";
        public static decimal ShortVersionDecimal
        {
            get
            {
                // A fixed en-US culture makes "5.5" parse as 5.5 even where the machine culture
                // uses a comma as decimal separator.
                return decimal.Parse(ShortVersion, new System.Globalization.CultureInfo("en-US"));
            }
        }
        public static int ShortVersionMajor
        {
            get
            {
                // Takes the text before the first dot: "5.5" gives "5", so 5; a version without a
                // dot throws here.
                return Int32.Parse(ShortVersion.Substring(0,ShortVersion.IndexOf(".")));
            }
        }
        public static int ShortVersionMinor
        {
            get
            {
                return Int32.Parse(ShortVersion.Substring(ShortVersion.IndexOf(".") + 1));
            }
        }
        public static string[] PrevShortVersions = new string[] { "5.4", "5.3", "5.2", "5.1", "4.6", "4.5", "4.4", "4.3", "4.2", "4.1", "3.2", "3.1"};

        public static DateTime ReleaseDate = new DateTime(2010, 11, 19);

        public static DateTime PublicationDate = new DateTime(2010, 11, 19);
        
        public static string BuildString
        {
            get
            {
                try
                {
                    // If the entry assembly is unavailable and null, the NullReferenceException is
                    // caught and the fallback text is returned.
                    Assembly ass = System.Reflection.Assembly.GetEntryAssembly();
                    AssemblyName name = ass.GetName();
                    return name.Version.ToString();

                }
                catch (Exception)
                {
                    return "Can not read version info.";
                }
            }
        }

        /// <summary>
        /// Built at compile time from ShortVersion, so the key path changes with each version,
        /// ending in "\5.5\PimeroFree" here.
        /// </summary>
        public const string PimeroServiceDirKey = @"Software\Talbelio\Pimero\" + ShortVersion + @"\PimeroFree";

        public static string IdentificationString
        {
            get
            {
                // The dates use the current culture's short format, so this text differs between
                // machines.
                return string.Format("Free Edition - Version {0} ({1}), Publication: {2}, Build: {3}, SP-Version: {4}",
                    ShortVersion, ReleaseDate.ToShortDateString(), PublicationDate.ToShortDateString(), BuildString, SyncProtocolVersion);
            }
        }
    }
}
