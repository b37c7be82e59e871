// Stand-in for Microsoft Sync Services for ADO.NET (Microsoft.Synchronization.Data): which tables an
// agent synchronizes, in which direction and group.
using System.Collections.ObjectModel;

namespace Microsoft.Synchronization.Data
{
    public enum SyncDirection
    {
        DownloadOnly,
        UploadOnly,
        Bidirectional,
        Snapshot
    }

    public enum TableCreationOption
    {
        UseExistingTableOrFail,
        DropExistingOrCreateNewTable,
        CreateNewTableOrFail,
        CreateNewTableOrUseExistingTable,
        TruncateExistingOrCreateNewTable,
        UploadExistingOrCreateNewTable
    }

    /// <summary>Tables of one group are synchronized together, in one transaction per batch.</summary>
    public class SyncGroup
    {
        public SyncGroup(string groupName)
        {
            GroupName = groupName;
        }

        public string GroupName { get; set; }
    }

    public class SyncTable
    {
        public SyncTable()
        {
            SyncDirection = SyncDirection.DownloadOnly;
        }

        public string TableName { get; set; }
        public TableCreationOption CreationOption { get; set; }
        public SyncDirection SyncDirection { get; set; }
        public SyncGroup SyncGroup { get; set; }
    }

    public class SyncTableCollection : Collection<SyncTable>
    {
    }

    public class SyncConfiguration
    {
        public SyncConfiguration()
        {
            SyncTables = new SyncTableCollection();
        }

        public SyncTableCollection SyncTables { get; private set; }
    }
}
