/*
 * Gives the address-list dialog typed access to two localized strings, looked up on each read
 * through one shared ResourceManager.
 */
namespace EmailModule.ContactList
{
    /// <summary>The strings of the address-list dialog (resource class of ContactListStrings.resx).</summary>
    internal class ContactListStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on first access and reused after that; the base name must equal the
                // embedded resource's full name or every lookup finds nothing.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("EmailModule.ContactList.ContactListStrings", typeof(ContactListStrings).Assembly);
                return resourceMan;
            }
        }

        internal static string QST_DELETE { get { return ResourceManager.GetString("QST_DELETE"); } }

        internal static string STR_DELETE_CAPTION { get { return ResourceManager.GetString("STR_DELETE_CAPTION"); } }
    }
}
