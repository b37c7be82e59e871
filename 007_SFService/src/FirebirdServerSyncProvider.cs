/*
 * Builds the server side of a Sync Framework synchronization over a Firebird database.
 * ContactFilterSyncAdapter maps the ContactFilter table's insert, update, delete, conflict and
 * incremental-select operations onto stored procedures. FirebirdServerSyncProvider opens the
 * connection, sets up the batched anchor command and registers one adapter per synchronized table.
 * It then hooks three provider events. ApplyingChanges shifts every incoming OOptimisticLockField
 * by one random offset per batch. ApplyChangeFailed lets a client row with a later OSFLASTMODIFIED
 * overwrite the server row.
 */
namespace SFService
{
    using System;
    using System.ServiceModel;
    using System.Data;
    using FirebirdSql.Data.FirebirdClient;
    using Microsoft.Synchronization.Data;
    using Microsoft.Synchronization.Data.Server;
    using System.Text;
    using System.Data.Sql;
    using System.Data.SqlClient;
    using BLL.Trace;
    using BLL;

    public class ContactFilterSyncAdapter : SyncAdapter
    {

        /// <summary>
        /// Both setup steps run here, so the adapter is complete with commands and TableName before
        /// the provider adds it to SyncAdapters.
        /// </summary>
        public ContactFilterSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            // The insert parameters are the table's columns plus the client id hash; parameter
            // names must match the column names exactly, or the framework leaves them unbound.
            this.InsertCommand = new FbCommand();
            this.InsertCommand.CommandText = "SP_INSERT_ContactFilter";
            this.InsertCommand.CommandType = CommandType.StoredProcedure;
            this.InsertCommand.Parameters.Add(new FbParameter("@ODescription", FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FbParameter("@OFilter", FbDbType.Binary));
            this.InsertCommand.Parameters.Add(new FbParameter("@OName", FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED", FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FbParameter("@OSYNC_SOURCE", FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            // @sync_row_count is an output the procedure sets; the framework reads it after the
            // call, and a value of zero is treated as a failed apply and raises ApplyChangeFailed.
            FbParameter param = new FbParameter("@sync_row_count", FbDbType.Integer);
            param.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(param);
            // Delete needs only the key @OOID plus the conflict inputs; @sync_force_write becomes
            // true when ApplyChangeFailed answers with RetryWithForceWrite, and
            // @sync_last_received_anchor is the anchor the client last received.
            this.DeleteCommand = new FbCommand();
            this.DeleteCommand.CommandText = "SP_DELETE_ContactFilter";
            this.DeleteCommand.CommandType = CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new FbParameter("@sync_force_write", FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            FbParameter param1 = new FbParameter("@sync_row_count", FbDbType.Integer);
            param1.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(param1);
            // Update carries the same column parameters as insert, plus the force-write flag and
            // last anchor that delete also uses, and reports through its own @sync_row_count
            // output.
            this.UpdateCommand = new FbCommand();
            this.UpdateCommand.CommandText = "SP_UPDATE_ContactFilter";
            this.UpdateCommand.CommandType = CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FbParameter("@ODescription", FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OFilter", FbDbType.Binary));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OName", FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED", FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OSYNC_SOURCE", FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FbParameter("@sync_force_write", FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            FbParameter param2 = new FbParameter("@sync_row_count", FbDbType.Integer);
            param2.Direction = ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(param2);
            // The two conflict selects run after an apply reports zero rows; they fetch the
            // server's current version of the row by @OOID, which becomes e.Conflict.ServerChange
            // in the failure handler.
            this.SelectConflictUpdatedRowsCommand = new FbCommand();
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_ContactFilter";
            this.SelectConflictUpdatedRowsCommand.CommandType = CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Char));
            // The deleted-row lookup takes OSFLASTMODIFIED as well as the key, so the procedure
            // receives the client row's timestamp along with its id.
            this.SelectConflictDeletedRowsCommand = new FbCommand();
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_ContactFilter";
            this.SelectConflictDeletedRowsCommand.CommandType = CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED", FbDbType.TimeStamp));
            // The three incremental selects take the window between @sync_last_received_anchor and
            // @sync_new_received_anchor, both TimeStamp like the anchors that SP_GETNEWBATCHANCHOR
            // returns, so a row is picked up once per window.
            this.SelectIncrementalInsertsCommand = new FbCommand();
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_ContactFilter";
            this.SelectIncrementalInsertsCommand.CommandType = CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            this.SelectIncrementalUpdatesCommand = new FbCommand();
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_ContactFilter";
            this.SelectIncrementalUpdatesCommand.CommandType = CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            this.SelectIncrementalDeletesCommand = new FbCommand();
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_ContactFilter";
            this.SelectIncrementalDeletesCommand.CommandType = CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter("@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            // The framework pairs this adapter with client changes by this name, so it must equal
            // the table name the client synchronizes.
            this.TableName = "ContactFilter";
        }
    }

    /// <summary>
    /// Server provider that owns the Firebird connection, the batching anchor command, the table
    /// adapters and the event handlers that adjust rows and settle conflicts.
    /// </summary>
    class FirebirdServerSyncProvider : Microsoft.Synchronization.Data.Server.DbServerSyncProvider
    {
        /// <summary>
        /// Opens the connection, configures batching, registers all adapters and then subscribes to
        /// events; the handlers are attached last, so none runs against a provider whose setup is
        /// only partly done.
        /// </summary>
        public FirebirdServerSyncProvider()
            : base()
        {
            // Any failure while building the provider is logged and rethrown, so a provider with
            // only part of its setup done is never handed to the caller.
            try
            {
                // The connection string comes from BLL.App, and the connection is opened right
                // away, so an unreachable server or a bad string fails here and is logged by the
                // catch below.
                FbConnection conn = new FbConnection(BLL.App.GetSfConnectionString());
                this.Connection = conn;

                conn.Open();

                // Add Select New Anchor Command Here
                FbCommand selectNewAnchorCommand = new FbCommand();
                // The anchor procedure receives the last anchor, the batch size and the client
                // hash. It returns the maximum anchor, the next batch's anchor and the batch count
                // as outputs, and the framework repeats the incremental selects batch by batch
                // until the new anchor reaches the maximum.
                selectNewAnchorCommand.CommandText = "SP_GETNEWBATCHANCHOR";
                selectNewAnchorCommand.CommandType = CommandType.StoredProcedure;
                selectNewAnchorCommand.Parameters.Add((new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp)));
                selectNewAnchorCommand.Parameters.Add((new FbParameter("@sync_batch_size", FbDbType.Integer)));
                selectNewAnchorCommand.Parameters.Add((new FbParameter("@sync_client_id_hash", FbDbType.Integer)));
                selectNewAnchorCommand.Parameters.Add((new FbParameter("@sync_max_received_anchor", FbDbType.TimeStamp)));
                selectNewAnchorCommand.Parameters.Add((new FbParameter("@sync_new_received_anchor", FbDbType.TimeStamp)));
                // Parameters.Add returns the parameter it added, so its Direction can be set on
                // the same line; the two anchor outputs are switched to Output by name just below.
                selectNewAnchorCommand.Parameters.Add((new FbParameter("@sync_batch_count", FbDbType.Integer))).Direction = ParameterDirection.Output;
                selectNewAnchorCommand.Parameters["@sync_max_received_anchor"].Direction = ParameterDirection.Output;
                selectNewAnchorCommand.Parameters["@sync_new_received_anchor"].Direction = ParameterDirection.Output;
                selectNewAnchorCommand.Connection = conn;

                // This value is passed to SP_GETNEWBATCHANCHOR as @sync_batch_size; for example,
                // 450 pending changes would be expected to come back as 3 batches of up to 200.
                base.BatchSize = 200;
                base.SelectNewAnchorCommand = selectNewAnchorCommand;

                // Each adapter is kept in a field and added to SyncAdapters; a table the client
                // synchronizes needs a matching adapter in this collection, or the server has no
                // commands for it.
                this._XPObjectTypeSyncAdapter = new XPObjectTypeSyncAdapter();
                base.SyncAdapters.Add(this._XPObjectTypeSyncAdapter);
                this._SyncronizableItemSyncAdapter = new SyncronizableItemSyncAdapter();
                base.SyncAdapters.Add(this._SyncronizableItemSyncAdapter);
                this._UserSyncAdapter = new UserSyncAdapter();
                base.SyncAdapters.Add(this._UserSyncAdapter);
                this._FolderSyncAdapter = new FolderSyncAdapter();
                base.SyncAdapters.Add(this._FolderSyncAdapter);
                this._ApptFolderSyncAdapter = new ApptFolderSyncAdapter();
                base.SyncAdapters.Add(this._ApptFolderSyncAdapter);
                this._ContactFolderSyncAdapter = new ContactFolderSyncAdapter();
                base.SyncAdapters.Add(this._ContactFolderSyncAdapter);
                this._CustomFieldSyncAdapter = new CustomFieldSyncAdapter();
                base.SyncAdapters.Add(this._CustomFieldSyncAdapter);
                this._FolderItemSyncAdapter = new FolderItemSyncAdapter();
                base.SyncAdapters.Add(this._FolderItemSyncAdapter);
                this._FolderRecurItemSyncAdapter = new FolderRecurItemSyncAdapter();
                base.SyncAdapters.Add(this._FolderRecurItemSyncAdapter);
                this._FolderContactItemSyncAdapter = new FolderContactItemSyncAdapter();
                base.SyncAdapters.Add(this._FolderContactItemSyncAdapter);
                this._FolderApptItemSyncAdapter = new FolderApptItemSyncAdapter();
                base.SyncAdapters.Add(this._FolderApptItemSyncAdapter);
                this._FolderNoteItemSyncAdapter = new FolderNoteItemSyncAdapter();
                base.SyncAdapters.Add(this._FolderNoteItemSyncAdapter);
                this._FolderTaskItemSyncAdapter = new FolderTaskItemSyncAdapter();
                base.SyncAdapters.Add(this._FolderTaskItemSyncAdapter);
                this._GroupSyncAdapter = new GroupSyncAdapter();
                base.SyncAdapters.Add(this._GroupSyncAdapter);
                this._NoteFolderSyncAdapter = new NoteFolderSyncAdapter();
                base.SyncAdapters.Add(this._NoteFolderSyncAdapter);
                this._TaskFolderSyncAdapter = new TaskFolderSyncAdapter();
                base.SyncAdapters.Add(this._TaskFolderSyncAdapter);
                this._UserReminderSyncAdapter = new UserReminderSyncAdapter();
                base.SyncAdapters.Add(this._UserReminderSyncAdapter);
                this._PhoneNumberTypeSyncAdapter = new PhoneNumberTypeSyncAdapter();
                base.SyncAdapters.Add(this._PhoneNumberTypeSyncAdapter);
                this._CategorySyncAdapter = new CategorySyncAdapter();
                base.SyncAdapters.Add(this._CategorySyncAdapter);
                this._CustomValueSyncAdapter = new CustomValueSyncAdapter();
                base.SyncAdapters.Add(this._CustomValueSyncAdapter);
                this._FolderApptItemItems_Ap_DFF0F5F4SyncAdapter = new FolderApptItemItems_Ap_DFF0F5F4SyncAdapter();
                base.SyncAdapters.Add(this._FolderApptItemItems_Ap_DFF0F5F4SyncAdapter);
                this._FolderContactItemConta_FE4F38FCSyncAdapter = new FolderContactItemConta_FE4F38FCSyncAdapter();
                base.SyncAdapters.Add(this._FolderContactItemConta_FE4F38FCSyncAdapter);
                this._FolderContactItemItems_E07C250ESyncAdapter = new FolderContactItemItems_E07C250ESyncAdapter();
                base.SyncAdapters.Add(this._FolderContactItemItems_E07C250ESyncAdapter);
                this._FolderItemFolderItems__0D3753B0SyncAdapter = new FolderItemFolderItems__0D3753B0SyncAdapter();
                base.SyncAdapters.Add(this._FolderItemFolderItems__0D3753B0SyncAdapter);
                this._FolderRightSyncAdapter = new FolderRightSyncAdapter();
                base.SyncAdapters.Add(this._FolderRightSyncAdapter);
                this._GroupRightSyncAdapter = new GroupRightSyncAdapter();
                base.SyncAdapters.Add(this._GroupRightSyncAdapter);
                this._NoteFolderFolders_Fold_801F169ESyncAdapter = new NoteFolderFolders_Fold_801F169ESyncAdapter();
                base.SyncAdapters.Add(this._NoteFolderFolders_Fold_801F169ESyncAdapter);
                this._PhoneNumberSyncAdapter = new PhoneNumberSyncAdapter();
                base.SyncAdapters.Add(this._PhoneNumberSyncAdapter);
                this._TaskFolderFolders_Fold_207F1058SyncAdapter = new TaskFolderFolders_Fold_207F1058SyncAdapter();
                base.SyncAdapters.Add(this._TaskFolderFolders_Fold_207F1058SyncAdapter);
                this._UserApptReminderSyncAdapter = new UserApptReminderSyncAdapter();
                base.SyncAdapters.Add(this._UserApptReminderSyncAdapter);
                this._UserRightSyncAdapter = new UserRightSyncAdapter();
                base.SyncAdapters.Add(this._UserRightSyncAdapter);
                this._UserTaskReminderSyncAdapter = new UserTaskReminderSyncAdapter();
                base.SyncAdapters.Add(this._UserTaskReminderSyncAdapter);
                this._UserUsers_GroupGroupsSyncAdapter = new UserUsers_GroupGroupsSyncAdapter();
                base.SyncAdapters.Add(this._UserUsers_GroupGroupsSyncAdapter);
                this._ContactFilterSyncAdapter = new ContactFilterSyncAdapter();
                base.SyncAdapters.Add(this._ContactFilterSyncAdapter);


                // ApplyChangeFailed resolves conflicts, ApplyingChanges rewrites lock fields
                // before rows are applied, and ChangesSelected only counts selections.
                base.ApplyChangeFailed += new EventHandler<Microsoft.Synchronization.Data.ApplyChangeFailedEventArgs>(FirebirdServerSyncProvider_ApplyChangeFailed);
                base.ApplyingChanges += new EventHandler<ApplyingChangesEventArgs>(FirebirdServerSyncProvider_ApplyingChanges);
                base.ChangesSelected += new EventHandler<ChangesSelectedEventArgs>(FirebirdServerSyncProvider_ChangesSelected);
            }
            catch (Exception ex)
            {
                // The full exception text is logged, then the bare throw rethrows it with its
                // original stack trace, so the caller never receives a half-built provider.
                Tracer.WriteLine("FirebirdServerSyncProvider(): " + ex.ToString(), Tracer.MessageTypes.Error);
                throw;
            }
        }

        /// <summary>
        /// Static, so the count is shared by every provider instance in the process rather than
        /// kept per session.
        /// </summary>
        static int counter;

        /// <summary>
        /// Runs each time the provider has selected changes to send, and adds one to the shared
        /// counter.
        /// </summary>
        void FirebirdServerSyncProvider_ChangesSelected(object sender, Microsoft.Synchronization.Data.ChangesSelectedEventArgs e)
        {
            counter++;
        }

        void FirebirdServerSyncProvider_ApplyingChanges(object sender, ApplyingChangesEventArgs e)
        {
            // One offset is drawn per call and added to every qualifying row in the batch; Next's
            // upper bound is exclusive, so the offset runs from 100 to 999.
            int rngNumber;
            System.Random rng = new Random();
            rngNumber = rng.Next(100, 1000);

            System.Text.StringBuilder strLog = new StringBuilder();
            // The log text is built before the loop but written only after all rows are processed,
            // so a failure partway means no info line is written.
            strLog.Append("Server Provider - ApplyingChanges. TableCount: ").Append(e.Changes.Tables.Count);
            strLog.Append(", OriginatorId: ").Append(e.Context.OriginatorId).Append("\n\n");
            try
            {
                for (int tableCount = 0; tableCount < e.Changes.Tables.Count; tableCount++)
                {
                    for (int rowCount = 0; rowCount < e.Changes.Tables[tableCount].Rows.Count; rowCount++)
                    {
                        // Deleted rows are skipped because reading a column of a deleted DataRow
                        // throws, and tables without OOptimisticLockField are left untouched.
                        if ((e.Changes.Tables[tableCount].Rows[rowCount].RowState != System.Data.DataRowState.Deleted) &&
                            (e.Changes.Tables[tableCount].Columns.Contains("OOptimisticLockField")))
                        {
                            // Shifts the lock value by the batch offset, for example 5 with offset
                            // 347 becomes 352; the (int) unbox needs an Int32 in the cell, so
                            // DBNull or another type throws and ends the loop.
                            e.Changes.Tables[tableCount].Rows[rowCount]["OOptimisticLockField"] =
                                (int)(e.Changes.Tables[tableCount].Rows[rowCount]["OOptimisticLockField"]) + rngNumber;
                        }

                    }
                }

                Tracer.WriteLine(strLog.ToString(), Tracer.MessageTypes.Info);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the apply still proceeds with whatever
                // rows were already shifted.
                Tracer.WriteLine("ServerProvider_ApplyingChanges: " + ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        void FirebirdServerSyncProvider_ApplyChangeFailed(object sender, Microsoft.Synchronization.Data.ApplyChangeFailedEventArgs e)
        {
            // The client wins only when both versions exist, neither is a delete and both
            // OSFLASTMODIFIED values are DateTime (DBNull fails the is test). The client time must
            // also be strictly later: client 10:05 against server 10:00 forces the write, while
            // equal times continue.
            if ((e.Conflict.ClientChange != null) && (e.Conflict.ServerChange != null) &&
                (e.Conflict.ClientChange.Rows[0].RowState != DataRowState.Deleted) &&
                (e.Conflict.ServerChange.Rows[0].RowState != DataRowState.Deleted) &&
                (e.Conflict.ClientChange.Rows[0]["OSFLASTMODIFIED"] is DateTime) &&
                (e.Conflict.ServerChange.Rows[0]["OSFLASTMODIFIED"] is DateTime) &&
                ((DateTime)e.Conflict.ClientChange.Rows[0]["OSFLASTMODIFIED"]) > ((DateTime)e.Conflict.ServerChange.Rows[0]["OSFLASTMODIFIED"]))
            {
                // Retrying with force write reruns the update or delete with @sync_force_write set
                // true, letting the procedure overwrite the server row.
                e.Action = Microsoft.Synchronization.Data.ApplyAction.RetryWithForceWrite;
            }
            else
            {
                // Continue skips this row and leaves the server version in place, so the server
                // wins on ties, deletes and missing timestamps.
                e.Action = Microsoft.Synchronization.Data.ApplyAction.Continue;
            }

            // Errors are logged after the action is chosen, so logging never changes how the
            // conflict is resolved.
            if (e.Error != null)
            {
                Tracer.WriteLine("ServerProvider_ApplyChangeFailed: " + e.Error.ToString(), Tracer.MessageTypes.Error);
                Tracer.WriteLine("ServerProvider_ApplyChangeFailed: " + e.Error.Data.Keys.ToString() + " " + e.Error.ToString(), Tracer.MessageTypes.Error);
            }

            // When the connection is broken or closed, the open transaction is rolled back so none
            // of the batch's partial writes are kept.
            if (e.Connection.State == System.Data.ConnectionState.Broken ||
                e.Connection.State == ConnectionState.Closed)
            {
                e.Transaction.Rollback();
            }
        }

        /// <summary>
        /// Each adapter field is assigned once in the constructor and also held in SyncAdapters;
        /// nothing shown reads the fields afterward.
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
    }
}
