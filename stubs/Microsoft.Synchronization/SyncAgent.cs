// Stand-in for Microsoft Sync Services for ADO.NET (Microsoft.Synchronization.SyncAgent): runs one
// synchronization between a client provider and a server provider. Per group of tables it first
// uploads the client's changes since its last sent anchor, then downloads the server's changes in
// batches since its last received anchor, keeping the anchors on the client.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Synchronization.Data;

namespace Microsoft.Synchronization
{
    /// <summary>
    /// Runs one sync session between the two providers. It first checks that the server knows every
    /// configured table. Then, for each group of tables, it creates the client tables that are
    /// still missing, uploads the client's changes and downloads the server's changes in batches.
    /// It raises StateChanged before the run and again after it, even when the run fails. Anchors
    /// are read and written through the local provider inside its transactions, and the statistics
    /// count the rows of each DataSet that is exchanged.
    /// </summary>
    public enum SyncSessionState
    {
        Ready,
        Synchronizing
    }

    public class SessionStateChangedEventArgs : EventArgs
    {
        public SessionStateChangedEventArgs(SyncSessionState sessionState)
        {
            SessionState = sessionState;
        }

        public SyncSessionState SessionState { get; private set; }
    }

    public class SyncAgent : IDisposable
    {
        public SyncAgent()
        {
            Configuration = new SyncConfiguration();
        }

        public ClientSyncProvider LocalProvider { get; set; }
        public ServerSyncProvider RemoteProvider { get; set; }
        public SyncConfiguration Configuration { get; private set; }

        public event EventHandler<SessionStateChangedEventArgs> StateChanged;

        public SyncStatistics Synchronize()
        {
            SyncStatistics stats = new SyncStatistics();
            stats.SyncStartTime = DateTime.Now;
            OnStateChanged(SyncSessionState.Synchronizing);
            try
            {
                SyncSession session = new SyncSession();
                session.ClientId = LocalProvider.ClientId;
                session.ClientIdHash = session.ClientId.GetHashCode();

                SyncServerInfo info = RemoteProvider.GetServerInfo(session);
                if (info == null)
                {
                    throw new InvalidOperationException("The server gave no server information.");
                }
                foreach (SyncTable table in Configuration.SyncTables)
                {
                    if (!info.TableNames.Contains(table.TableName))
                    {
                        throw new InvalidOperationException("The server does not synchronize table " + table.TableName + ".");
                    }
                }

                foreach (List<SyncTable> group in Groups())
                {
                    CreateMissingTables(group, session);
                    Upload(group, session, stats);
                    Download(group, session, stats);
                }
            }
            finally
            {
                stats.SyncCompleteTime = DateTime.Now;
                OnStateChanged(SyncSessionState.Ready);
            }
            return stats;
        }

        public void Dispose()
        {
            if (LocalProvider != null)
            {
                LocalProvider.Dispose();
            }
        }

        private void OnStateChanged(SyncSessionState state)
        {
            if (StateChanged != null)
            {
                StateChanged(this, new SessionStateChangedEventArgs(state));
            }
        }

        /// <summary>The tables by group, in the order their groups first appear; a table without a group is a group of its own.</summary>
        private List<List<SyncTable>> Groups()
        {
            List<List<SyncTable>> groups = new List<List<SyncTable>>();
            Dictionary<string, List<SyncTable>> byName = new Dictionary<string, List<SyncTable>>();
            foreach (SyncTable table in Configuration.SyncTables)
            {
                List<SyncTable> group;
                if (table.SyncGroup == null || !byName.TryGetValue(table.SyncGroup.GroupName, out group))
                {
                    group = new List<SyncTable>();
                    groups.Add(group);
                    if (table.SyncGroup != null)
                    {
                        byName.Add(table.SyncGroup.GroupName, group);
                    }
                }
                group.Add(table);
            }
            return groups;
        }

        private void CreateMissingTables(List<SyncTable> group, SyncSession session)
        {
            Collection<string> names = new Collection<string>();
            foreach (SyncTable table in group)
            {
                if (table.CreationOption != TableCreationOption.UseExistingTableOrFail && LocalProvider.GetTableReceivedAnchor(table.TableName).IsEmpty)
                {
                    names.Add(table.TableName);
                }
            }
            if (names.Count > 0)
            {
                SyncSchema schema = RemoteProvider.GetSchema(names, session);
                foreach (SyncTable table in group)
                {
                    if (names.Contains(table.TableName))
                    {
                        LocalProvider.CreateSchema(table, schema);
                    }
                }
            }
        }

