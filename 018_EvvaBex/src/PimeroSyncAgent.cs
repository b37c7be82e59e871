/*
 * Configures a Sync Services client agent that keeps thirty-four tables of a local Firebird
 * database in step with a server reached through a WCF client. The constructor sets up the two
 * providers. InitializeSyncTables then builds one SyncTable object per table and adds it to
 * Configuration.SyncTables; each object is a nested class that fixes its table name and requires
 * the table to exist already. OnInitialized then marks every table bidirectional through the
 * public properties. Those properties share their private fields with InitializeSyncTables, and
 * their setters keep the configuration's table collection in step with the field.
 * SyncProgressChanged handlers are passed on to the local provider and are not stored here.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using Microsoft.Synchronization;
using System.Collections.Generic;
using Microsoft.Synchronization.Data;
namespace EvvaBex {
    /// <summary>
    /// Sync agent for the whole table set. A caller creates it with a WCF client and a Firebird
    /// connection string, and everything this class adds to SyncAgent is set up in the constructor.
    /// After that, the properties give per-table access, and the event relays the local provider's
    /// progress reports.
    /// </summary>
    internal class PimeroSyncAgent : Microsoft.Synchronization.SyncAgent {

        /// <summary>
        /// Backing field for the XPObjectType property. It is null until InitializeSyncTables runs.
        /// After that it refers to the same object held in Configuration.SyncTables, because both
        /// the initializer and the property setter write the field and the collection together.
        /// </summary>
        private PimeroSyncAgent.XPObjectTypeSyncTable _XPObjectTypeSyncTable;

        /// <summary>
        /// Like each field below, this holds one instance of a nested SyncTable subclass. Reading
        /// it before the constructor reaches InitializeSyncTables yields null, which is why
        /// OnInitialized has to run after that call.
        /// </summary>
        private PimeroSyncAgent.SyncronizableItemSyncTable _SyncronizableItemSyncTable;

        private PimeroSyncAgent.FolderRightSyncTable _FolderRightSyncTable;

        private PimeroSyncAgent.FolderSyncTable _FolderSyncTable;

        private PimeroSyncAgent.UserSyncTable _UserSyncTable;

        private PimeroSyncAgent.GroupSyncTable _GroupSyncTable;

        /// <summary>
        /// Field order here matches neither the add order in InitializeSyncTables nor the
        /// processing order. Only the order of the Add calls decides where a table sits in the
        /// collection.
        /// </summary>
        private PimeroSyncAgent.UserUsers_GroupGroupsSyncTable _UserUsers_GroupGroupsSyncTable;

        private PimeroSyncAgent.GroupRightSyncTable _GroupRightSyncTable;

        private PimeroSyncAgent.UserRightSyncTable _UserRightSyncTable;

        private PimeroSyncAgent.FolderItemSyncTable _FolderItemSyncTable;

        private PimeroSyncAgent.CategorySyncTable _CategorySyncTable;

        /// <summary>
        /// Only the TableName string inside the nested class reaches the providers. The suffix in
        /// this field, its property and its class is just part of those identifiers, so renaming
        /// them in C# does not change which table is synchronized.
        /// </summary>
        private PimeroSyncAgent.FolderItemFolderItems__0D3753B0SyncTable _FolderItemFolderItems__0D3753B0SyncTable;

        private PimeroSyncAgent.CustomValueSyncTable _CustomValueSyncTable;

        private PimeroSyncAgent.CustomFieldSyncTable _CustomFieldSyncTable;

        private PimeroSyncAgent.FolderRecurItemSyncTable _FolderRecurItemSyncTable;

        private PimeroSyncAgent.FolderApptItemSyncTable _FolderApptItemSyncTable;

        private PimeroSyncAgent.ApptFolderSyncTable _ApptFolderSyncTable;

        private PimeroSyncAgent.FolderApptItemItems_Ap_DFF0F5F4SyncTable _FolderApptItemItems_Ap_DFF0F5F4SyncTable;

        private PimeroSyncAgent.FolderContactItemSyncTable _FolderContactItemSyncTable;

        private PimeroSyncAgent.ContactFolderSyncTable _ContactFolderSyncTable;

        private PimeroSyncAgent.FolderContactItemItems_E07C250ESyncTable _FolderContactItemItems_E07C250ESyncTable;

        private PimeroSyncAgent.FolderContactItemConta_FE4F38FCSyncTable _FolderContactItemConta_FE4F38FCSyncTable;

        private PimeroSyncAgent.PhoneNumberSyncTable _PhoneNumberSyncTable;

        private PimeroSyncAgent.PhoneNumberTypeSyncTable _PhoneNumberTypeSyncTable;

        private PimeroSyncAgent.UserApptReminderSyncTable _UserApptReminderSyncTable;

        private PimeroSyncAgent.UserReminderSyncTable _UserReminderSyncTable;

        private PimeroSyncAgent.FolderNoteItemSyncTable _FolderNoteItemSyncTable;

        private PimeroSyncAgent.NoteFolderSyncTable _NoteFolderSyncTable;

        private PimeroSyncAgent.NoteFolderFolders_Fold_801F169ESyncTable _NoteFolderFolders_Fold_801F169ESyncTable;

        private PimeroSyncAgent.UserTaskReminderSyncTable _UserTaskReminderSyncTable;

        private PimeroSyncAgent.FolderTaskItemSyncTable _FolderTaskItemSyncTable;

        private PimeroSyncAgent.TaskFolderSyncTable _TaskFolderSyncTable;

        private PimeroSyncAgent.TaskFolderFolders_Fold_207F1058SyncTable _TaskFolderFolders_Fold_207F1058SyncTable;

        /// <summary>
        /// Last of the thirty-four backing fields. ContactFilter is also the last table
        /// InitializeSyncTables adds, so it sits at the end of the collection.
        /// </summary>
        private PimeroSyncAgent.ContactFilterSyncTable _ContactFilterSyncTable;

        /// <summary>
        /// This event has no delegate storage of its own: add and remove forward each handler to
        /// the local provider, so handlers live on the FirebirdClientSyncProvider instance and
        /// receive that provider's progress reports. Both accessors cast LocalProvider on every
        /// call, so they work only while LocalProvider holds a FirebirdClientSyncProvider. If it is
        /// given another provider type, the cast throws InvalidCastException.
        /// </summary>
        public event System.EventHandler<SyncProgressEventArgs> SyncProgressChanged {
            add {
                ((FirebirdClientSyncProvider)(base.LocalProvider)).SyncProgressChanged += value;
            }
            // Removal takes effect only on the provider instance the handler was added to. If
            // LocalProvider was replaced by a different FirebirdClientSyncProvider in between, the
            // old instance keeps the handler and the new one has nothing to remove.
            remove {
                ((FirebirdClientSyncProvider)(base.LocalProvider)).SyncProgressChanged -= value;
            }
        }

        #region Can be filled with custom code.
        /// <summary>
        /// Runs once from the constructor, after InitializeSyncTables, and sets every table to
        /// Bidirectional, so a session both uploads local changes and downloads server changes for
        /// all thirty-four tables. It goes through the public properties, so the fields must
        /// already be filled; if it is called earlier, the first getter returns null and the
        /// assignment throws NullReferenceException. Without this method, each SyncTable keeps the
        /// library's default direction, DownloadOnly.
        /// </summary>
        private void OnInitialized() {
            #region Can be filled with custom code.
            // Custom initialization code for the agent can be specified here.
            // Please note that this code will be called before synchronization begins.
            XPObjectType.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            SyncronizableItem.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            FolderRight.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            Folder.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            User.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            Group.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            UserUsers_GroupGroups.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            GroupRight.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            UserRight.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            // Direction is set on the object the property returns at this moment. A table later
            // assigned through a setter does not pass through here, so it keeps whatever direction
            // its creator gave it.
            FolderItem.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            Category.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            FolderItemFolderItems__0D3753B0.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            CustomValue.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            CustomField.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            FolderRecurItem.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            FolderApptItem.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            ApptFolder.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            FolderApptItemItems_Ap_DFF0F5F4.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            FolderContactItem.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            ContactFolder.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            FolderContactItemItems_E07C250E.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            FolderContactItemConta_FE4F38FC.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            PhoneNumber.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            PhoneNumberType.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            UserApptReminder.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            UserReminder.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            FolderNoteItem.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            NoteFolder.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            NoteFolderFolders_Fold_801F169E.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            UserTaskReminder.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            FolderTaskItem.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            TaskFolder.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            TaskFolderFolders_Fold_207F1058.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            // This list names exactly the thirty-four tables InitializeSyncTables creates. A table
            // added there but not here would keep the default direction. A line here for a table
            // that is never created there would throw on the null field.
            ContactFilter.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
            #endregion
        }
        #endregion

        /// <summary>
        /// The order of the steps matters. The StateChanged handler is attached first, and the
        /// local and remote providers are set next. InitializeSyncTables then creates and registers
        /// the tables, and OnInitialized adjusts them last because it reads them through the
        /// properties. proxy is the WCF client the remote provider uses for every server call, and
        /// connStr goes unchanged to the Firebird provider.
        /// </summary>
        public PimeroSyncAgent(EvvaBex.WCFTest.Service1Client proxy, string connStr) {
            StateChanged += new System.EventHandler<Microsoft.Synchronization.SessionStateChangedEventArgs>(PimeroSyncAgent_StateChanged);
            // Setting LocalProvider here is also what makes the SyncProgressChanged accessors
            // usable, since they cast this property on every add and remove.
            this.LocalProvider = new FirebirdClientSyncProvider(connStr);
            // ServerSyncProviderProxy does not reach a database itself. It forwards the agent's
            // schema, change-retrieval and change-application requests to the service object it
            // wraps, here the generated WCF client, so that service must expose the matching
            // operations.
            this.RemoteProvider = new Microsoft.Synchronization.Data.ServerSyncProviderProxy(proxy);
            // Must come before OnInitialized; otherwise the property getters used there return
            // null fields.
            this.InitializeSyncTables();
            this.OnInitialized();
        }

        /// <summary>
        /// Subscribed in the constructor to the agent's StateChanged event, which SyncAgent raises
        /// as a session moves between its states. The body holds no statements, so a state change
        /// runs no code of this class.
        /// </summary>
        private void PimeroSyncAgent_StateChanged(object sender, Microsoft.Synchronization.SessionStateChangedEventArgs e) {
            #region Can be filled with custom code.
            // Custom code related to events raised by the synchronization agent can be specified here
            #endregion
        }

        /// <summary>
        /// Gives access to the XPObjectType table object. The setter removes the current object
        /// from Configuration.SyncTables before storing and adding the new one, so the collection
        /// never holds both. Nothing is copied from the old object: the new one keeps its own
        /// SyncGroup and SyncDirection rather than the separate group and Bidirectional direction
        /// set by InitializeSyncTables and OnInitialized.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.XPObjectTypeSyncTable XPObjectType {
            get {
                return this._XPObjectTypeSyncTable;
            }
            set {
                // Add appends at the end. A replaced XPObjectType therefore moves from first
                // place, where InitializeSyncTables put it, to thirty-fourth place, which changes
                // where it falls in processing order.
                this.Configuration.SyncTables.Remove(this._XPObjectTypeSyncTable);
                this._XPObjectTypeSyncTable = value;
                this.Configuration.SyncTables.Add(this._XPObjectTypeSyncTable);
            }
        }

        /// <summary>
        /// SyncronizableItem is second in the collection and the first member of PimeroSyncGroup.
        /// Assigning through this setter moves it behind the thirty-two tables that
        /// InitializeSyncTables added after it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.SyncronizableItemSyncTable SyncronizableItem {
            get {
                return this._SyncronizableItemSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._SyncronizableItemSyncTable);
                this._SyncronizableItemSyncTable = value;
                this.Configuration.SyncTables.Add(this._SyncronizableItemSyncTable);
            }
        }

        /// <summary>
        /// FolderRight is declared third but is added twenty-fifth. Its position follows the add
        /// order in InitializeSyncTables, not the order of these properties.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.FolderRightSyncTable FolderRight {
            get {
                return this._FolderRightSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._FolderRightSyncTable);
                this._FolderRightSyncTable = value;
                this.Configuration.SyncTables.Add(this._FolderRightSyncTable);
            }
        }

        /// <summary>
        /// Folder is fourth in the collection, directly after User. A setter call moves it behind
        /// all thirty-three others.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.FolderSyncTable Folder {
            get {
                return this._FolderSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._FolderSyncTable);
                this._FolderSyncTable = value;
                this.Configuration.SyncTables.Add(this._FolderSyncTable);
            }
        }

        /// <summary>
        /// User is third in the collection, after XPObjectType and SyncronizableItem. Replacing it
        /// puts it last, behind Folder and the rights and reminder tables.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.UserSyncTable User {
            get {
                return this._UserSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._UserSyncTable);
                this._UserSyncTable = value;
                this.Configuration.SyncTables.Add(this._UserSyncTable);
            }
        }

        /// <summary>
        /// Group is fourteenth in the collection. Like every setter here, this one needs the new
        /// object's SyncGroup set by the caller if it is to stay in PimeroSyncGroup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.GroupSyncTable Group {
            get {
                return this._GroupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._GroupSyncTable);
                this._GroupSyncTable = value;
                this.Configuration.SyncTables.Add(this._GroupSyncTable);
            }
        }

        /// <summary>
        /// UserUsers_GroupGroups is thirty-third, after both User and Group and directly before
        /// ContactFilter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.UserUsers_GroupGroupsSyncTable UserUsers_GroupGroups {
            get {
                return this._UserUsers_GroupGroupsSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._UserUsers_GroupGroupsSyncTable);
                this._UserUsers_GroupGroupsSyncTable = value;
                this.Configuration.SyncTables.Add(this._UserUsers_GroupGroupsSyncTable);
            }
        }

        /// <summary>
        /// GroupRight is twenty-sixth, directly after FolderRight.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.GroupRightSyncTable GroupRight {
            get {
                return this._GroupRightSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._GroupRightSyncTable);
                this._GroupRightSyncTable = value;
                this.Configuration.SyncTables.Add(this._GroupRightSyncTable);
            }
        }

        /// <summary>
        /// UserRight is thirty-first, after UserApptReminder and before UserTaskReminder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.UserRightSyncTable UserRight {
            get {
                return this._UserRightSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._UserRightSyncTable);
                this._UserRightSyncTable = value;
                this.Configuration.SyncTables.Add(this._UserRightSyncTable);
            }
        }

        /// <summary>
        /// FolderItem is eighth, after the four folder tables that precede it and CustomField, and
        /// before the specific item tables such as FolderRecurItem.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.FolderItemSyncTable FolderItem {
            get {
                return this._FolderItemSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._FolderItemSyncTable);
                this._FolderItemSyncTable = value;
                this.Configuration.SyncTables.Add(this._FolderItemSyncTable);
            }
        }

        /// <summary>
        /// Category is nineteenth, between PhoneNumberType and CustomValue.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.CategorySyncTable Category {
            get {
                return this._CategorySyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._CategorySyncTable);
                this._CategorySyncTable = value;
                this.Configuration.SyncTables.Add(this._CategorySyncTable);
            }
        }

        /// <summary>
        /// This table is twenty-fourth, the last of the four hex-suffixed tables added in a row by
        /// InitializeSyncTables.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.FolderItemFolderItems__0D3753B0SyncTable FolderItemFolderItems__0D3753B0 {
            get {
                return this._FolderItemFolderItems__0D3753B0SyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._FolderItemFolderItems__0D3753B0SyncTable);
                this._FolderItemFolderItems__0D3753B0SyncTable = value;
                this.Configuration.SyncTables.Add(this._FolderItemFolderItems__0D3753B0SyncTable);
            }
        }

        /// <summary>
        /// CustomValue is twentieth, so it comes well after CustomField in seventh place. Replacing
        /// CustomField through its setter reverses that order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.CustomValueSyncTable CustomValue {
            get {
                return this._CustomValueSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._CustomValueSyncTable);
                this._CustomValueSyncTable = value;
                this.Configuration.SyncTables.Add(this._CustomValueSyncTable);
            }
        }

        /// <summary>
        /// CustomField is seventh, the first table after the three folder-type tables.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.CustomFieldSyncTable CustomField {
            get {
                return this._CustomFieldSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._CustomFieldSyncTable);
                this._CustomFieldSyncTable = value;
                this.Configuration.SyncTables.Add(this._CustomFieldSyncTable);
            }
        }

        /// <summary>
        /// FolderRecurItem is ninth, directly after FolderItem.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.FolderRecurItemSyncTable FolderRecurItem {
            get {
                return this._FolderRecurItemSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._FolderRecurItemSyncTable);
                this._FolderRecurItemSyncTable = value;
                this.Configuration.SyncTables.Add(this._FolderRecurItemSyncTable);
            }
        }

        /// <summary>
        /// FolderApptItem is eleventh, after FolderContactItem and before FolderNoteItem.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.FolderApptItemSyncTable FolderApptItem {
            get {
                return this._FolderApptItemSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._FolderApptItemSyncTable);
                this._FolderApptItemSyncTable = value;
                this.Configuration.SyncTables.Add(this._FolderApptItemSyncTable);
            }
        }

        /// <summary>
        /// ApptFolder is fifth, directly after Folder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.ApptFolderSyncTable ApptFolder {
            get {
                return this._ApptFolderSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._ApptFolderSyncTable);
                this._ApptFolderSyncTable = value;
                this.Configuration.SyncTables.Add(this._ApptFolderSyncTable);
            }
        }

        /// <summary>
        /// This table is twenty-first, the first of the hex-suffixed tables in the collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.FolderApptItemItems_Ap_DFF0F5F4SyncTable FolderApptItemItems_Ap_DFF0F5F4 {
            get {
                return this._FolderApptItemItems_Ap_DFF0F5F4SyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._FolderApptItemItems_Ap_DFF0F5F4SyncTable);
                this._FolderApptItemItems_Ap_DFF0F5F4SyncTable = value;
                this.Configuration.SyncTables.Add(this._FolderApptItemItems_Ap_DFF0F5F4SyncTable);
            }
        }

        /// <summary>
        /// FolderContactItem is tenth in the collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.FolderContactItemSyncTable FolderContactItem {
            get {
                return this._FolderContactItemSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._FolderContactItemSyncTable);
                this._FolderContactItemSyncTable = value;
                this.Configuration.SyncTables.Add(this._FolderContactItemSyncTable);
            }
        }

        /// <summary>
        /// ContactFolder is sixth, after ApptFolder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.ContactFolderSyncTable ContactFolder {
            get {
                return this._ContactFolderSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._ContactFolderSyncTable);
                this._ContactFolderSyncTable = value;
                this.Configuration.SyncTables.Add(this._ContactFolderSyncTable);
            }
        }

        /// <summary>
        /// This table is twenty-third, and FolderContactItemConta_FE4F38FC comes just before it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.FolderContactItemItems_E07C250ESyncTable FolderContactItemItems_E07C250E {
            get {
                return this._FolderContactItemItems_E07C250ESyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._FolderContactItemItems_E07C250ESyncTable);
                this._FolderContactItemItems_E07C250ESyncTable = value;
                this.Configuration.SyncTables.Add(this._FolderContactItemItems_E07C250ESyncTable);
            }
        }

        /// <summary>
        /// This table is twenty-second in the collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.FolderContactItemConta_FE4F38FCSyncTable FolderContactItemConta_FE4F38FC {
            get {
                return this._FolderContactItemConta_FE4F38FCSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._FolderContactItemConta_FE4F38FCSyncTable);
                this._FolderContactItemConta_FE4F38FCSyncTable = value;
                this.Configuration.SyncTables.Add(this._FolderContactItemConta_FE4F38FCSyncTable);
            }
        }

        /// <summary>
        /// PhoneNumber is twenty-eighth, so it follows PhoneNumberType in eighteenth place.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.PhoneNumberSyncTable PhoneNumber {
            get {
                return this._PhoneNumberSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._PhoneNumberSyncTable);
                this._PhoneNumberSyncTable = value;
                this.Configuration.SyncTables.Add(this._PhoneNumberSyncTable);
            }
        }

        /// <summary>
        /// PhoneNumberType is eighteenth, directly after UserReminder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.PhoneNumberTypeSyncTable PhoneNumberType {
            get {
                return this._PhoneNumberTypeSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._PhoneNumberTypeSyncTable);
                this._PhoneNumberTypeSyncTable = value;
                this.Configuration.SyncTables.Add(this._PhoneNumberTypeSyncTable);
            }
        }

        /// <summary>
        /// UserApptReminder is thirtieth in the collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.UserApptReminderSyncTable UserApptReminder {
            get {
                return this._UserApptReminderSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._UserApptReminderSyncTable);
                this._UserApptReminderSyncTable = value;
                this.Configuration.SyncTables.Add(this._UserApptReminderSyncTable);
            }
        }

        /// <summary>
        /// UserReminder is seventeenth, well before UserApptReminder and UserTaskReminder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.UserReminderSyncTable UserReminder {
            get {
                return this._UserReminderSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._UserReminderSyncTable);
                this._UserReminderSyncTable = value;
                this.Configuration.SyncTables.Add(this._UserReminderSyncTable);
            }
        }

        /// <summary>
        /// FolderNoteItem is twelfth in the collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.FolderNoteItemSyncTable FolderNoteItem {
            get {
                return this._FolderNoteItemSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._FolderNoteItemSyncTable);
                this._FolderNoteItemSyncTable = value;
                this.Configuration.SyncTables.Add(this._FolderNoteItemSyncTable);
            }
        }

        /// <summary>
        /// NoteFolder is fifteenth, directly after Group.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.NoteFolderSyncTable NoteFolder {
            get {
                return this._NoteFolderSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._NoteFolderSyncTable);
                this._NoteFolderSyncTable = value;
                this.Configuration.SyncTables.Add(this._NoteFolderSyncTable);
            }
        }

        /// <summary>
        /// This table is twenty-seventh, after NoteFolder in fifteenth place.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.NoteFolderFolders_Fold_801F169ESyncTable NoteFolderFolders_Fold_801F169E {
            get {
                return this._NoteFolderFolders_Fold_801F169ESyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._NoteFolderFolders_Fold_801F169ESyncTable);
                this._NoteFolderFolders_Fold_801F169ESyncTable = value;
                this.Configuration.SyncTables.Add(this._NoteFolderFolders_Fold_801F169ESyncTable);
            }
        }

        /// <summary>
        /// UserTaskReminder is thirty-second in the collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.UserTaskReminderSyncTable UserTaskReminder {
            get {
                return this._UserTaskReminderSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._UserTaskReminderSyncTable);
                this._UserTaskReminderSyncTable = value;
                this.Configuration.SyncTables.Add(this._UserTaskReminderSyncTable);
            }
        }

        /// <summary>
        /// FolderTaskItem is thirteenth, the last of the Folder*Item tables in the first run of
        /// additions.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.FolderTaskItemSyncTable FolderTaskItem {
            get {
                return this._FolderTaskItemSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._FolderTaskItemSyncTable);
                this._FolderTaskItemSyncTable = value;
                this.Configuration.SyncTables.Add(this._FolderTaskItemSyncTable);
            }
        }

        /// <summary>
        /// TaskFolder is sixteenth, directly after NoteFolder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.TaskFolderSyncTable TaskFolder {
            get {
                return this._TaskFolderSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._TaskFolderSyncTable);
                this._TaskFolderSyncTable = value;
                this.Configuration.SyncTables.Add(this._TaskFolderSyncTable);
            }
        }

        /// <summary>
        /// This table is twenty-ninth, after TaskFolder in sixteenth place.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.TaskFolderFolders_Fold_207F1058SyncTable TaskFolderFolders_Fold_207F1058 {
            get {
                return this._TaskFolderFolders_Fold_207F1058SyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._TaskFolderFolders_Fold_207F1058SyncTable);
                this._TaskFolderFolders_Fold_207F1058SyncTable = value;
                this.Configuration.SyncTables.Add(this._TaskFolderFolders_Fold_207F1058SyncTable);
            }
        }

        /// <summary>
        /// ContactFilter is already last, so replacing it through this setter removes it and
        /// appends the new object at the same final position.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PimeroSyncAgent.ContactFilterSyncTable ContactFilter {
            get {
                return this._ContactFilterSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._ContactFilterSyncTable);
                this._ContactFilterSyncTable = value;
                this.Configuration.SyncTables.Add(this._ContactFilterSyncTable);
            }
        }
        
        // Initialize the agent with the default settings.
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeSyncTables() {
            // One group is shared by thirty-three of the tables. Sync Services applies the changes
            // of one SyncGroup's tables in a single transaction, so they are committed or rolled
            // back together.
            Microsoft.Synchronization.Data.SyncGroup syncGroup1 = new Microsoft.Synchronization.Data.SyncGroup("PimeroSyncGroup");
            // XPObjectType is created first and gets a group of its own. Its changes are therefore
            // applied apart from PimeroSyncGroup, and it takes first place in the collection.
            this._XPObjectTypeSyncTable = new PimeroSyncAgent.XPObjectTypeSyncTable();
            this._XPObjectTypeSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("XPObjectTypeSyncTableSyncGroup");
            // Each table is added right after its group is set. The add order is the order of
            // Configuration.SyncTables, which is the order Sync Services works through the tables,
            // so moving these three-line blocks changes that processing order.
            this.Configuration.SyncTables.Add(this._XPObjectTypeSyncTable);
            this._SyncronizableItemSyncTable = new PimeroSyncAgent.SyncronizableItemSyncTable();
            this._SyncronizableItemSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._SyncronizableItemSyncTable);
            // User is placed ahead of Folder and every later table; only XPObjectType and
            // SyncronizableItem come before it.
            this._UserSyncTable = new PimeroSyncAgent.UserSyncTable();
            this._UserSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._UserSyncTable);
            this._FolderSyncTable = new PimeroSyncAgent.FolderSyncTable();
            this._FolderSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._FolderSyncTable);
            this._ApptFolderSyncTable = new PimeroSyncAgent.ApptFolderSyncTable();
            this._ApptFolderSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._ApptFolderSyncTable);
            this._ContactFolderSyncTable = new PimeroSyncAgent.ContactFolderSyncTable();
            this._ContactFolderSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._ContactFolderSyncTable);
            this._CustomFieldSyncTable = new PimeroSyncAgent.CustomFieldSyncTable();
            this._CustomFieldSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._CustomFieldSyncTable);
            // FolderItem is added after Folder, the three folder-type tables and CustomField, and
            // before the item tables that follow it.
            this._FolderItemSyncTable = new PimeroSyncAgent.FolderItemSyncTable();
            this._FolderItemSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._FolderItemSyncTable);
            this._FolderRecurItemSyncTable = new PimeroSyncAgent.FolderRecurItemSyncTable();
            this._FolderRecurItemSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._FolderRecurItemSyncTable);
            this._FolderContactItemSyncTable = new PimeroSyncAgent.FolderContactItemSyncTable();
            this._FolderContactItemSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._FolderContactItemSyncTable);
            this._FolderApptItemSyncTable = new PimeroSyncAgent.FolderApptItemSyncTable();
            this._FolderApptItemSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._FolderApptItemSyncTable);
            this._FolderNoteItemSyncTable = new PimeroSyncAgent.FolderNoteItemSyncTable();
            this._FolderNoteItemSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._FolderNoteItemSyncTable);
            this._FolderTaskItemSyncTable = new PimeroSyncAgent.FolderTaskItemSyncTable();
            this._FolderTaskItemSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._FolderTaskItemSyncTable);
            // Group comes fourteenth, after the folder and item tables and before the rights,
            // reminder and membership tables added further down.
            this._GroupSyncTable = new PimeroSyncAgent.GroupSyncTable();
            this._GroupSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._GroupSyncTable);
            this._NoteFolderSyncTable = new PimeroSyncAgent.NoteFolderSyncTable();
            this._NoteFolderSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._NoteFolderSyncTable);
            this._TaskFolderSyncTable = new PimeroSyncAgent.TaskFolderSyncTable();
            this._TaskFolderSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._TaskFolderSyncTable);
            this._UserReminderSyncTable = new PimeroSyncAgent.UserReminderSyncTable();
            this._UserReminderSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._UserReminderSyncTable);
            this._PhoneNumberTypeSyncTable = new PimeroSyncAgent.PhoneNumberTypeSyncTable();
            this._PhoneNumberTypeSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._PhoneNumberTypeSyncTable);
            this._CategorySyncTable = new PimeroSyncAgent.CategorySyncTable();
            this._CategorySyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._CategorySyncTable);
            this._CustomValueSyncTable = new PimeroSyncAgent.CustomValueSyncTable();
            this._CustomValueSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._CustomValueSyncTable);
            // From here the add order is nearly alphabetical: the suffixed tables, then the
            // rights, phone and reminder tables, and finally UserUsers_GroupGroups.
            this._FolderApptItemItems_Ap_DFF0F5F4SyncTable = new PimeroSyncAgent.FolderApptItemItems_Ap_DFF0F5F4SyncTable();
            this._FolderApptItemItems_Ap_DFF0F5F4SyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._FolderApptItemItems_Ap_DFF0F5F4SyncTable);
            this._FolderContactItemConta_FE4F38FCSyncTable = new PimeroSyncAgent.FolderContactItemConta_FE4F38FCSyncTable();
            this._FolderContactItemConta_FE4F38FCSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._FolderContactItemConta_FE4F38FCSyncTable);
            this._FolderContactItemItems_E07C250ESyncTable = new PimeroSyncAgent.FolderContactItemItems_E07C250ESyncTable();
            this._FolderContactItemItems_E07C250ESyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._FolderContactItemItems_E07C250ESyncTable);
            this._FolderItemFolderItems__0D3753B0SyncTable = new PimeroSyncAgent.FolderItemFolderItems__0D3753B0SyncTable();
            this._FolderItemFolderItems__0D3753B0SyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._FolderItemFolderItems__0D3753B0SyncTable);
            // FolderRight, GroupRight and UserRight land at places twenty-five, twenty-six and
            // thirty-one, all after User, Group and Folder.
            this._FolderRightSyncTable = new PimeroSyncAgent.FolderRightSyncTable();
            this._FolderRightSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._FolderRightSyncTable);
            this._GroupRightSyncTable = new PimeroSyncAgent.GroupRightSyncTable();
            this._GroupRightSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._GroupRightSyncTable);
            this._NoteFolderFolders_Fold_801F169ESyncTable = new PimeroSyncAgent.NoteFolderFolders_Fold_801F169ESyncTable();
            this._NoteFolderFolders_Fold_801F169ESyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._NoteFolderFolders_Fold_801F169ESyncTable);
            this._PhoneNumberSyncTable = new PimeroSyncAgent.PhoneNumberSyncTable();
            this._PhoneNumberSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._PhoneNumberSyncTable);
            this._TaskFolderFolders_Fold_207F1058SyncTable = new PimeroSyncAgent.TaskFolderFolders_Fold_207F1058SyncTable();
            this._TaskFolderFolders_Fold_207F1058SyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._TaskFolderFolders_Fold_207F1058SyncTable);
            this._UserApptReminderSyncTable = new PimeroSyncAgent.UserApptReminderSyncTable();
            this._UserApptReminderSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._UserApptReminderSyncTable);
            this._UserRightSyncTable = new PimeroSyncAgent.UserRightSyncTable();
            this._UserRightSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._UserRightSyncTable);
            this._UserTaskReminderSyncTable = new PimeroSyncAgent.UserTaskReminderSyncTable();
            this._UserTaskReminderSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._UserTaskReminderSyncTable);
            // UserUsers_GroupGroups is added after both User and Group.
            this._UserUsers_GroupGroupsSyncTable = new PimeroSyncAgent.UserUsers_GroupGroupsSyncTable();
            this._UserUsers_GroupGroupsSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._UserUsers_GroupGroupsSyncTable);
            // ContactFilter is added last and joins PimeroSyncGroup like the other thirty-two
            // tables apart from XPObjectType.
            this._ContactFilterSyncTable = new PimeroSyncAgent.ContactFilterSyncTable();
            this._ContactFilterSyncTable.SyncGroup = syncGroup1;
            this.Configuration.SyncTables.Add(this._ContactFilterSyncTable);
        }

        /// <summary>
        /// Each nested class below follows this pattern. The constructor calls
        /// InitializeTableOptions, which sets the table name the providers look up and requires
        /// that table to exist already. The shown code creates instances only in
        /// InitializeSyncTables.
        /// </summary>
        public class XPObjectTypeSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public XPObjectTypeSyncTable() {
                // The name and creation option are set in the constructor, so they are in place
                // before InitializeSyncTables assigns the group and adds the table.
                this.InitializeTableOptions();
            }
            
            /// <summary>
            /// Marked DebuggerNonUserCode, so a debugger with Just My Code enabled steps over this
            /// method.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                // This string, not the class or property name, is what the providers use to find
                // the table, so it must match the table's real name on both the client and the
                // server.
                this.TableName = "XPObjectType";
                // With UseExistingTableOrFail, the client side does not create XPObjectType: if
                // the local Firebird database lacks the table, synchronization fails instead of
                // building it.
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class SyncronizableItemSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public SyncronizableItemSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                // The spelling SyncronizableItem is the table's name as used here. Correcting it
                // in this string alone would point the providers at a different table.
                this.TableName = "SyncronizableItem";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class FolderRightSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public FolderRightSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "FolderRight";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class FolderSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public FolderSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "Folder";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class UserSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public UserSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                // As with every TableName here, the value is a bare table name with no schema or
                // owner part.
                this.TableName = "User";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class GroupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public GroupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "Group";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class UserUsers_GroupGroupsSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public UserUsers_GroupGroupsSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "UserUsers_GroupGroups";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class GroupRightSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public GroupRightSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "GroupRight";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class UserRightSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public UserRightSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "UserRight";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class FolderItemSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public FolderItemSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "FolderItem";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class CategorySyncTable : Microsoft.Synchronization.Data.SyncTable {
            public CategorySyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "Category";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class FolderItemFolderItems__0D3753B0SyncTable : Microsoft.Synchronization.Data.SyncTable {
            public FolderItemFolderItems__0D3753B0SyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                // The suffix belongs to the table name itself, so it must stay exactly as written
                // for the provider to find the table.
                this.TableName = "FolderItemFolderItems__0D3753B0";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class CustomValueSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public CustomValueSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "CustomValue";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class CustomFieldSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public CustomFieldSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "CustomField";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class FolderRecurItemSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public FolderRecurItemSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "FolderRecurItem";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class FolderApptItemSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public FolderApptItemSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "FolderApptItem";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class ApptFolderSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public ApptFolderSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ApptFolder";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class FolderApptItemItems_Ap_DFF0F5F4SyncTable : Microsoft.Synchronization.Data.SyncTable {
            public FolderApptItemItems_Ap_DFF0F5F4SyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                // Same rule as the other suffixed tables: the full string, suffix included,
                // identifies the table.
                this.TableName = "FolderApptItemItems_Ap_DFF0F5F4";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class FolderContactItemSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public FolderContactItemSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "FolderContactItem";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class ContactFolderSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public ContactFolderSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ContactFolder";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class FolderContactItemItems_E07C250ESyncTable : Microsoft.Synchronization.Data.SyncTable {
            public FolderContactItemItems_E07C250ESyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                // This string differs from FolderContactItemConta_FE4F38FC only after the first
                // seventeen characters, so the two tables are easy to confuse when edited by hand.
                this.TableName = "FolderContactItemItems_E07C250E";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class FolderContactItemConta_FE4F38FCSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public FolderContactItemConta_FE4F38FCSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "FolderContactItemConta_FE4F38FC";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class PhoneNumberSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public PhoneNumberSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "PhoneNumber";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class PhoneNumberTypeSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public PhoneNumberTypeSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "PhoneNumberType";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class UserApptReminderSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public UserApptReminderSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "UserApptReminder";
                // Every table in this agent uses the same creation option, so none of the
                // thirty-four tables is ever created on the client by these settings.
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class UserReminderSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public UserReminderSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "UserReminder";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class FolderNoteItemSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public FolderNoteItemSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "FolderNoteItem";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class NoteFolderSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public NoteFolderSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "NoteFolder";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class NoteFolderFolders_Fold_801F169ESyncTable : Microsoft.Synchronization.Data.SyncTable {
            public NoteFolderFolders_Fold_801F169ESyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                // The suffixed name is used exactly as written; a typo shows up only when the
                // provider fails to find the table at sync time.
                this.TableName = "NoteFolderFolders_Fold_801F169E";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class UserTaskReminderSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public UserTaskReminderSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "UserTaskReminder";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class FolderTaskItemSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public FolderTaskItemSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "FolderTaskItem";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class TaskFolderSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public TaskFolderSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "TaskFolder";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class TaskFolderFolders_Fold_207F1058SyncTable : Microsoft.Synchronization.Data.SyncTable {
            public TaskFolderFolders_Fold_207F1058SyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                // The last of the suffixed table names in this file.
                this.TableName = "TaskFolderFolders_Fold_207F1058";
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }

        public class ContactFilterSyncTable : Microsoft.Synchronization.Data.SyncTable {
            public ContactFilterSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ContactFilter";
                // Like the other thirty-three tables, ContactFilter must already exist in the
                // local database before the first session, or synchronization fails.
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UseExistingTableOrFail;
            }
        }
    }
}
