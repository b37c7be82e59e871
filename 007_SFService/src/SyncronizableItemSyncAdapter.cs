/*
 * Sets up a Sync Services server adapter for the SyncronizableItem table, mapping each sync
 * operation to a Firebird stored procedure. The constructor builds the commands and then sets
 * TableName. Nothing runs here: each command holds only a procedure name and typed parameters.
 * During a session the server sync provider fills those parameters. It runs the incremental
 * selects to send changes out and the insert, update and delete commands to apply uploaded rows.
 * No command is given a connection, so the provider running the adapter must supply one.
 */
namespace SFService {
    using System;
    using System.Data;
    using System.Diagnostics;
    using Microsoft.Synchronization.Data.Server;
    using FirebirdSql.Data.FirebirdClient;
    
    
    public class SyncronizableItemSyncAdapter : SyncAdapter {
        
        /// <summary>
        /// Both setup calls run once, when the adapter is built. Without them it would have no
        /// commands and no table name, and the provider could not pair it with its table.
        /// </summary>
        public SyncronizableItemSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this setup. With
        /// CommandType.StoredProcedure, CommandText is a procedure name rather than SQL. Each
        /// parameter list must match that procedure's declared inputs in name, type and count.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands() {
            // Unlike update and delete, insert takes the row's columns and the client id hash but
            // no @sync_force_write or @sync_last_received_anchor. The insert procedure therefore
            // gets no anchor to compare against.
            this.InsertCommand = new FbCommand();
            this.InsertCommand.CommandText = "SP_INSERT_SyncronizableItem";
            this.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.InsertCommand.Parameters.Add(new FbParameter("@OCreated", FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FbParameter("@OGCRecord", FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FbParameter("@OLastModified", FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FbParameter("@OObjectType", FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FbParameter("@OOptimisticLockField", FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED", FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FbParameter("@OSYNC_SOURCE", FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            // The provider reads @sync_row_count back after the call. A value of zero tells Sync
            // Services that the apply touched no row, and it treats that as a conflict.
            FbParameter syncRowCountParam1 = new FbParameter("@sync_row_count", FbDbType.Integer);
            syncRowCountParam1.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(syncRowCountParam1);
            // Delete needs only the key plus the session values. The provider sets
            // @sync_force_write when a conflict is resolved by retrying and overwriting the server
            // row.
            this.DeleteCommand = new FbCommand();
            this.DeleteCommand.CommandText = "SP_DELETE_SyncronizableItem";
            this.DeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new FbParameter("@sync_force_write", FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            FbParameter syncRowCountParam2 = new FbParameter("@sync_row_count", FbDbType.Integer);
            syncRowCountParam2.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(syncRowCountParam2);
            // Update sends the full column set together with force-write and the last received
            // anchor. This gives the procedure what it needs to weigh the server row against the
            // client's previous sync.
            this.UpdateCommand = new FbCommand();
            this.UpdateCommand.CommandText = "SP_UPDATE_SyncronizableItem";
            this.UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FbParameter("@OCreated", FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OGCRecord", FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OLastModified", FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OObjectType", FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OOptimisticLockField", FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED", FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OSYNC_SOURCE", FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FbParameter("@sync_force_write", FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            FbParameter syncRowCountParam3 = new FbParameter("@sync_row_count", FbDbType.Integer);
            syncRowCountParam3.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(syncRowCountParam3);
            // The conflict lookups fetch the live row, or the deleted row matched by its OOID (the
            // timestamp is passed but not compared), only after an apply reports zero affected rows.
            this.SelectConflictUpdatedRowsCommand = new FbCommand();
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_SyncronizableItem";
            this.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Char));
            this.SelectConflictDeletedRowsCommand = new FbCommand();
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_SyncronizableItem";
            this.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED", FbDbType.TimeStamp));
            // The three incremental selects share one window. @sync_last_received_anchor holds the
            // anchor the client kept from its previous session, and @sync_new_received_anchor
            // holds this session's new anchor. A session that ends at anchor A therefore starts
            // the next one from A, so consecutive windows meet without a gap.
            this.SelectIncrementalInsertsCommand = new FbCommand();
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_SyncronizableItem";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            this.SelectIncrementalUpdatesCommand = new FbCommand();
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_SyncronizableItem";
            this.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            this.SelectIncrementalDeletesCommand = new FbCommand();
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_SyncronizableItem";
            this.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter("@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
        }
        
        /// <summary>
        /// TableName pairs this adapter with the sync table of the same name. The spelling
        /// SyncronizableItem must match the name used by the client and the sync agent.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties() {
            this.TableName = "SyncronizableItem";
        }
    }
}
