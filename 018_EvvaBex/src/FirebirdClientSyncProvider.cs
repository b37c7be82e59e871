/*
 * Lets a Firebird database act as the client end of a Sync Framework session by wrapping a
 * DbServerSyncProvider that does the actual change selection and apply work. The constructor gives
 * the inner provider its connection, the stored-procedure command that yields the new anchor, and
 * one sync adapter per table. GetChanges swaps each table's sent and received anchors around the
 * inner call, and ApplyChanges records the new received anchor per table after applying. Per-table
 * anchors live in the Anchor table and the client id in Metaguid. Every database access goes
 * through a reference-counted BeginTransaction/EndTransaction pair that shares one transaction and
 * opens and closes the connection, so nested calls join the outer transaction and only the
 * outermost end commits or rolls back.
 */
using System;
using System.Data;

using FirebirdSql.Data.FirebirdClient;

using System.Text;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
using SFService;

namespace EvvaBex
{
    #region FirebirdClientSyncProvider
    internal class FirebirdClientSyncProvider : ClientSyncProvider
    {
        private const string GuidTableName = "Metaguid";
        private const string AnchorTableName = "Anchor";
        /// <summary>
        /// Static, so it is shared by every instance of this provider. It is only ever incremented,
        /// once per ApplyingChanges event, and is reported as the current batch number in
        /// SyncProgressChanged.
        /// </summary>
        private static int batchnumber = 0;

        /// <summary>
        /// Each adapter field holds the same instance that the constructor adds to SyncAdapters.
        /// The collection, not these fields, is what the inner provider works from.
        /// </summary>
        private XPObjectTypeSyncAdapter _XPObjectTypeSyncAdapter;
        private SyncronizableItemSyncAdapter _SyncronizableItemSyncAdapter;
        private PhoneNumberSyncAdapter _PhoneNumberSyncAdapter;
        private PhoneNumberTypeSyncAdapter _PhoneNumberTypeSyncAdapter;
        private FolderContactItemSyncAdapter _FolderContactItemSyncAdapter;
        private FolderItemSyncAdapter _FolderItemSyncAdapter;
        private CategorySyncAdapter _CategorySyncAdapter;
        private FolderItemFolderItems__0D3753B0SyncAdapter _FolderItemFolderItems__0D3753B0SyncAdapter;
        private CustomValueSyncAdapter _CustomValueSyncAdapter;
        private CustomFieldSyncAdapter _CustomFieldSyncAdapter;
        private ContactFolderSyncAdapter _ContactFolderSyncAdapter;
        private FolderSyncAdapter _FolderSyncAdapter;
        private UserSyncAdapter _UserSyncAdapter;
        private GroupSyncAdapter _GroupSyncAdapter;
        private UserUsers_GroupGroupsSyncAdapter _UserUsers_GroupGroupsSyncAdapter;
        private GroupRightSyncAdapter _GroupRightSyncAdapter;
        private FolderRightSyncAdapter _FolderRightSyncAdapter;
        private UserRightSyncAdapter _UserRightSyncAdapter;
        private FolderContactItemItems_E07C250ESyncAdapter _FolderContactItemItems_E07C250ESyncAdapter;
        private FolderApptItemSyncAdapter _FolderApptItemSyncAdapter;
        private FolderRecurItemSyncAdapter _FolderRecurItemSyncAdapter;
        private ApptFolderSyncAdapter _ApptFolderSyncAdapter;
        private FolderApptItemItems_Ap_DFF0F5F4SyncAdapter _FolderApptItemItems_Ap_DFF0F5F4SyncAdapter;
        private FolderContactItemConta_FE4F38FCSyncAdapter _FolderContactItemConta_FE4F38FCSyncAdapter;
        private UserApptReminderSyncAdapter _UserApptReminderSyncAdapter;
        private UserReminderSyncAdapter _UserReminderSyncAdapter;
        private ContactFilterSyncAdapter _ContactFilterSyncAdapter;
        private FolderNoteItemSyncAdapter _FolderNoteItemSyncAdapter;
        private NoteFolderSyncAdapter _NoteFolderSyncAdapter;
        private NoteFolderFolders_Fold_801F169ESyncAdapter _NoteFolderFolders_Fold_801F169ESyncAdapter;
        private TaskFolderSyncAdapter _TaskFolderSyncAdapter;
        private FolderTaskItemSyncAdapter _FolderTaskItemSyncAdapter;
        private TaskFolderFolders_Fold_207F1058SyncAdapter _TaskFolderFolders_Fold_207F1058SyncAdapter;
        private UserTaskReminderSyncAdapter _UserTaskReminderSyncAdapter;

