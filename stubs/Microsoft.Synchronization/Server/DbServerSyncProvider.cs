// Stand-in for Microsoft Sync Services for ADO.NET (Microsoft.Synchronization.Data.Server): a
// provider over an ADO.NET connection that selects and applies changes through the commands of
// its table adapters. Command parameters are bound by name: @sync_… to the session variables,
// any other @X to column X of the changed row.
using System;
using System.Collections.ObjectModel;
using System.Data;

namespace Microsoft.Synchronization.Data.Server
{
    /// <summary>The commands that select and apply one table's changes.</summary>
    public class SyncAdapter
    {
        public string TableName { get; set; }
        public IDbCommand InsertCommand { get; set; }
        public IDbCommand UpdateCommand { get; set; }
        public IDbCommand DeleteCommand { get; set; }
        public IDbCommand SelectIncrementalInsertsCommand { get; set; }
        public IDbCommand SelectIncrementalUpdatesCommand { get; set; }
        public IDbCommand SelectIncrementalDeletesCommand { get; set; }
        public IDbCommand SelectConflictUpdatedRowsCommand { get; set; }
        public IDbCommand SelectConflictDeletedRowsCommand { get; set; }
    }

    public class SyncAdapterCollection : Collection<SyncAdapter>
    {
        public SyncAdapter this[string tableName]
        {
            get
            {
                foreach (SyncAdapter adapter in this)
                {
                    if (adapter.TableName == tableName)
                    {
                        return adapter;
                    }
                }
                return null;
            }
        }
    }

    public class DbServerSyncProvider : ServerSyncProvider
    {
        public DbServerSyncProvider()
        {
            SyncAdapters = new SyncAdapterCollection();
        }

        public IDbConnection Connection { get; set; }

        /// <summary>Gives the new anchor (@sync_new_received_anchor) and, when batching, the highest anchor and the batch count.</summary>
        public IDbCommand SelectNewAnchorCommand { get; set; }

        /// <summary>Above zero, changes are handed out in batches of about this many.</summary>
        public int BatchSize { get; set; }

        public SyncAdapterCollection SyncAdapters { get; private set; }

        public event EventHandler<ApplyChangeFailedEventArgs> ApplyChangeFailed;
        public event EventHandler<ApplyingChangesEventArgs> ApplyingChanges;
        public event EventHandler<ChangesAppliedEventArgs> ChangesApplied;
        public event EventHandler<ChangesSelectedEventArgs> ChangesSelected;

        public override SyncServerInfo GetServerInfo(SyncSession syncSession)
        {
            SyncServerInfo info = new SyncServerInfo();
            foreach (SyncAdapter adapter in SyncAdapters)
            {
                info.TableNames.Add(adapter.TableName);
            }
            return info;
        }

        /// <summary>Each table's columns, from its incremental-insert command run on an empty window.</summary>
        public override SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession)
        {
            SyncSchema schema = new SyncSchema();
            Run(tx =>
            {
                foreach (string name in tableNames)
                {
                    SyncAdapter adapter = Adapter(name);
                    DataTable table = Select(adapter.SelectIncrementalInsertsCommand, tx, p => DBNull.Value);
                    table.TableName = name;
                    schema.SchemaDataSet.Tables.Add(table);
                }
            });
            return schema;
        }

