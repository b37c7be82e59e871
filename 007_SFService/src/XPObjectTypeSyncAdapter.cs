/*
 * Sets up a Sync Services server adapter for the XPObjectType table, using the same scheme as the
 * adapter above. It uses eight Firebird stored procedures: insert, update, delete, two conflict
 * lookups and three incremental selects. The constructor only builds the commands and names the
 * table, and the server sync provider binds each session's values and runs them later. Each row
 * carries an assembly name and a type name as VarChar, alongside the key, the sync timestamp and
 * the sync source.
 */
namespace SFService {
    using System;
    using System.Data;
    using System.Diagnostics;
    using Microsoft.Synchronization.Data.Server;
    using FirebirdSql.Data.FirebirdClient;
    
    
    public class XPObjectTypeSyncAdapter : SyncAdapter {
        
        /// <summary>
        /// Calling both initializers in the constructor means every instance is complete before any
        /// provider receives it.
        /// </summary>
        public XPObjectTypeSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        /// <summary>
        /// The insert and update lists declare the same columns in the same order. A column added
        /// to XPObjectType belongs in both lists and in the matching procedures.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands() {
            this.InsertCommand = new FbCommand();
            this.InsertCommand.CommandText = "SP_INSERT_XPObjectType";
            this.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.InsertCommand.Parameters.Add(new FbParameter("@OAssemblyName", FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED", FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FbParameter("@OSYNC_SOURCE", FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FbParameter("@OTypeName", FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            // Reading @sync_row_count back is how the provider detects a failed apply. Zero rows
            // affected on insert means the row was not added, and the provider then turns to the
            // conflict commands below.
            FbParameter syncRowCountParam1 = new FbParameter("@sync_row_count", FbDbType.Integer);
            syncRowCountParam1.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(syncRowCountParam1);
            this.DeleteCommand = new FbCommand();
            this.DeleteCommand.CommandText = "SP_DELETE_XPObjectType";
            this.DeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new FbParameter("@sync_force_write", FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            FbParameter syncRowCountParam2 = new FbParameter("@sync_row_count", FbDbType.Integer);
            syncRowCountParam2.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(syncRowCountParam2);
            this.UpdateCommand = new FbCommand();
            this.UpdateCommand.CommandText = "SP_UPDATE_XPObjectType";
            this.UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FbParameter("@OAssemblyName", FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED", FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OSYNC_SOURCE", FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FbParameter("@OTypeName", FbDbType.VarChar));
            // Only update and delete carry @sync_force_write and @sync_last_received_anchor. The
            // provider sets force-write on a retry that is meant to overwrite the server row after
            // a conflict.
            this.UpdateCommand.Parameters.Add(new FbParameter("@sync_force_write", FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            FbParameter syncRowCountParam3 = new FbParameter("@sync_row_count", FbDbType.Integer);
            syncRowCountParam3.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(syncRowCountParam3);
            this.SelectConflictUpdatedRowsCommand = new FbCommand();
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_XPObjectType";
            this.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Char));
            this.SelectConflictDeletedRowsCommand = new FbCommand();
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_XPObjectType";
            this.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FbParameter("@OOID", FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED", FbDbType.TimeStamp));
            // All three incremental selects get the same anchor pair and client id hash. This way
            // the inserts, updates and deletes of one session are queried over a single consistent
            // anchor range.
            this.SelectIncrementalInsertsCommand = new FbCommand();
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_XPObjectType";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            this.SelectIncrementalUpdatesCommand = new FbCommand();
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_XPObjectType";
            this.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
            this.SelectIncrementalDeletesCommand = new FbCommand();
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_XPObjectType";
            this.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter("@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter("@sync_client_id_hash", FbDbType.Integer));
        }
        
        /// <summary>
        /// This string, not the class name, is what the provider uses to pair the adapter with its
        /// sync table, so changing it unlinks the two.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties() {
            this.TableName = "XPObjectType";
        }
    }
}