        /// <summary>The group's metadata with the anchors the client holds, for the tables going the given way.</summary>
        private SyncGroupMetadata Metadata(List<SyncTable> group, bool upload)
        {
            SyncGroupMetadata metadata = new SyncGroupMetadata();
            metadata.GroupName = group[0].SyncGroup != null ? group[0].SyncGroup.GroupName : group[0].TableName;
            LocalProvider.BeginTransaction(null);
            bool done = false;
            try
            {
                foreach (SyncTable table in group)
                {
                    SyncDirection d = table.SyncDirection;
                    if (upload ? (d == SyncDirection.Bidirectional || d == SyncDirection.UploadOnly) : d != SyncDirection.UploadOnly)
                    {
                        SyncTableMetadata tm = new SyncTableMetadata(table.TableName, d);
                        tm.LastReceivedAnchor = d == SyncDirection.Snapshot ? new SyncAnchor() : LocalProvider.GetTableReceivedAnchor(table.TableName);
                        tm.LastSentAnchor = LocalProvider.GetTableSentAnchor(table.TableName);
                        metadata.TablesMetadata.Add(tm);
                    }
                }
                done = true;
            }
            finally
            {
                LocalProvider.EndTransaction(done, null);
            }
            return metadata;
        }

        private void Upload(List<SyncTable> group, SyncSession session, SyncStatistics stats)
        {
            SyncGroupMetadata metadata = Metadata(group, true);
            if (metadata.TablesMetadata.Count == 0)
            {
                return;
            }
            SyncContext local = LocalProvider.GetChanges(metadata, session);
            int count = CountChanges(local);
            if (count > 0)
            {
                metadata.NewAnchor = local.NewAnchor;
                metadata.BatchCount = 1;
                SyncContext applied = RemoteProvider.ApplyChanges(metadata, local.DataSet, session);
                if (applied == null)
                {
                    throw new InvalidOperationException("The server did not apply the uploaded changes.");
                }
                stats.TotalChangesUploaded += count;
                stats.UploadChangesApplied += applied.ChangesApplied;
                stats.UploadChangesFailed += applied.ChangesFailed;
            }
            LocalProvider.BeginTransaction(session);
            bool done = false;
            try
            {
                foreach (SyncTableMetadata tm in metadata.TablesMetadata)
                {
                    LocalProvider.SetTableSentAnchor(tm.TableName, local.NewAnchor);
                }
                done = true;
            }
            finally
            {
                LocalProvider.EndTransaction(done, session);
            }
        }

        private void Download(List<SyncTable> group, SyncSession session, SyncStatistics stats)
        {
            int batchesLeft;
            do
            {
                SyncGroupMetadata metadata = Metadata(group, false);
                if (metadata.TablesMetadata.Count == 0)
                {
                    return;
                }
                SyncContext remote = RemoteProvider.GetChanges(metadata, session);
                if (remote == null || remote.DataSet == null || remote.NewAnchor == null)
                {
                    throw new InvalidOperationException("The server did not send its changes.");
                }
                metadata.NewAnchor = remote.NewAnchor;
                metadata.BatchCount = remote.BatchCount;
                batchesLeft = remote.BatchCount;

                LocalProvider.BeginTransaction(session);
                bool done = false;
                try
                {
                    SyncContext applied = LocalProvider.ApplyChanges(metadata, remote.DataSet, session);
                    if (applied == null)
                    {
                        throw new InvalidOperationException("The client did not apply the downloaded changes.");
                    }
                    stats.TotalChangesDownloaded += CountChanges(remote);
                    stats.DownloadChangesApplied += applied.ChangesApplied;
                    stats.DownloadChangesFailed += applied.ChangesFailed;
                    done = true;
                }
                finally
                {
                    LocalProvider.EndTransaction(done, session);
                }
            }
            while (batchesLeft > 1);
        }

        private static int CountChanges(SyncContext context)
        {
            int count = 0;
            if (context != null && context.DataSet != null)
            {
                foreach (System.Data.DataTable table in context.DataSet.Tables)
                {
                    count += table.Rows.Count;
                }
            }
            return count;
        }
    }
}
