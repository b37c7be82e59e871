/*
 * Reads four texts of the folder trees and the attendees control through one ResourceManager,
 * which is created on first use, looking each up in Culture.
 */
using System.Globalization;
using System.Resources;

namespace UIControls.Resources
{
    /// <summary>
    /// The texts of the folder trees and the attendees control, read from Strings.resx.
    /// </summary>
    internal static class Strings
    {
        static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("UIControls.Resources.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Left null, each lookup uses the current UI culture, which is how
        /// ResourceManager.GetString treats a null culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// A key missing from the resources yields null rather than an exception.
        /// </summary>
        internal static string FOLDER { get { return ResourceManager.GetString("FOLDER", Culture); } }
        internal static string ATTENDANCE { get { return ResourceManager.GetString("ATTENDANCE", Culture); } }
        internal static string ATT_INVITE { get { return ResourceManager.GetString("ATT_INVITE", Culture); } }
        internal static string ATT_UNINVITE { get { return ResourceManager.GetString("ATT_UNINVITE", Culture); } }
    }
}