        /// <summary>
        /// Inner provider that performs the selects and applies; the Connection,
        /// SelectNewAnchorCommand and SyncAdapters properties all read and write through to it.
        /// </summary>
        private DbServerSyncProvider _dbSyncProvider;
        /// <summary>
        /// Cached client id; Guid.Empty means it has not been loaded yet and makes GetClientId
        /// query Metaguid.
        /// </summary>
        private Guid _clientId;
        //Ref Count session. A session may be used to call multiple services (A GetChanges, then call ApplyChanges). 
        private int _refCntSession;
        /// <summary>
        /// The single transaction shared by all nested Begin/End pairs. It is created when null in
        /// BeginTransaction and cleared only when the reference count in EndTransaction reaches
        /// zero.
        /// </summary>
        private IDbTransaction _transaction;

        /// <summary>
        /// Raised from the inner provider's conflict handler before this class picks the
        /// resolution.
        /// </summary>
        public event EventHandler<ApplyChangeFailedEventArgs> ApplyChangeFailed;
        /// <summary>
        /// Raised once per table of each applied batch.
        /// </summary>
        public event EventHandler<SyncProgressEventArgs> SyncProgressChanged;

        /// <summary>
        /// Any exception during setup is traced and not rethrown, so construction still returns an
        /// object, possibly with no connection, anchor command or adapters set.
        /// </summary>
        public FirebirdClientSyncProvider(string connStr)
        {
            try
            {
                _dbSyncProvider = new DbServerSyncProvider();
                _dbSyncProvider.ApplyingChanges += new EventHandler<ApplyingChangesEventArgs>(_dbSyncProvider_ApplyingChanges);
                _dbSyncProvider.ApplyChangeFailed += new EventHandler<ApplyChangeFailedEventArgs>(_dbSyncProvider_ApplyChangeFailed);
                _dbSyncProvider.ChangesApplied += new EventHandler<ChangesAppliedEventArgs>(_dbSyncProvider_ChangesApplied);
                _dbSyncProvider.ChangesSelected += new EventHandler<ChangesSelectedEventArgs>(_dbSyncProvider_ChangesSelected);

                _clientId = Guid.Empty;
                _refCntSession = 0;
                _transaction = null;
                FbConnection conn = new FbConnection(connStr);

                // Goes through the Connection property, which opens a closed connection only while
                // handing it to the inner provider and then closes it again.
                Connection = conn;

                // The inner provider runs this stored procedure to obtain the new anchor for a
                // sync; its output parameter carries the name the Sync Framework session variable
                // for the new received anchor uses.
                var cmd = new FbCommand();
                cmd.CommandText = "SP_GETNEWBATCHANCHOR";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add(new FbParameter("@sync_new_received_anchor", FbDbType.VarChar));
                cmd.Parameters["@sync_new_received_anchor"].Direction = ParameterDirection.Output;

                cmd.Connection = conn;

                SelectNewAnchorCommand = cmd;

                // Adapters are added to the inner provider's collection in this order. Each
                // synchronized table needs exactly one entry here.
                _XPObjectTypeSyncAdapter = new XPObjectTypeSyncAdapter();
                SyncAdapters.Add(_XPObjectTypeSyncAdapter);

                _SyncronizableItemSyncAdapter = new SyncronizableItemSyncAdapter();
                SyncAdapters.Add(_SyncronizableItemSyncAdapter);

                _UserSyncAdapter = new UserSyncAdapter();
                SyncAdapters.Add(_UserSyncAdapter);

                _FolderSyncAdapter = new FolderSyncAdapter();
                SyncAdapters.Add(_FolderSyncAdapter);

                _ApptFolderSyncAdapter = new ApptFolderSyncAdapter();
                SyncAdapters.Add(_ApptFolderSyncAdapter);

                _ContactFolderSyncAdapter = new ContactFolderSyncAdapter();
                SyncAdapters.Add(_ContactFolderSyncAdapter);

                _CustomFieldSyncAdapter = new CustomFieldSyncAdapter();
                SyncAdapters.Add(_CustomFieldSyncAdapter);

                _FolderItemSyncAdapter = new FolderItemSyncAdapter();
                SyncAdapters.Add(_FolderItemSyncAdapter);

                _FolderRecurItemSyncAdapter = new FolderRecurItemSyncAdapter();
                SyncAdapters.Add(_FolderRecurItemSyncAdapter);

                _FolderContactItemSyncAdapter = new FolderContactItemSyncAdapter();
                SyncAdapters.Add(_FolderContactItemSyncAdapter);

                _FolderApptItemSyncAdapter = new FolderApptItemSyncAdapter();
                SyncAdapters.Add(_FolderApptItemSyncAdapter);

                _FolderNoteItemSyncAdapter = new FolderNoteItemSyncAdapter();
                SyncAdapters.Add(_FolderNoteItemSyncAdapter);

                _FolderTaskItemSyncAdapter = new FolderTaskItemSyncAdapter();
                SyncAdapters.Add(_FolderTaskItemSyncAdapter);

                _GroupSyncAdapter = new GroupSyncAdapter();
                SyncAdapters.Add(_GroupSyncAdapter);

                _NoteFolderSyncAdapter = new NoteFolderSyncAdapter();
                SyncAdapters.Add(_NoteFolderSyncAdapter);

                _TaskFolderSyncAdapter = new TaskFolderSyncAdapter();
                SyncAdapters.Add(_TaskFolderSyncAdapter);

                _UserReminderSyncAdapter = new UserReminderSyncAdapter();
                SyncAdapters.Add(_UserReminderSyncAdapter);

                _PhoneNumberTypeSyncAdapter = new PhoneNumberTypeSyncAdapter();
                SyncAdapters.Add(_PhoneNumberTypeSyncAdapter);

                _CategorySyncAdapter = new CategorySyncAdapter();
                SyncAdapters.Add(_CategorySyncAdapter);

                _CustomValueSyncAdapter = new CustomValueSyncAdapter();
                SyncAdapters.Add(_CustomValueSyncAdapter);

                _FolderApptItemItems_Ap_DFF0F5F4SyncAdapter = new FolderApptItemItems_Ap_DFF0F5F4SyncAdapter();
                SyncAdapters.Add(_FolderApptItemItems_Ap_DFF0F5F4SyncAdapter);

                _FolderContactItemConta_FE4F38FCSyncAdapter = new FolderContactItemConta_FE4F38FCSyncAdapter();
                SyncAdapters.Add(_FolderContactItemConta_FE4F38FCSyncAdapter);

                _FolderContactItemItems_E07C250ESyncAdapter = new FolderContactItemItems_E07C250ESyncAdapter();
                SyncAdapters.Add(_FolderContactItemItems_E07C250ESyncAdapter);

                _FolderItemFolderItems__0D3753B0SyncAdapter = new FolderItemFolderItems__0D3753B0SyncAdapter();
                SyncAdapters.Add(_FolderItemFolderItems__0D3753B0SyncAdapter);

                _FolderRightSyncAdapter = new FolderRightSyncAdapter();
                SyncAdapters.Add(_FolderRightSyncAdapter);

                _GroupRightSyncAdapter = new GroupRightSyncAdapter();
                SyncAdapters.Add(_GroupRightSyncAdapter);

                _NoteFolderFolders_Fold_801F169ESyncAdapter = new NoteFolderFolders_Fold_801F169ESyncAdapter();
                SyncAdapters.Add(_NoteFolderFolders_Fold_801F169ESyncAdapter);

                _PhoneNumberSyncAdapter = new PhoneNumberSyncAdapter();
                SyncAdapters.Add(_PhoneNumberSyncAdapter);

                _TaskFolderFolders_Fold_207F1058SyncAdapter = new TaskFolderFolders_Fold_207F1058SyncAdapter();
                SyncAdapters.Add(_TaskFolderFolders_Fold_207F1058SyncAdapter);

                _UserApptReminderSyncAdapter = new UserApptReminderSyncAdapter();
                SyncAdapters.Add(_UserApptReminderSyncAdapter);

                _UserRightSyncAdapter = new UserRightSyncAdapter();
                SyncAdapters.Add(_UserRightSyncAdapter);

                _UserTaskReminderSyncAdapter = new UserTaskReminderSyncAdapter();
                SyncAdapters.Add(_UserTaskReminderSyncAdapter);

                _UserUsers_GroupGroupsSyncAdapter = new UserUsers_GroupGroupsSyncAdapter();
                SyncAdapters.Add(_UserUsers_GroupGroupsSyncAdapter);

                _ContactFilterSyncAdapter = new ContactFilterSyncAdapter();
                SyncAdapters.Add(_ContactFilterSyncAdapter);
            }
            catch (Exception ex)
            {
                // Covers failures anywhere in construction, including opening the connection
                // inside the Connection setter.
                BLL.Trace.Tracer.WriteLine("FirebirdClientSyncProvider()/OpenConnection: " + ex.ToString(), BLL.Trace.Tracer.MessageTypes.Exception);
            }
        }

