/*
 * Keeps one user's local settings in a binary-serialized object bound to a file path. Load
 * deserializes the file or, when it is missing or unreadable, builds defaults that open every
 * readable non-root folder and saves them at once. Every property setter goes through Set, which
 * ignores unchanged values, writes the whole object back with Save and then raises
 * PropertyChanged. OpenFolder and CloseFolder do the same for the per-type lists of open folder
 * ids, with their own events. The NonSerialized fields (path, events and mail folder state) are
 * not written, so Load must restore the path after each read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.Xpo;

namespace BLL.Config
{
    /// <summary>
    /// The settings of one user on this computer ("Local user settings\&lt;user oid&gt;\userLocalConfig"):
    /// view modes of the modules, open folders, mobile sync choices. Every change is written back
    /// at once and announced through PropertyChanged (FolderOpened/FolderClosed for folders).
    /// </summary>
    [Serializable]
    public class UserLocalConfig : INotifyPropertyChanged
    {
        public enum TaskGridViewModes { SingleLine, MultipleLines, TimeLine }
        public enum TaskGroupings { None, Instancy, Folder, Category }
        public enum ContactViewModes { List, Cards }
        public enum ContactGroupings { None, Companies, Folders, Categories }

        /// <summary>
        /// The backing fields are NonSerialized so BinaryFormatter doesn't try to write the
        /// subscribers, and a loaded object starts with none.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        [field: NonSerialized]
        public event EventHandler<FolderEventArgs> FolderOpened;
        [field: NonSerialized]
        public event EventHandler<FolderEventArgs> FolderClosed;

        /// <summary>
        /// Not saved, so Load sets it after every read. While it is empty, Save does nothing, so a
        /// freshly constructed object never writes.
        /// </summary>
        [NonSerialized]
        string path;
        /// <summary>
        /// Maps a folder type's class name to the OID strings of its open folders; the strings are
        /// compared exactly as given.
        /// </summary>
        readonly Dictionary<string, List<string>> openFolders = new Dictionary<string, List<string>>();

        /// <summary>
        /// The default comes from the UI culture of the thread that constructs the object; once
        /// saved, the stored value wins on later loads.
        /// </summary>
        bool germanLanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de";
        int todayDays = 3;
        TaskGridViewModes taskGridViewMode = TaskGridViewModes.SingleLine;
        TaskGroupings taskGrouping = TaskGroupings.None;
        bool taskFilterShowFinished;
        bool taskFilterShowCancelled;
        ContactViewModes contactViewMode = ContactViewModes.List;
        ContactGroupings contactGrouping = ContactGroupings.None;
        /// <summary>
        /// 2000 ms, so by default a shown mail counts as read after two seconds.
        /// </summary>
        int emailMarkAsReadTime = 2000;
        int emailTreeWidth = 200;
        int emailSplitPosHorz = 300;
        int emailSplitPosVert = 400;
        bool emailSplitPanelDirectionHorz = true;
        bool emailSplitPanelOff;
        bool mobileSyncAppts = true;
        bool mobileSyncContacts = true;
        bool mobileSyncTasks = true;
        int mobileSyncScopeWeeksStart = 4;
        int mobileSyncScopeWeeksEnd = 54;
        /// <summary>
        /// Saving skips this field, so a loaded configuration starts with null here.
        /// </summary>
        [NonSerialized]
        object mailFolderState;

        public bool GermanLanguage { get { return germanLanguage; } set { Set(ref germanLanguage, value); } }
        public int TodayDays { get { return todayDays; } set { Set(ref todayDays, value); } }
        public TaskGridViewModes TaskGridViewMode { get { return taskGridViewMode; } set { Set(ref taskGridViewMode, value); } }
        public TaskGroupings TaskGrouping { get { return taskGrouping; } set { Set(ref taskGrouping, value); } }
        public bool TaskFilterShowFinished { get { return taskFilterShowFinished; } set { Set(ref taskFilterShowFinished, value); } }
        public bool TaskFilterShowCancelled { get { return taskFilterShowCancelled; } set { Set(ref taskFilterShowCancelled, value); } }
        public ContactViewModes ContactViewMode { get { return contactViewMode; } set { Set(ref contactViewMode, value); } }
        public ContactGroupings ContactGrouping { get { return contactGrouping; } set { Set(ref contactGrouping, value); } }
        /// <summary>
        /// Milliseconds before a shown mail counts as read; negative: never.
        /// </summary>
        public int EmailMarkAsReadTime { get { return emailMarkAsReadTime; } set { Set(ref emailMarkAsReadTime, value); } }
        public int EmailTreeWidth { get { return emailTreeWidth; } set { Set(ref emailTreeWidth, value); } }
        public int EmailSplitPosHorz { get { return emailSplitPosHorz; } set { Set(ref emailSplitPosHorz, value); } }
        public int EmailSplitPosVert { get { return emailSplitPosVert; } set { Set(ref emailSplitPosVert, value); } }
        public bool EmailSplitPanelDirectionHorz { get { return emailSplitPanelDirectionHorz; } set { Set(ref emailSplitPanelDirectionHorz, value); } }
        public bool EmailSplitPanelOff { get { return emailSplitPanelOff; } set { Set(ref emailSplitPanelOff, value); } }
        public bool MobileSyncAppts { get { return mobileSyncAppts; } set { Set(ref mobileSyncAppts, value); } }
        public bool MobileSyncContacts { get { return mobileSyncContacts; } set { Set(ref mobileSyncContacts, value); } }
        public bool MobileSyncTasks { get { return mobileSyncTasks; } set { Set(ref mobileSyncTasks, value); } }
        /// <summary>
        /// Weeks before today that mobile sync takes appointments from; 54 or more: all.
        /// </summary>
        public int MobileSyncScopeWeeksStart { get { return mobileSyncScopeWeeksStart; } set { Set(ref mobileSyncScopeWeeksStart, value); } }
        /// <summary>
        /// Weeks after today that mobile sync takes appointments to; 54 or more: all.
        /// </summary>
        public int MobileSyncScopeWeeksEnd { get { return mobileSyncScopeWeeksEnd; } set { Set(ref mobileSyncScopeWeeksEnd, value); } }
        /// <summary>
        /// The e-mail module's tree state (its own type, kept for this run only).
        /// </summary>
        public dynamic MailFolderState { get { return mailFolderState; } set { mailFolderState = value; } }

        /// <summary>
        /// OIDs of the open folders of a folder type (its class name, e.g. "TaskFolder").
        /// </summary>
        public ReadOnlyCollection<string> GetOpenFolderIds(string folderTypeName)
        {
            List<string> ids;
            if (!openFolders.TryGetValue(folderTypeName, out ids))
                ids = new List<string>();
            // Returns a copy, so later opens and closes don't change what a caller holds and
            // callers can't alter the stored list. An unknown type name gives an empty collection.
            return new ReadOnlyCollection<string>(new List<string>(ids));
        }

        public bool IsFolderOpen(Guid oid)
        {
            // Guid.ToString gives the lowercase hyphenated form, so only ids stored in that form
            // match. Every folder type is searched, so no type is needed.
            string s = oid.ToString();
            foreach (List<string> ids in openFolders.Values)
                if (ids.Contains(s))
                    return true;
            return false;
        }

        public void OpenFolder(string oidString, Type folderType)
        {
            List<string> ids;
            // Keyed by Type.Name without namespace, the same key Load builds from
            // folder.GetType().Name and callers pass to GetOpenFolderIds.
            if (!openFolders.TryGetValue(folderType.Name, out ids))
                openFolders[folderType.Name] = ids = new List<string>();
            // Opening a folder that is already open does nothing: no save and no event.
            if (ids.Contains(oidString))
                return;
            ids.Add(oidString);
            // Saving before raising the event means handlers see the change already on disk.
            Save();
            if (FolderOpened != null)
                FolderOpened(this, new FolderEventArgs(oidString, folderType));
        }

        public void CloseFolder(string oidString, Type folderType)
        {
            List<string> ids;
            // Remove returns false for a folder that isn't open, so closing twice saves and
            // signals only once.
            if (!openFolders.TryGetValue(folderType.Name, out ids) || !ids.Remove(oidString))
                return;
            Save();
            if (FolderClosed != null)
                FolderClosed(this, new FolderEventArgs(oidString, folderType));
        }

        /// <summary>
        /// CallerMemberName fills name with the calling property's name, for example "TodayDays",
        /// which becomes the PropertyChanged name.
        /// </summary>
        void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            // Unchanged values return early, so a repeated assignment neither rewrites the file
            // nor notifies bindings.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            Save();
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public void Save()
        {
            if (string.IsNullOrEmpty(path))
                return;
            try
            {
                // FileMode.Create replaces any existing file. Errors are traced, not thrown, so a
                // setter never fails because the file can't be written.
                using (FileStream fs = new FileStream(path, FileMode.Create))
                    new BinaryFormatter().Serialize(fs, this);
            }
            catch (Exception e)
            {
                Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Can't save user settings " + path);
            }
        }

        /// <summary>
        /// Reads the user's settings from path, or starts new ones there. A new configuration opens
        /// every folder below the roots that the acting user may read.
        /// </summary>
        public static UserLocalConfig Load(string path, Session session, User user)
        {
            UserLocalConfig config = null;
            try
            {
                // A missing file and a read or cast failure both leave config null and lead to
                // fresh defaults, which then overwrite the file.
                if (File.Exists(path))
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                        config = (UserLocalConfig)new BinaryFormatter().Deserialize(fs);
            }
            catch (Exception e)
            {
                Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Can't read user settings " + path);
            }
            bool isNew = config == null;
            if (isNew)
                config = new UserLocalConfig();
            // Set for both loaded and new objects, since the path isn't serialized; Save works
            // only from here on.
            config.path = path;
            if (isNew)
            {
                // Loads every Folder of the session. Roots and folders whose content can't be read
                // stay closed.
                foreach (Folder folder in new XPCollection<Folder>(session))
                {
                    if (folder.IsRoot || !folder.CanReadContent)
                        continue;
                    List<string> ids;
                    if (!config.openFolders.TryGetValue(folder.GetType().Name, out ids))
                        config.openFolders[folder.GetType().Name] = ids = new List<string>();
                    ids.Add(folder.OID.ToString());
                }
                // Saved once after all folders are added, rather than once per folder as
                // OpenFolder would, and no FolderOpened events are raised.
                config.Save();
            }
            return config;
        }
    }
}