        public override SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession)
        {
            SyncContext context = new SyncContext();
            context.OriginatorId = syncSession.OriginatorId;
            context.DataSet = new DataSet();
            Run(tx =>
            {
                object last = DBNull.Value;
                foreach (SyncTableMetadata tm in groupMetadata.TablesMetadata)
                {
                    last = tm.LastReceivedAnchor == null ? DBNull.Value : tm.LastReceivedAnchor.Value;
                    if (last == DBNull.Value)
                    {
                        break;
                    }
                }
                object newAnchor = DBNull.Value;
                context.BatchCount = 1;
                if (SelectNewAnchorCommand != null)
                {
                    object lastAnchor = last;
                    Execute(SelectNewAnchorCommand, tx, p => Session(p, syncSession, lastAnchor, DBNull.Value, false, SyncStage.ReadingMetadata));
                    newAnchor = Output(SelectNewAnchorCommand, "@sync_new_received_anchor");
                    object batches = Output(SelectNewAnchorCommand, "@sync_batch_count");
                    if (batches != null && batches != DBNull.Value)
                    {
                        context.BatchCount = Convert.ToInt32(batches);
                    }
                }
                context.NewAnchor = SyncAnchor.FromValue(newAnchor);
                groupMetadata.NewAnchor = context.NewAnchor;
                groupMetadata.BatchCount = context.BatchCount;

                foreach (SyncTableMetadata tm in groupMetadata.TablesMetadata)
                {
                    SyncAdapter adapter = Adapter(tm.TableName);
                    object tableLast = tm.LastReceivedAnchor == null ? DBNull.Value : tm.LastReceivedAnchor.Value;
                    Func<IDataParameter, object> bind = p => Session(p, syncSession, tableLast, newAnchor, false, SyncStage.SelectingChanges);
                    DataTable table = Select(adapter.SelectIncrementalInsertsCommand, tx, bind);
                    table.TableName = tm.TableName;
                    foreach (DataRow row in table.Rows)
                    {
                        row.SetAdded();
                    }
                    if (tm.SyncDirection != SyncDirection.Snapshot)
                    {
                        foreach (DataRow row in Select(adapter.SelectIncrementalUpdatesCommand, tx, bind).Rows)
                        {
                            table.ImportRow(row);
                            table.Rows[table.Rows.Count - 1].SetModified();
                        }
                        foreach (DataRow row in Select(adapter.SelectIncrementalDeletesCommand, tx, bind).Rows)
                        {
                            DataRow deleted = table.NewRow();
                            foreach (DataColumn column in row.Table.Columns)
                            {
                                if (table.Columns.Contains(column.ColumnName))
                                {
                                    deleted[column.ColumnName] = row[column];
                                }
                            }
                            table.Rows.Add(deleted);
                            deleted.AcceptChanges();
                            deleted.Delete();
                        }
                    }
                    context.DataSet.Tables.Add(table);
                }
                if (ChangesSelected != null)
                {
                    ChangesSelected(this, new ChangesSelectedEventArgs(groupMetadata, context));
                }
            });
            return context;
        }

        /// <summary>
        /// Applies the changes in one transaction: deletes (last table first), then inserts and
        /// updates (first table first). A change the commands do not apply (@sync_row_count 0, or
        /// an error) raises ApplyChangeFailed with the incoming row and the row held here.
        /// </summary>
        public override SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession)
        {
            SyncContext context = new SyncContext();
            context.OriginatorId = syncSession.OriginatorId;
            context.NewAnchor = groupMetadata.NewAnchor;
            context.BatchCount = groupMetadata.BatchCount;
            bool opened = Open();
            try
            {
                ApplyingChangesEventArgs applying = new ApplyingChangesEventArgs(groupMetadata, dataSet, context, Connection);
                if (ApplyingChanges != null)
                {
                    ApplyingChanges(this, applying);
                }
                IDbTransaction tx = applying.Transaction ?? Connection.BeginTransaction();
                try
                {
                    for (int i = dataSet.Tables.Count - 1; i >= 0; i--)
                    {
                        ApplyTable(dataSet.Tables[i], DataRowState.Deleted, groupMetadata, syncSession, tx, context);
                    }
                    foreach (DataTable table in dataSet.Tables)
                    {
                        ApplyTable(table, DataRowState.Added, groupMetadata, syncSession, tx, context);
                        ApplyTable(table, DataRowState.Modified, groupMetadata, syncSession, tx, context);
                    }
                    if (applying.Transaction == null)
                    {
                        tx.Commit();
                    }
                }
                catch
                {
                    if (applying.Transaction == null)
                    {
                        tx.Rollback();
                    }
                    throw;
                }
                if (ChangesApplied != null)
                {
                    ChangesApplied(this, new ChangesAppliedEventArgs(groupMetadata, context));
                }
            }
            finally
            {
                if (opened)
                {
                    Connection.Close();
                }
            }
            return context;
        }

        public override void Dispose()
        {
            if (Connection != null)
            {
                Connection.Dispose();
            }
        }

        private void ApplyTable(DataTable table, DataRowState state, SyncGroupMetadata groupMetadata, SyncSession session, IDbTransaction tx, SyncContext context)
        {
            SyncAdapter adapter = Adapter(table.TableName);
            SyncTableMetadata tm = groupMetadata.TablesMetadata.Find(t => t.TableName == table.TableName);
            object last = tm == null || tm.LastReceivedAnchor == null ? DBNull.Value : tm.LastReceivedAnchor.Value;
            object newAnchor = groupMetadata.NewAnchor == null ? DBNull.Value : groupMetadata.NewAnchor.Value;
            SyncStage stage = state == DataRowState.Deleted ? SyncStage.ApplyingDeletes : state == DataRowState.Added ? SyncStage.ApplyingInserts : SyncStage.ApplyingUpdates;
            IDbCommand command = state == DataRowState.Deleted ? adapter.DeleteCommand : state == DataRowState.Added ? adapter.InsertCommand : adapter.UpdateCommand;
            foreach (DataRow row in table.Select(null, null, state == DataRowState.Deleted ? DataViewRowState.Deleted : state == DataRowState.Added ? DataViewRowState.Added : DataViewRowState.ModifiedCurrent))
            {
                DataRowVersion version = state == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
                Func<bool, Func<IDataParameter, object>> bind = force => p =>
                {
                    string name = p.ParameterName.TrimStart('@');
                    if (name.StartsWith("sync_"))
                    {
                        return Session(p, session, last, newAnchor, force, stage);
                    }
                    return row.Table.Columns.Contains(name) ? row[name, version] : DBNull.Value;
                };
                Exception error = null;
                int count = 0;
                try
                {
                    count = Apply(command, tx, bind(false));
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                if (count > 0)
                {
                    context.ChangesApplied++;
                    continue;
                }

                // No conflict type is set on this conflict, unlike the real provider, which
                // classifies each one, such as a client update against a server delete; handlers
                // here can tell cases apart only by Error, ErrorMessage and ServerChange.
                SyncConflict conflict = new SyncConflict();
                conflict.ClientChange = table.Clone();
                conflict.ClientChange.Rows.Add(ValuesOf(row, version));
                conflict.ErrorMessage = error != null ? error.Message : "The " + stage + " of a row in " + table.TableName + " was not applied.";
                if (error == null)
                {
                    Func<IDataParameter, object> key = p => row.Table.Columns.Contains(p.ParameterName.TrimStart('@')) ? row[p.ParameterName.TrimStart('@'), version] : DBNull.Value;
                    DataTable server = Select(adapter.SelectConflictUpdatedRowsCommand, tx, key);
                    if (server.Rows.Count == 0)
                    {
                        server = Select(adapter.SelectConflictDeletedRowsCommand, tx, key);
                    }
                    conflict.ServerChange = server.Rows.Count > 0 ? server : null;
                }
                ApplyChangeFailedEventArgs failed = new ApplyChangeFailedEventArgs(conflict, error, Connection, tx);
                if (ApplyChangeFailed != null)
                {
                    ApplyChangeFailed(this, failed);
                }
                count = 0;
                if (failed.Action == ApplyAction.RetryApplyingRow)
                {
                    count = Apply(command, tx, bind(false));
                }
                else if (failed.Action == ApplyAction.RetryWithForceWrite)
                {
                    count = Apply(state == DataRowState.Deleted ? adapter.DeleteCommand : adapter.UpdateCommand, tx, bind(true));
                }
                if (count > 0)
                {
                    context.ChangesApplied++;
                }
                else
                {
                    context.ChangesFailed++;
                }
            }
        }

        private static object[] ValuesOf(DataRow row, DataRowVersion version)
        {
            object[] values = new object[row.Table.Columns.Count];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = row[i, version];
            }
            return values;
        }

        /// <summary>The value of a session variable; an unknown one is an error.</summary>
        private static object Session(IDataParameter p, SyncSession session, object lastAnchor, object newAnchor, bool force, SyncStage stage)
        {
            switch (p.ParameterName.TrimStart('@'))
            {
                case "sync_client_id_hash": return session.ClientIdHash;
                case "sync_client_id": return session.ClientId;
                case "sync_originator_id": return session.OriginatorId;
                case "sync_last_received_anchor": return lastAnchor;
                case "sync_new_received_anchor": return newAnchor;
                case "sync_force_write": return force;
                case "sync_batch_size": return 0;
                case "sync_row_count":
                case "sync_max_received_anchor":
                case "sync_batch_count": return DBNull.Value;
            }
            // Session variables the real provider also fills, such as @sync_initialized, are not
            // in this switch, so a command that uses one fails here with SessionVariableException.
            throw new SessionVariableException(p, stage, SyncSource.Server);
        }

        private bool Open()
        {
            if (Connection.State == ConnectionState.Open)
            {
                return false;
            }
            Connection.Open();
            return true;
        }

        /// <summary>Runs the work in a transaction of its own on the connection, opened for it if closed.</summary>
        private void Run(Action<IDbTransaction> work)
        {
            bool opened = Open();
            try
            {
                using (IDbTransaction tx = Connection.BeginTransaction())
                {
                    work(tx);
                    tx.Commit();
                }
            }
            finally
            {
                if (opened)
                {
                    Connection.Close();
                }
            }
        }

        private SyncAdapter Adapter(string tableName)
        {
            SyncAdapter adapter = SyncAdapters[tableName];
            if (adapter == null)
            {
                throw new InvalidOperationException("No sync adapter for table " + tableName + ".");
            }
            return adapter;
        }

        private void Bind(IDbCommand command, IDbTransaction tx, Func<IDataParameter, object> value)
        {
            command.Connection = Connection;
            command.Transaction = tx;
            foreach (IDataParameter p in command.Parameters)
            {
                if (p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput)
                {
                    object v = p.ParameterName == "@sync_batch_size" ? BatchSize : value(p);
                    p.Value = v ?? DBNull.Value;
                }
            }
        }

        private void Execute(IDbCommand command, IDbTransaction tx, Func<IDataParameter, object> value)
        {
            Bind(command, tx, value);
            command.ExecuteNonQuery();
        }

        /// <summary>Runs an apply command: the rows it wrote, from @sync_row_count when it has one.</summary>
        private int Apply(IDbCommand command, IDbTransaction tx, Func<IDataParameter, object> value)
        {
            Bind(command, tx, value);
            int affected = command.ExecuteNonQuery();
            object count = Output(command, "@sync_row_count");
            return count == null ? affected : count == DBNull.Value ? 0 : Convert.ToInt32(count);
        }

        private static object Output(IDbCommand command, string name)
        {
            return command.Parameters.Contains(name) ? ((IDataParameter)command.Parameters[name]).Value : null;
        }

        private DataTable Select(IDbCommand command, IDbTransaction tx, Func<IDataParameter, object> value)
        {
            Bind(command, tx, value);
            DataTable table = new DataTable();
            using (IDataReader reader = command.ExecuteReader())
            {
                table.Load(reader);
            }
            table.Constraints.Clear();
            foreach (DataColumn column in table.Columns)
            {
                column.AllowDBNull = true;
                column.ReadOnly = false;
                column.Unique = false;
            }
            table.PrimaryKey = null;
            return table;
        }
    }
}
