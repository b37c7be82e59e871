/*
 * Builds the email module's ribbon commands, context menus and starting layout, but only on a call
 * made while the ribbon page has no groups yet. Every button is created against the ribbon's
 * shared bar manager and has its click wired to a handler in this class. The same item objects are
 * then linked into several places: the two ribbon groups, the dropdown menus, the mail grid's
 * right-click menu and the folder tree menu. After that, the split panels' sizes, direction and
 * the grid's main view are restored from the user's local configuration. An attachment-icon editor
 * goes on both grid views, and the folder tree gets its icon list. All captions and tooltips are
 * looked up by key in moduleStrings.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ModuleBase;
using BLL;

namespace EmailModule
{
    /// <summary>
    /// Email Module Control
    /// </summary>
    public partial class ModuleEmail : XtraUserControl, IRibbonPage
    {
        /// <summary>
        /// Sets up every ribbon item, popup menu and restored layout setting for the module. It
        /// needs ribbonPage to be attached to a Ribbon, because each item and menu is built with
        /// ribbonPage.Ribbon.Manager. moduleStrings, userLocalConfig, the grid, its two views, the
        /// split containers and the tree must also exist before it runs.
        /// </summary>
        private void InitializeFuntions()
        {
            // The group count acts as the "already built" flag. group_email is added to the page
            // near the start, so from then on every later call returns here. Because of that,
            // items, links and click handlers are not created or subscribed a second time.
            if (ribbonPage.Groups.Count > 0)
            {
                return; // if defined dont reinitializes
            }

            // ContextMenu
            popupMenuEmail = new PopupMenu(ribbonPage.Ribbon.Manager);
            // All six menus share the ribbon's bar manager, and that is what lets one
            // BarButtonItem show up as a link in several menus and groups at once. This method
            // adds no items to popupMenuCats; it only becomes bbi_categorize's dropdown below.
            popupMenuCats = new PopupMenu(ribbonPage.Ribbon.Manager);
            popUpMenuTree = new PopupMenu(ribbonPage.Ribbon.Manager);
            popUpMenuDisplayMode = new PopupMenu(ribbonPage.Ribbon.Manager);
            popUpMenuNewMail = new PopupMenu(ribbonPage.Ribbon.Manager);
            popUpPrint = new PopupMenu(ribbonPage.Ribbon.Manager);

            // RibbonPageGroup
            RibbonPageGroup group_email = new RibbonPageGroup();
            // The group is added to the page straight away. From this point the guard above treats
            // the page as built.
            group_email.Text = moduleStrings["MOD_GROUP_MSG"];
            ribbonPage.Groups.Add(group_email);

            // Funktion bbi_new mail Dropdown
            bbi_newMail = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_NEWMAIL"]);
            bbi_newMail.Glyph = MailRes.email_new_16;
            bbi_newMail.LargeGlyph = MailRes.email_new_32;
            bbi_newMail.SuperTip = new SuperToolTip();
            bbi_newMail.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_NEWMAIL"]);
            bbi_newMail.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_NEWMAIL"]);
            // This is the same handler bbi_new uses, so choosing this dropdown entry does the same
            // as clicking the main New button. The item is also linked into the grid's right-click
            // menu further down.
            bbi_newMail.ItemClick += bbi_new_ItemClick;
            popUpMenuNewMail.ItemLinks.Add(bbi_newMail);

            // Funktion bbi_newMerged mail Dropdown
            bbi_newMergedMail = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_NEWMERGEDMAIL"]);
            bbi_newMergedMail.Glyph = MailRes.email_new_16;
            bbi_newMergedMail.LargeGlyph = MailRes.email_new_32;
            bbi_newMergedMail.SuperTip = new SuperToolTip();
            bbi_newMergedMail.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_NEWMERGEDMAIL"]);
            bbi_newMergedMail.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_NEWMERGEDMAIL"]);
            bbi_newMergedMail.ItemClick += bbi_newMergedMail_ItemClick;
            // The merged-mail entry starts out disabled, and nothing in this method turns it on.
            bbi_newMergedMail.Enabled = false;
            popUpMenuNewMail.ItemLinks.Add(bbi_newMergedMail);

            // Funktion bbi_new
            bbi_new = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_NEW"]);
            bbi_new.Glyph = MailRes.email_new_16;
            bbi_new.LargeGlyph = MailRes.email_new_32;
            // In DropDown style, clicking the button part raises ItemClick, while the arrow opens
            // popUpMenuNewMail with its two entries. This button has no SuperTip of its own,
            // unlike its menu entries.
            bbi_new.ButtonStyle = BarButtonStyle.DropDown;
            bbi_new.DropDownControl = popUpMenuNewMail;
            bbi_new.ItemClick += bbi_new_ItemClick;
            group_email.ItemLinks.Add(bbi_new);

            // Funktion bbi_reply
            bbi_reply = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_REPLYMAIL"]);
            bbi_reply.Glyph = MailRes.email_reply_16;
            bbi_reply.LargeGlyph = MailRes.email_reply_32;
            bbi_reply.SuperTip = new SuperToolTip();
            bbi_reply.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_REPLYMAIL"]);
            bbi_reply.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_REPLYMAIL"]);
            bbi_reply.ItemClick += bbi_reply_ItemClick;
            group_email.ItemLinks.Add(bbi_reply);

            // Funktion bbi_replyAll
            bbi_replyAll = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_REPLYALL"]);
            bbi_replyAll.Glyph = MailRes.email_reply_all_16;
            bbi_replyAll.LargeGlyph = MailRes.email_reply_all_32;
            bbi_replyAll.SuperTip = new SuperToolTip();
            bbi_replyAll.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_REPLYALL"]);
            bbi_replyAll.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_REPLYALL"]);
            bbi_replyAll.ItemClick += bbi_replyAll_ItemClick;
            group_email.ItemLinks.Add(bbi_replyAll);

            // Funktion bbi_forward
            bbi_forward = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_FORWARDMAIL"]);
            bbi_forward.Glyph = MailRes.email_forward_16;
            bbi_forward.LargeGlyph = MailRes.email_forward_32;
            bbi_forward.SuperTip = new SuperToolTip();
            bbi_forward.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_FORWARDMAIL"]);
            bbi_forward.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_FORWARDMAIL"]);
            bbi_forward.ItemClick += bbi_forward_ItemClick;
            group_email.ItemLinks.Add(bbi_forward);

            // Funktion bbi_archive
            bbi_archive = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_ARCHIVE"]);
            bbi_archive.Glyph = MailRes.email_archive_16;
            bbi_archive.LargeGlyph = MailRes.email_archive_32;
            bbi_archive.SuperTip = new SuperToolTip();
            bbi_archive.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_ARCHIVE"]);
            bbi_archive.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_ARCHIVE"]);
            bbi_archive.ItemClick += bbi_archive_ItemClick;
            group_email.ItemLinks.Add(bbi_archive);

            // Funktion bbi_markAsRead
            bbi_markAsRead = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_MARKASREAD"]);
            // The read and unread items get only a small glyph and are added to no ribbon group.
            // They appear only in the grid's right-click menu.
            bbi_markAsRead.Glyph = MailRes.email_icon_read;
            bbi_markAsRead.ItemClick += bbi_markAsRead_ItemClick;

            // Funktion bbi_markAsUnread
            bbi_markAsUnread = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_MARKASUNREAD"]);
            bbi_markAsUnread.Glyph = MailRes.email_icon_unread;
            bbi_markAsUnread.ItemClick += bbi_markAsUnread_ItemClick;

            // Funktion bbi_save
            bbi_save = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_SAVE"]);
            bbi_save.Glyph = MailRes.save_16;
            bbi_save.LargeGlyph = MailRes.save_32;
            bbi_save.SuperTip = new SuperToolTip();
            bbi_save.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_SAVE"]);
            bbi_save.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_SAVE"]);
            bbi_save.ItemClick += bbi_save_ItemClick;
            // The true argument starts a new link group, so a separator is drawn before Save in
            // the ribbon group.
            group_email.ItemLinks.Add(bbi_save, true);

            // Funktion bbi_moveMails
            bbi_moveMails = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_MOVEMAILS"]);
            bbi_moveMails.Glyph = MailRes.folderback_16_hot;
            bbi_moveMails.LargeGlyph = MailRes.folderback_32_hot;
            bbi_moveMails.SuperTip = new SuperToolTip();
            bbi_moveMails.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_MOVEMAILS"]);
            bbi_moveMails.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_MOVEMAILS"]);
            bbi_moveMails.ItemClick += bbi_moveMails_ItemClick;
            group_email.ItemLinks.Add(bbi_moveMails);

            // Funktion bbi_delete
            bbi_delete = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_DELETE"]);
            bbi_delete.Glyph = MailRes.email_delete_16;
            bbi_delete.LargeGlyph = MailRes.email_delete_32;
            bbi_delete.SuperTip = new SuperToolTip();
            bbi_delete.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_DELETE"]);
            bbi_delete.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_DELETE"]);
            bbi_delete.ItemClick += bbi_delete_ItemClick;
            group_email.ItemLinks.Add(bbi_delete);

            // Funktion bbi_restore
            bbi_restore = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_RESTORE"]);
            bbi_restore.Glyph = MailRes.email_restore_16;
            bbi_restore.LargeGlyph = MailRes.email_restore_32;
            bbi_restore.SuperTip = new SuperToolTip();
            bbi_restore.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_RESTORE"]);
            bbi_restore.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_RESTORE"]);
            bbi_restore.ItemClick += bbi_restore_ItemClick;
            group_email.ItemLinks.Add(bbi_restore);

            // Funktion bbi_categorize
            bbi_categorize = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_CATMAIL"]);
            // Clicking the button part raises bbi_categorize_ItemClick; the arrow opens
            // popupMenuCats instead.
            bbi_categorize.ButtonStyle = BarButtonStyle.DropDown;
            bbi_categorize.DropDownControl = popupMenuCats;
            bbi_categorize.Glyph = BLL.Resources.Images.email_categorize_16;
            bbi_categorize.LargeGlyph = BLL.Resources.Images.email_categorize_32;
            bbi_categorize.SuperTip = new SuperToolTip();
            bbi_categorize.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_CATMAIL"]);
            bbi_categorize.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_CATMAIL"]);
            bbi_categorize.ItemClick += bbi_categorize_ItemClick;
            group_email.ItemLinks.Add(bbi_categorize, true);

            RibbonPageGroup group_extras = new RibbonPageGroup();
            group_extras.Text = moduleStrings["MOD_GROUP_EXTRAS"];
            ribbonPage.Groups.Add(group_extras);

            // Funktion bbi_sendReceive
            bbi_sendReceive =
                new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_SENDRECEIVE"]);
            // The look is chosen once, when the item is built. If any one of the receiver, the
            // sender or the IMAP worker is busy, the button shows the stop glyphs and the cancel
            // caption and tooltip. For example, with only ImapSlave busy, the caption becomes
            // MOD_FUNC_CANCEL. This method does not switch it back afterwards.
            if (EmailApp.Instance.MailReciever.Busy || EmailApp.Instance.MailSender.Busy || EmailApp.Instance.ImapSlave.Busy)
            {
                bbi_sendReceive.Glyph = MailRes.sendReceive_stop_16;
                bbi_sendReceive.LargeGlyph = MailRes.sendReceive_stop_32;
                bbi_sendReceive.Caption = moduleStrings["MOD_FUNC_CANCEL"];
                bbi_sendReceive.SuperTip = new SuperToolTip();
                bbi_sendReceive.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_CANCEL"]);
                bbi_sendReceive.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_CANCEL"]);
            }
            else
            {
                bbi_sendReceive.Glyph = MailRes.sendReceive_16;
                bbi_sendReceive.LargeGlyph = MailRes.sendReceive_32;
                bbi_sendReceive.SuperTip = new SuperToolTip();
                bbi_sendReceive.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_SENDRECEIVE"]);
                bbi_sendReceive.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_SENDRECEIVE"]);
            }
            // One handler serves both looks of this button.
            bbi_sendReceive.ItemClick += bbi_sendReceive_ItemClick;
            group_extras.ItemLinks.Add(bbi_sendReceive);

            // Funktion bbi_manageAccounts
            bbi_manageAccounts = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_MANAGEACC"]);
            bbi_manageAccounts.Glyph = MailRes.email_accounts_16;
            bbi_manageAccounts.LargeGlyph = MailRes.email_accounts_32;
            bbi_manageAccounts.SuperTip = new SuperToolTip();
            bbi_manageAccounts.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_MANAGEACC"]);
            bbi_manageAccounts.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_MANAGEACC"]);
            bbi_manageAccounts.ItemClick += bbi_manageAccounts_ItemClick;
            group_extras.ItemLinks.Add(bbi_manageAccounts);

            // Funktion bbi_options
            bbi_options = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_OPTIONS"]);
            bbi_options.Glyph = MailRes.config_16_hot;
            bbi_options.LargeGlyph = MailRes.config_32_hot;
            bbi_options.ItemClick += bbi_options_ItemClick;
            group_extras.ItemLinks.Add(bbi_options);

            // Funktion bbi_clearTrash
            bbi_clearTrash = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_CLEARTRASH"]);
            bbi_clearTrash.Glyph = MailRes.trashdel_16;
            bbi_clearTrash.LargeGlyph = MailRes.trashdel_32;
            bbi_clearTrash.SuperTip = new SuperToolTip();
            bbi_clearTrash.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_CLEARTRASH"]);
            bbi_clearTrash.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_CLEARTRASH"]);
            bbi_clearTrash.ItemClick += bbi_clearTrash_ItemClick;
            // Clear Trash sits in the Extras group after a separator and is also linked into the
            // folder tree menu below.
            group_extras.ItemLinks.Add(bbi_clearTrash, true);

            // Funktion bbi_splitter
            bbi_splitterHorz = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_SPLITTERHORZ"]);
            // The three display-mode entries have captions only, no glyphs. They are reachable
            // only through the splitter button's dropdown.
            bbi_splitterHorz.ItemClick += bbi_splitterHorz_ItemClick;
            popUpMenuDisplayMode.ItemLinks.Add(bbi_splitterHorz);

            // Funktion bbi_splitterVert
            bbi_splitterVert =
              new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_SPLITTERVERT"]);
            bbi_splitterVert.ItemClick += bbi_splitterVert_ItemClick;
            popUpMenuDisplayMode.ItemLinks.Add(bbi_splitterVert);

            // Funktion bbi_splitterOff
            bbi_splitterOff = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_SPLITTEROFF"]);
            bbi_splitterOff.ItemClick += bbi_splitterOff_ItemClick;
            popUpMenuDisplayMode.ItemLinks.Add(bbi_splitterOff);

            // Funktion bbi_splitterChanged
            bbi_splitterChanged =
              new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_SPLITTER"]);
            bbi_splitterChanged.ButtonStyle = BarButtonStyle.DropDown;
            bbi_splitterChanged.DropDownControl = popUpMenuDisplayMode;
            bbi_splitterChanged.Glyph = MailRes.splitter_16;
            bbi_splitterChanged.LargeGlyph = MailRes.splitter_32;
            // Clicking the main part of the splitter button calls setSplitter through an anonymous
            // delegate, which cannot be removed later by name. The three entries in its dropdown
            // each have their own handlers instead.
            bbi_splitterChanged.ItemClick += delegate { setSplitter(); };
            bbi_splitterChanged.SuperTip = new SuperToolTip();
            bbi_splitterChanged.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_SPLITTER"]);
            bbi_splitterChanged.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_SPLITTER"]);
            group_extras.ItemLinks.Add(bbi_splitterChanged, true);

            // Funktion bbi_importOutlook
            bbi_importOutlook = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_IMPORTOL"]);
            bbi_importOutlook.Glyph = MailRes.icon_outlookImport_16;
            bbi_importOutlook.LargeGlyph = MailRes.icon_outlookImport_32;
            bbi_importOutlook.SuperTip = new SuperToolTip();
            bbi_importOutlook.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_IMPORTOL"]);
            bbi_importOutlook.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_IMPORTOL"]);
            bbi_importOutlook.ItemClick += bbi_importOutlook_ItemClick;
            group_extras.ItemLinks.Add(bbi_importOutlook, true);

            // Funktion bbi_pageSetup
            bbi_pageSetup = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_PAGESETUP"]);
            // Page Setup is linked only into the grid's right-click menu.
            bbi_pageSetup.Glyph = MailRes.printok_16;
            bbi_pageSetup.LargeGlyph = MailRes.printok_32;
            bbi_pageSetup.ItemClick += bbi_pageSetup_ItemClick;

            // Funktion bbi_print
            bbi_print = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_PRINTFULL"]);
            bbi_print.Glyph = MailRes.PRINTER_16;
            bbi_print.LargeGlyph = MailRes.PRINTER_32;
            // bbi_print uses the same caption key and click handler as bbi_printFull, so clicking
            // its main part prints in full. Its arrow opens popUpPrint. It is linked only into the
            // grid's right-click menu.
            bbi_print.ButtonStyle = BarButtonStyle.DropDown;
            bbi_print.DropDownControl = popUpPrint;
            bbi_print.ItemClick += bbi_printFull_ItemClick;

            // The text-only print uses the MOD_FUNC_PRINT key. It is reachable only as the second
            // entry of popUpPrint.
            bbi_printAsText = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_PRINT"]);
            bbi_printAsText.Glyph = MailRes.PRINTER_16;
            bbi_printAsText.LargeGlyph = MailRes.PRINTER_32;
            bbi_printAsText.ItemClick += bbi_printAsText_ItemClick;

            bbi_printFull = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_PRINTFULL"]);
            bbi_printFull.Glyph = MailRes.PRINTER_16;
            bbi_printFull.LargeGlyph = MailRes.PRINTER_32;
            bbi_printFull.ItemClick += bbi_printFull_ItemClick;

            // Funktion bbi_rules
            bbi_rules =
              new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_RULES"]);
            // Only the large glyph is set here, so this item has no small image.
            bbi_rules.LargeGlyph = MailRes.arrow_switch_right;
            bbi_rules.ItemClick += bbi_rules_ItemClick;
            group_extras.ItemLinks.Add(bbi_rules);

            // Funktion bbi_quickRule
            bbi_quickRule = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_QUICKRULE"]);
            // Quick Rule reuses the options icons and is linked only into the grid's right-click
            // menu.
            bbi_quickRule.Glyph = MailRes.config_16_hot;
            bbi_quickRule.LargeGlyph = MailRes.config_32_hot;
            bbi_quickRule.ItemClick += bbi_quickRule_ItemClick;

            // Funktion bbi_imap-Complete-Sync
            bbi_imapCompleteSync = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_IMAPRECEIVEALL"]);
            // This and the next three folder items are not placed in any ribbon group. They reach
            // the user only through popUpMenuTree.
            bbi_imapCompleteSync.Glyph = MailRes.sendReceive_16;
            bbi_imapCompleteSync.LargeGlyph = MailRes.sendReceive_32;
            bbi_imapCompleteSync.ItemClick += bbi_imapCompleteSync_ItemClick;

            // Funktion bbi_imap-Sync
            bbi_imapSync = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_IMAPRECEIVE"]);
            bbi_imapSync.Glyph = MailRes.Icon_folderreload_16;
            bbi_imapSync.LargeGlyph = MailRes.Icon_folderreload_32;
            bbi_imapSync.ItemClick += bbi_imapSync_ItemClick;

            // Funktion bbi_imap-NewFolder
            bbi_imapNewFolder = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_IMAPNEWFOLDER"]);
            bbi_imapNewFolder.Glyph = MailRes.Icon_folderadd_16;
            bbi_imapNewFolder.LargeGlyph = MailRes.Icon_folderadd_32;
            bbi_imapNewFolder.ItemClick += bbi_imapNewFolder_ItemClick;

            // Funktion bbi_imap-DeleteFolder
            bbi_imapDeleteFolder = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_IMAPDELETEFOLDER"]);
            bbi_imapDeleteFolder.Glyph = MailRes.Icon_folderdel_16;
            bbi_imapDeleteFolder.LargeGlyph = MailRes.Icon_folderdel_32;
            bbi_imapDeleteFolder.ItemClick += bbi_imapDeleteFolder_ItemClick;

            // Funktion bbi_renameFolder
            bbi_renameFolder = new BarButtonItem(ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_RENAMEFOLDER"]);
            bbi_renameFolder.Glyph = MailRes.FOLDER_16_hot;
            bbi_renameFolder.LargeGlyph = MailRes.FOLDER_32_hot;
            bbi_renameFolder.ItemClick += bbi_renameFolder_ItemClick;

            // PopUp into Menu
            popupMenuEmail.ItemLinks.Add(bbi_newMail);
            // The link order here is the order of the right-click menu. Each true argument puts a
            // separator before that entry, splitting the menu into reply, marking, storage, delete
            // and print sections.
            popupMenuEmail.ItemLinks.Add(bbi_reply);
            popupMenuEmail.ItemLinks.Add(bbi_replyAll);
            popupMenuEmail.ItemLinks.Add(bbi_forward);
            popupMenuEmail.ItemLinks.Add(bbi_markAsRead, true);
            popupMenuEmail.ItemLinks.Add(bbi_markAsUnread);
            popupMenuEmail.ItemLinks.Add(bbi_categorize);
            popupMenuEmail.ItemLinks.Add(bbi_quickRule);
            popupMenuEmail.ItemLinks.Add(bbi_save, true);
            popupMenuEmail.ItemLinks.Add(bbi_moveMails);
            popupMenuEmail.ItemLinks.Add(bbi_archive);
            popupMenuEmail.ItemLinks.Add(bbi_delete, true);
            popupMenuEmail.ItemLinks.Add(bbi_restore);
            popupMenuEmail.ItemLinks.Add(bbi_pageSetup, true);
            popupMenuEmail.ItemLinks.Add(bbi_print);
            // The two print styles go into bbi_print's dropdown, with full printing first. The
            // grid's right-click menu is attached just below, so right-clicking a mail row opens
            // popupMenuEmail.
            popUpPrint.ItemLinks.Add(bbi_printFull);
            popUpPrint.ItemLinks.Add(bbi_printAsText);
            // a right click on a mail opens the menu
            ribbonPage.Ribbon.Manager.SetPopupContextMenu(gridControl1, popupMenuEmail);

            // PopUp into Tree
            if (EmailApp.HasImapAccount)
            {
                // HasImapAccount is read once, at build time. When it is false the tree menu
                // starts at New Folder, and the true argument there then adds no visible separator
                // above it.
                popUpMenuTree.ItemLinks.Add(bbi_imapCompleteSync);
                popUpMenuTree.ItemLinks.Add(bbi_imapSync, true);
            }
            popUpMenuTree.ItemLinks.Add(bbi_imapNewFolder, true);
            popUpMenuTree.ItemLinks.Add(bbi_renameFolder);
            popUpMenuTree.ItemLinks.Add(bbi_imapDeleteFolder);
            popUpMenuTree.ItemLinks.Add(bbi_clearTrash, true);

            // Splitter position into config
            splitContainerControl1.SplitterPosition = userLocalConfig.EmailTreeWidth;
            // The tree width and the split direction are restored first. The branch below then
            // picks the second split's position and the grid view, and in the "off" case it
            // overrides the direction just set.
            splitContainerControl2.Horizontal = userLocalConfig.EmailSplitPanelDirectionHorz;
            // There are three cases. With the panel off, only Panel1 is shown, gridViewHorz is
            // used and Horizontal is forced to false; for example, Off=true with
            // DirectionHorz=true first sets Horizontal to true here and then back to false. With
            // the horizontal direction, EmailSplitPosHorz is used together with gridViewVert.
            // Otherwise EmailSplitPosVert is used with gridViewHorz.
            if (userLocalConfig.EmailSplitPanelOff)
            {
                splitContainerControl2.PanelVisibility = SplitPanelVisibility.Panel1;
                gridControl1.MainView = gridViewHorz;
                splitContainerControl2.Horizontal = false;
            }
            else if (userLocalConfig.EmailSplitPanelDirectionHorz)
            {
                splitContainerControl2.SplitterPosition = userLocalConfig.EmailSplitPosHorz;
                gridControl1.MainView = gridViewVert;
            }
            else
            {
                splitContainerControl2.SplitterPosition = userLocalConfig.EmailSplitPosVert;
                gridControl1.MainView = gridViewHorz;
            }

            // Add Repository
            RepositoryItemCheckEdit repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            // The cell shows the attachment icon when the value is true and no picture when it is
            // false.
            repositoryItemCheckEdit1.PictureChecked = MailRes.email_icon_attachment;
            repositoryItemCheckEdit1.PictureUnchecked = null;
            repositoryItemCheckEdit1.CheckStyle = CheckStyles.Style14;
            // The editor is registered in the grid's repository and is shared by both views. Both
            // views must already contain a column named HasAttachment for the next two lines to
            // assign it.
            gridControl1.RepositoryItems.Add(repositoryItemCheckEdit1);
            gridViewHorz.Columns["HasAttachment"].ColumnEdit = repositoryItemCheckEdit1;
            gridViewVert.Columns["HasAttachment"].ColumnEdit = repositoryItemCheckEdit1;

            // Tree ImageList
            treeIcons = new ImageList();
            treeIcons.ColorDepth = ColorDepth.Depth32Bit;
            // The tree's state image indexes follow this add order: 0 folder, 1 inbox, 2 archive,
            // 3 outbox, 4 sent, 5 concept, 6 trash, 7 IMAP root. Inserting or reordering an image
            // would shift every later index that tree nodes point to.
            treeIcons.Images.Add(MailRes.folder_16);
            treeIcons.Images.Add(MailRes.logo_inbox_16);
            treeIcons.Images.Add(MailRes.logo_archive_16);
            treeIcons.Images.Add(MailRes.logo_outbox_16);
            treeIcons.Images.Add(MailRes.logo_sent_16);
            treeIcons.Images.Add(MailRes.logo_concept_16);
            treeIcons.Images.Add(MailRes.logo_trash_16);
            treeIcons.Images.Add(MailRes.logo_imaproot_16);
            // The icons are attached as the tree's state images, so nodes pick them by their state
            // image index.
            treeList1.StateImageList = treeIcons;

        }
    }

}