        void _dbSyncProvider_ChangesSelected(object sender, ChangesSelectedEventArgs e)
        {
        }

        void _dbSyncProvider_ChangesApplied(object sender, ChangesAppliedEventArgs e)
        {
        }

        /// <summary>
        /// Subscribers are notified first, but e.Action is assigned afterwards, so any action a
        /// subscriber sets is replaced by the choice made below.
        /// </summary>
        void _dbSyncProvider_ApplyChangeFailed(object sender, ApplyChangeFailedEventArgs e)
        {
            if (ApplyChangeFailed != null)
                ApplyChangeFailed(sender, e);

            // Newer OSFLASTMODIFIED on the first row wins. For example, a ClientChange at 10:05
            // against a ServerChange at 10:00 gives RetryWithForceWrite, which writes the incoming
            // row. Equal times, or a conflict where either side is null such as a delete, give
            // Continue, which skips it.
            if (e.Conflict.ClientChange != null && e.Conflict.ServerChange != null)
            {
                DateTime ctime = (DateTime)e.Conflict.ClientChange.Rows[0]["OSFLASTMODIFIED"];
                DateTime stime = (DateTime)e.Conflict.ServerChange.Rows[0]["OSFLASTMODIFIED"];
                if (ctime > stime)
                    e.Action = ApplyAction.RetryWithForceWrite;
                else
                    e.Action = ApplyAction.Continue;
            }
            else
                e.Action = ApplyAction.Continue;

            // Logs the error text together with the OOID value of the first ClientChange row.
            if (e.Error != null)
                BLL.Trace.Tracer.WriteLine(e.Error.Message + "\r\n" + e.Conflict.ClientChange.Rows[0]["OOID"].ToString() + "\r\n", BLL.Trace.Tracer.MessageTypes.Exception);

            // A broken or closed connection ends the apply: the transaction is rolled back and the
            // exception propagates out of the inner provider's apply call.
            if (e.Connection.State == ConnectionState.Broken || e.Connection.State == ConnectionState.Closed)
            {
                e.Transaction.Rollback();
                BLL.Trace.Tracer.WriteLine(e.Conflict.ErrorMessage, BLL.Trace.Tracer.MessageTypes.Exception);
                throw new Exception(e.Conflict.ErrorMessage);
            }

        }

