/*
 * Sets up a Sync Framework server-side SyncAdapter for the User table, with each change operation
 * routed to a Firebird stored procedure. Construction builds the commands first and then sets the
 * table name the provider uses to pick this adapter. During a sync the provider fills the @sync_
 * session parameters, binds the other inputs to the row being applied, and supplies its own
 * connection. The incremental selects read inserts, updates and deletes inside an anchor window.
 * Insert, Update and Delete apply client changes and report through @sync_row_count, and the two
 * conflict selects return the server row when an apply reports zero rows.
 */
namespace SFService {
    using System;
    using System.Data;
    using System.Diagnostics;
    using Microsoft.Synchronization.Data.Server;


    /// <summary>
    /// The class holds no fields of its own; all commands live in the SyncAdapter properties and
    /// carry no connection until the provider runs them.
    /// </summary>
    public class UserSyncAdapter : SyncAdapter {
        
        /// <summary>
        /// InitializeCommands runs before InitializeAdapterProperties, but neither depends on the
        /// other; both must finish before the adapter is registered with a provider.
        /// </summary>
        public UserSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        /// <summary>
        /// DebuggerNonUserCode keeps the debugger from stepping into this setup under Just My Code.
        /// FirebirdClient calls each stored procedure with its inputs in the order they were added
        /// here, so every Add sequence has to mirror its procedure's declared input list.
        /// </summary>
        [DebuggerNonUserCode()]
        private void InitializeCommands() {
            // 
            // _insertCommand
            // 
            this.InsertCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Insert carries every User column value plus the client hash. It has no
            // @sync_force_write or anchor, so a rejected insert can only be reported back through
            // the row count.
            this.InsertCommand.CommandText = "SP_INSERT_User";
            this.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // Text columns are declared VarChar and flag-like columns Char. Changing a type here
            // changes how FirebirdClient sends the value, not the column itself.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OEmail", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OFirstName", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OIPimeroSupport", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OLastName", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OLogin", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OMobilePhone", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OMobileToken", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPassword", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            // @OPicture and @OXConfigGoogle go as Binary, so their row values are sent as raw
            // bytes.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPicture", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPush", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPushApptReminder", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPushChatReminder", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPushMailReminder", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPushMethod", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPushTaskReminder", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // @OSFLASTMODIFIED and @OSYNC_SOURCE come from the row like the other columns. The
            // provider supplies only the @sync_ names.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OXConfigGoogle", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            // The provider fills this with an integer hash of the calling client's id rather than
            // a row value.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // This output is excluded from the procedure's inputs and read back after execution. A
            // value of 0 makes the provider treat the insert as failed and raise a conflict, so
            // SP_INSERT_User has to return the number of rows it wrote.
            FirebirdSql.Data.FirebirdClient.FbParameter InsertCommand_RowCount = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            InsertCommand_RowCount.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_RowCount);
            // 
            // _deleteCommand
            // 
            this.DeleteCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Delete needs only the key, @OOID, plus the conflict-control values.
            // @sync_force_write is set by the provider when it retries a conflicted change with
            // force write, and @sync_last_received_anchor is the client's last received anchor.
            this.DeleteCommand.CommandText = "SP_DELETE_User";
            this.DeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Same contract as Insert: zero rows reported means the delete becomes a conflict, and
            // the conflict commands below supply the server's version.
            FirebirdSql.Data.FirebirdClient.FbParameter DeleteCommand_RowCount = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            DeleteCommand_RowCount.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_RowCount);
            // 
            // _updateCommand
            // 
            this.UpdateCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Update repeats Insert's column list in the same order and then appends force write,
            // anchor and client hash. A column added to one command has to be added at the same
            // position in the other and in both procedures.
            this.UpdateCommand.CommandText = "SP_UPDATE_User";
            this.UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OEmail", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OFirstName", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OIPimeroSupport", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OLastName", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OLogin", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OMobilePhone", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OMobileToken", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPassword", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPicture", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPush", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPushApptReminder", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPushChatReminder", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPushMailReminder", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPushMethod", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPushTaskReminder", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OXConfigGoogle", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            // These stay after the row columns and before the client hash; moving them would shift
            // every later input of SP_UPDATE_User.
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // A returned 0 makes the provider treat the update as a conflict. It then fetches the
            // server row, resolves it, and may run this command again with @sync_force_write set.
            FirebirdSql.Data.FirebirdClient.FbParameter UpdateCommand_RowCount = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            UpdateCommand_RowCount.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_RowCount);
            // 
            // _selectConflictUpdatedRowsCommand
            // 
            this.SelectConflictUpdatedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // After an apply reports zero rows, this returns the server's current User row for
            // @OOID, which the provider passes to conflict resolution.
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_User";
            this.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // 
            // _selectConflictDeletedRowsCommand
            // 
            this.SelectConflictDeletedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Looks up the conflicting row among deleted rows and receives @OSFLASTMODIFIED in
            // addition to the key, unlike SP_CONUPD_User.
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_User";
            this.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // 
            // _selectIncrementalInsertsCommand
            // 
            this.SelectIncrementalInsertsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Each incremental command takes the last anchor the client received, the new anchor
            // taken for this round, and the client hash. If the previous round ended at anchor A
            // and this round takes B, the window is A to B, and the next round starts from B.
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_User";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // 
            // _selectIncrementalUpdatesCommand
            // 
            this.SelectIncrementalUpdatesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Same window and client hash as the inserts command; the rows returned are sent to
            // the client as updates.
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_User";
            this.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // 
            // _selectIncrementalDeletesCommand
            // 
            this.SelectIncrementalDeletesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Same window again; the rows returned are sent to the client as deletes.
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_User";
            this.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
        }
        
        [DebuggerNonUserCode()]
        private void InitializeAdapterProperties() {
            // The provider selects this adapter by matching this name to the table the client
            // synchronizes. If the name differs from the client-side table name, that table has no
            // adapter.
            this.TableName = "User";
        }
    }
}
