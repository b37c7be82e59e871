/*
 * Exposes the module's embedded images as static Bitmap properties, each looked up by name through
 * a single ResourceManager. The ResourceManager is created on first use and then reused. Every
 * property casts whatever the lookup returns, so a missing name yields null rather than an error.
 * The _16 and _32 pairs serve as small and large glyphs, as the send/receive button does with
 * sendReceive_16 and sendReceive_32.
 */
namespace EmailModule
{
    /// <summary>The images of the e-mail module (resource class of MailRes.resx).</summary>
    public class MailRes
    {
        /// <summary>
        /// Created lazily by ResourceManager and reused by every property after the first access.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Nothing in the class assigns this, so it stays null and every lookup uses the current
        /// thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The base name "EmailModule.MailRes" must match the embedded resources' name; after
        /// renaming the namespace or the resource file, lookups throw
        /// MissingManifestResourceException.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is built only on the first call; later calls return the same
                // instance.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("EmailModule.MailRes", typeof(MailRes).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Like every property below, a name missing from the resources gives null, and an entry
        /// that is not a Bitmap makes the cast throw.
        /// </summary>
        public static global::System.Drawing.Bitmap Error { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Error", resourceCulture); } }

        /// <summary>
        /// The "_hot" images come in 16 and 32 variants like the others, each a separate name in
        /// the resources.
        /// </summary>
        public static global::System.Drawing.Bitmap FOLDER_16_hot { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FOLDER_16_hot", resourceCulture); } }

        public static global::System.Drawing.Bitmap FOLDER_32_hot { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FOLDER_32_hot", resourceCulture); } }

        public static global::System.Drawing.Bitmap Icon_folderadd_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Icon_folderadd_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap Icon_folderadd_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Icon_folderadd_32", resourceCulture); } }

        public static global::System.Drawing.Bitmap Icon_folderdel_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Icon_folderdel_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap Icon_folderdel_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Icon_folderdel_32", resourceCulture); } }

        public static global::System.Drawing.Bitmap Icon_folderreload_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Icon_folderreload_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap Icon_folderreload_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Icon_folderreload_32", resourceCulture); } }

        public static global::System.Drawing.Bitmap PRINTER_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PRINTER_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap PRINTER_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PRINTER_32", resourceCulture); } }

        /// <summary>
        /// A single image with no 16/32 counterpart.
        /// </summary>
        public static global::System.Drawing.Bitmap arrow_switch_right { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("arrow_switch_right", resourceCulture); } }

        public static global::System.Drawing.Bitmap config_16_hot { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("config_16_hot", resourceCulture); } }

        public static global::System.Drawing.Bitmap config_32_hot { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("config_32_hot", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_accounts_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_accounts_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_accounts_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_accounts_32", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_archive_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_archive_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_archive_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_archive_32", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_delete_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_delete_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_delete_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_delete_32", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_forward_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_forward_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_forward_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_forward_32", resourceCulture); } }

        /// <summary>
        /// The email_icon_* images have no size suffix; email_icon_unread is drawn centred in the
        /// list's status column for unread mails.
        /// </summary>
        public static global::System.Drawing.Bitmap email_icon_attachment { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_icon_attachment", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_icon_forward { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_icon_forward", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_icon_read { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_icon_read", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_icon_reply { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_icon_reply", resourceCulture); } }

        /// <summary>
        /// Used by the status column whenever a mail counts as unread, in place of its status
        /// image.
        /// </summary>
        public static global::System.Drawing.Bitmap email_icon_unread { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_icon_unread", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_new_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_new_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_new_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_new_32", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_reply_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_reply_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_reply_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_reply_32", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_reply_all_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_reply_all_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_reply_all_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_reply_all_32", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_restore_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_restore_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap email_restore_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("email_restore_32", resourceCulture); } }

        public static global::System.Drawing.Bitmap folder_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("folder_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap folderback_16_hot { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("folderback_16_hot", resourceCulture); } }

        public static global::System.Drawing.Bitmap folderback_32_hot { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("folderback_32_hot", resourceCulture); } }

        public static global::System.Drawing.Bitmap icon_outlookImport_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_outlookImport_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap icon_outlookImport_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_outlookImport_32", resourceCulture); } }

        public static global::System.Drawing.Bitmap logo_archive_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo_archive_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap logo_concept_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo_concept_16", resourceCulture); } }

        /// <summary>
        /// The logo_* images exist only in the 16 variant.
        /// </summary>
        public static global::System.Drawing.Bitmap logo_imaproot_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo_imaproot_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap logo_inbox_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo_inbox_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap logo_outbox_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo_outbox_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap logo_sent_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo_sent_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap logo_trash_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo_trash_16", resourceCulture); } }

        /// <summary>
        /// Another image whose name carries a 24 rather than a 16 or 32.
        /// </summary>
        public static global::System.Drawing.Bitmap mail_rb_torderel_24 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("mail_rb_torderel_24", resourceCulture); } }

        public static global::System.Drawing.Bitmap printok_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("printok_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap printok_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("printok_32", resourceCulture); } }

        public static global::System.Drawing.Bitmap save_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("save_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap save_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("save_32", resourceCulture); } }

        /// <summary>
        /// Shown on the send/receive button while no receive, send or IMAP run is busy; the stop
        /// variants replace it while one is.
        /// </summary>
        public static global::System.Drawing.Bitmap sendReceive_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("sendReceive_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap sendReceive_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("sendReceive_32", resourceCulture); } }

        /// <summary>
        /// Shown on that button, with the 32 variant as its large glyph, while any run is busy.
        /// </summary>
        public static global::System.Drawing.Bitmap sendReceive_stop_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("sendReceive_stop_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap sendReceive_stop_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("sendReceive_stop_32", resourceCulture); } }

        public static global::System.Drawing.Bitmap splitter_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("splitter_16", resourceCulture); } }

        public static global::System.Drawing.Bitmap splitter_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("splitter_32", resourceCulture); } }

        public static global::System.Drawing.Bitmap trashdel_16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("trashdel_16", resourceCulture); } }

        /// <summary>
        /// The last of the trashdel pair; like the others it is fetched anew through the manager on
        /// each access.
        /// </summary>
        public static global::System.Drawing.Bitmap trashdel_32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("trashdel_32", resourceCulture); } }
    }
}