        /// <summary>
        /// Runs before the inner provider writes a batch. It offsets lock fields, reports progress
        /// per table, and attaches the shared transaction.
        /// </summary>
        void _dbSyncProvider_ApplyingChanges(object sender, ApplyingChangesEventArgs e)
        {
            int randomnumber;
            Random rnd = new Random();
            // Next(100, 1000) excludes the upper bound, so the offset is 100 to 999. One value is
            // drawn per event and added to every row in the batch.
            randomnumber = rnd.Next(100, 1000);
            StringBuilder sb = new StringBuilder();
            // Only this header text is logged; the per-row work below adds nothing to it.
            sb.Append("Client Provider - ApplyingChanges. TableCount: ").Append(e.Changes.Tables.Count);
            sb.Append(", OriginatorId: ").Append(e.Context.OriginatorId).Append("\n\n");

            try
            {
                FirebirdClientSyncProvider.batchnumber++;

                for (int i = 0; i < e.Changes.Tables.Count; i++)
                {
                    for (int j = 0; j < e.Changes.Tables[i].Rows.Count; j++)
                    {
                        // Deleted rows are skipped because their current values cannot be read or
                        // written. Tables without the column are left untouched.
                        if (e.Changes.Tables[i].Rows[j].RowState != DataRowState.Deleted && e.Changes.Tables[i].Columns.Contains("OOptimisticLockField"))
                        {
                            try
                            {
                                // Example: a lock value of 5 with an offset of 347 becomes 352. A
                                // DBNull or non-int cell makes the cast throw, which is traced
                                // while the row keeps its value.
                                e.Changes.Tables[i].Rows[j]["OOptimisticLockField"] = ((int)e.Changes.Tables[i].Rows[j]["OOptimisticLockField"]) + (randomnumber);
                            }
                            catch (Exception ex)
                            {
                                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Exception);
                            }
                        }
                    }

                    // Progress carries the table name, the static batch number, the group's batch
                    // count, a 1-based table index and the table count. With 3 tables the indices
                    // reported are 1, 2 and 3.
                    if (SyncProgressChanged != null)
                    {
                        SyncProgressChanged(this, new SyncProgressEventArgs(
                            e.Changes.Tables[i].TableName,
                            FirebirdClientSyncProvider.batchnumber,
                            e.GroupMetadata.BatchCount,
                            i + 1, e.Changes.Tables.Count));
                    }
                }

                BLL.Trace.Tracer.WriteLine(sb.ToString(), BLL.Trace.Tracer.MessageTypes.Comment);
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Exception);
            }
            // When a session transaction is open, the inner provider writes this batch inside it,
            // so the rows commit or roll back together with the anchor updates made in the same
            // session.
            if (_transaction != null)
                e.Transaction = _transaction;
        }

        /// <summary>
        /// Forwards to the inner server provider and then stamps every table of the group with the
        /// group's NewAnchor as its received anchor. The anchors are written only after the apply
        /// call returns. Any exception is traced and thrown on to the agent, so the sync fails.
        /// </summary>
        public override SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession)
        {
            try
            {
                SyncContext applied = _dbSyncProvider.ApplyChanges(groupMetadata, dataSet, syncSession);

                foreach (SyncTableMetadata tableMetadata in groupMetadata.TablesMetadata)
                {
                    // A table with no row in Anchor makes SetTableReceivedAnchor throw after the
                    // rows were already applied; the catch below traces and rethrows it.
                    SetTableReceivedAnchor(tableMetadata.TableName, groupMetadata.NewAnchor);
                }
                return applied;
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Exception);
                throw;
            }
        }

        /// <summary>
        /// Always throws, so the client database must already hold the tables, the Anchor and
        /// Metaguid tables and the anchor stored procedure.
        /// </summary>
        public override void CreateSchema(SyncTable syncTable, SyncSchema syncSchema)
        {
            throw new NotSupportedException("Create Schema is not supported in this version.Please make sure client and server have same schema!");
        }

        /// <summary>
        /// Example: a table with sent anchor A and received anchor B is seen by the inner provider
        /// as sent B and received A. The second loop restores A and B on the same metadata objects
        /// the caller passed in.
        /// </summary>
        public override SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession)
        {
            //switch anchor sent and received values so that last received on client will be used to query server for client changes.
            SyncAnchor tempAnchor;
            foreach (SyncTableMetadata tableMetadata in groupMetadata.TablesMetadata)
            {
                tempAnchor = tableMetadata.LastReceivedAnchor;
                tableMetadata.LastReceivedAnchor = tableMetadata.LastSentAnchor;
                tableMetadata.LastSentAnchor = tempAnchor;
            }

            SyncContext changes = _dbSyncProvider.GetChanges(groupMetadata, syncSession);
            //switch anchor sent and received back.
            foreach (SyncTableMetadata tableMetadata in groupMetadata.TablesMetadata)
            {
                tempAnchor = tableMetadata.LastReceivedAnchor;
                tableMetadata.LastReceivedAnchor = tableMetadata.LastSentAnchor;
                tableMetadata.LastSentAnchor = tempAnchor;
            }
            return changes;
        }

        /// <summary>
        /// Lazily loads the id from the first row of Metaguid, parsing GUIDMETA as a GUID string,
        /// and caches it. If the table has no row, the id stays Guid.Empty and the query runs again
        /// on the next call.
        /// </summary>
        public Guid GetClientId()
        {
            if (_clientId == Guid.Empty)
            {
                IDbCommand selCmd = null;
                IDataReader reader = null;
                try
                {
                    // Opens the connection if needed and joins any session transaction already
                    // open, so the read sees that session's uncommitted writes.
                    BeginTransaction(null);
                    string selComStr = "SELECT GUIDMETA FROM Metaguid";
                    selCmd = new FbCommand(selComStr);
                    selCmd.Connection = _dbSyncProvider.Connection;
                    selCmd.CommandType = CommandType.Text;
                    selCmd.Transaction = _transaction;
                    reader = selCmd.ExecuteReader();
                    if (reader.Read())
                    {
                        _clientId = new Guid(reader.GetString(0));
                    }
                }
                catch
                {
                    // A failure, including a GUIDMETA string that is not a valid GUID, leaves the
                    // cache empty before rethrowing.
                    _clientId = Guid.Empty;
                    throw;
                }
                finally
                {
                    if (reader != null)
                    {
                        if (!reader.IsClosed)
                            reader.Close();
                        reader.Dispose();
                    }
                    if (selCmd != null)
                        selCmd.Dispose();
                    // Always ends with commit true, even after an error, since the block only
                    // reads.
                    EndTransaction(true, null);
                }
            }

            return _clientId;
        }

        public override SyncAnchor GetTableReceivedAnchor(string tableName)
        {
            // The parameter wraps the table name in double quotes, so Anchor.TableName must store
            // quoted names: table Folder is matched against the value "Folder" including the quote
            // characters.
            string selComStr = "SELECT RECEIVEDANCHOR FROM Anchor WHERE TableName = @tableName";
            IDbCommand selCmd = new FbCommand(selComStr);
            ((FbCommand)selCmd).Parameters.AddWithValue("@tableName", "\"" + tableName + "\"");
            selCmd.Connection = _dbSyncProvider.Connection;
            selCmd.CommandType = CommandType.Text;
            selCmd.Transaction = _transaction;
            object returnValue = null;
            bool committed = false;
            try
            {
                BeginTransaction(null);
                returnValue = selCmd.ExecuteScalar();
                // Stays false if ExecuteScalar throws, so EndTransaction rolls back when this is
                // the outermost call.
                committed = true;
            }
            finally
            {
                selCmd.Dispose();
                EndTransaction(committed, null);
            }
            // A missing row (null) or a NULL column both yield an empty SyncAnchor; otherwise the
            // stored bytes become the anchor.
            if (returnValue == null || returnValue == DBNull.Value)
            {
                return new SyncAnchor();
            }
            else
            {
                return new SyncAnchor((byte[])returnValue);
            }
        }

        /// <summary>
        /// Same quoted-name lookup as GetTableReceivedAnchor, but against SENTANCHOR.
        /// </summary>
        public override SyncAnchor GetTableSentAnchor(string tableName)
        {
            string selComStr = "SELECT SENTANCHOR FROM Anchor WHERE TableName = @tableName";
            IDbCommand selCmd = new FbCommand(selComStr);
            ((FbCommand)selCmd).Parameters.AddWithValue("@tableName", "\"" + tableName + "\"");
            selCmd.Connection = _dbSyncProvider.Connection;
            selCmd.CommandType = CommandType.Text;
            selCmd.Transaction = _transaction;
            object returnValue = null;
            bool committed = false;
            try
            {
                BeginTransaction(null);
                returnValue = selCmd.ExecuteScalar();
                committed = true;
            }
            finally
            {
                selCmd.Dispose();
                EndTransaction(committed, null);
            }
            // Only DBNull is tested. When no row matches, ExecuteScalar returns null, which passes
            // this test and is cast to a null byte array for the anchor.
            if (returnValue == DBNull.Value)
            {
                return new SyncAnchor();
            }
            return new SyncAnchor((byte[])returnValue);
        }


        /// <summary>
        /// Updates an existing Anchor row and never inserts one, so a row for each quoted table
        /// name must already exist.
        /// </summary>
        public override void SetTableReceivedAnchor(string tableName, SyncAnchor anchor)
        {
            string updComStr = "UPDATE Anchor SET RECEIVEDANCHOR = @anchor WHERE TableName = @tableName";
            var updCmd = new FbCommand(updComStr);
            updCmd.Parameters.AddWithValue("@anchor", anchor.Anchor);
            updCmd.Parameters.AddWithValue("@tableName", "\"" + tableName + "\"");
            updCmd.Connection = (FbConnection)_dbSyncProvider.Connection;
            updCmd.Transaction = (FbTransaction)_transaction;
            bool committed = false;
            try
            {
                BeginTransaction(null);
                // Zero affected rows means no matching row. The exception leaves committed false,
                // so the outermost EndTransaction rolls back.
                if (updCmd.ExecuteNonQuery() == 0)
                {
                    throw new Exception("SetTableReceivedAnchor() had no effect");
                }
                committed = true;
            }
            finally
            {
                updCmd.Dispose();
                EndTransaction(committed, null);
            }
        }

        /// <summary>
        /// Mirror of SetTableReceivedAnchor for SENTANCHOR, with the same existing-row requirement
        /// and rollback on zero rows.
        /// </summary>
        public override void SetTableSentAnchor(string tableName, SyncAnchor anchor)
        {
            string updComStr = "UPDATE Anchor SET SENTANCHOR = @anchor WHERE TableName = @tableName";
            var updCmd = new FbCommand(updComStr);
            updCmd.Parameters.AddWithValue("@anchor", anchor.Anchor);
            updCmd.Parameters.AddWithValue("@tableName", "\"" + tableName + "\"");
            updCmd.Connection = (FbConnection)_dbSyncProvider.Connection;
            updCmd.Transaction = (FbTransaction)_transaction;
            bool committed = false;
            try
            {
                BeginTransaction(null);
                if (updCmd.ExecuteNonQuery() == 0)
                {
                    throw new Exception("SetTableSentAnchor() had no effect");
                }
                committed = true;
            }
            finally
            {
                updCmd.Dispose();
                EndTransaction(committed, null);
            }
        }

        /// <summary>
        /// Every call increments the count. Only the first call while no transaction exists creates
        /// one, so the second call in a session goes from count 1 to 2 and reuses it.
        /// </summary>
        public override void BeginTransaction(Microsoft.Synchronization.Data.SyncSession syncSession)
        {
            _refCntSession++;
            if (Connection.State == ConnectionState.Closed)
                Connection.Open();

            if (_transaction == null)
                _transaction = _dbSyncProvider.Connection.BeginTransaction();
        }

        /// <summary>
        /// Only the call that brings the count to zero uses its commit flag. A nested call passing
        /// false while going from 2 to 1 rolls nothing back, because the outer call's flag decides.
        /// </summary>
        public override void EndTransaction(bool commit, Microsoft.Synchronization.Data.SyncSession syncSession)
        {
            _refCntSession--;
            if (_refCntSession == 0)
            {
                if (commit)
                    _transaction.Commit();
                else
                    _transaction.Rollback();

                _transaction.Dispose();
                _transaction = null;

                // The connection is closed only at the end of the outermost pair and stays open
                // across nested ones.
                Connection.Close();
            }
            // An extra EndTransaction at count 0 goes to -1, which skips the commit block, and is
            // then clamped back to 0.
            if (_refCntSession < 0)
                _refCntSession = 0;
        }  

        /// <summary>
        /// Disposes the wrapped provider through Dispose(true) and suppresses finalization.
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is not consulted; the inner provider is disposed on every call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            _dbSyncProvider.Dispose();
        }

        /// <summary>
        /// Stored on the inner provider, which runs this command to get each sync's new anchor.
        /// </summary>
        public IDbCommand SelectNewAnchorCommand
        {
            get
            {
                return _dbSyncProvider.SelectNewAnchorCommand;
            }
            set
            {
                _dbSyncProvider.SelectNewAnchorCommand = value;
            }
        }

        /// <summary>
        /// Stored on and read from the inner provider, so the anchor and client-id queries share
        /// this connection.
        /// </summary>
        public IDbConnection Connection
        {
            get
            {
                return _dbSyncProvider.Connection;
            }
            set
            {
                if (value == (IDbConnection)null)
                {
                    throw new ArgumentNullException("value");
                }
                // A closed connection is opened just for the assignment and closed again, so it
                // stays closed until BeginTransaction opens it. An already open connection is
                // assigned unchanged.
                if (value.State == ConnectionState.Closed)
                {
                    value.Open();
                    _dbSyncProvider.Connection = value;
                    value.Close();
                }
                else
                {
                    _dbSyncProvider.Connection = value;
                }
            }
        }

        /// <summary>
        /// The inner provider's adapter collection; adding here affects the adapters the inner
        /// provider uses.
        /// </summary>
        public SyncAdapterCollection SyncAdapters
        {
            get
            {
                return _dbSyncProvider.SyncAdapters;
            }
        }

        /// <summary>
        /// The getter loads lazily through GetClientId. Setting a non-empty value skips the
        /// Metaguid read, while setting Guid.Empty forces it on the next get.
        /// </summary>
        public override Guid ClientId
        {
            get
            {
                return GetClientId();
            }
            set
            {
                _clientId = value;
            }

        }
    }
    #endregion
}
