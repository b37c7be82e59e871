/*
 * Declares the Firebird stored-procedure commands that a Sync Framework server provider runs to
 * exchange rows of the FolderRight table with clients. The constructor builds every command once,
 * and nothing else changes the adapter afterwards. Three write commands apply client changes and
 * report success through an output row count. Two conflict commands fetch the server row for a key
 * that failed to apply. Three incremental commands pick out server changes for one client between
 * two anchors.
 */
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Synchronization.Data.Server;

namespace SFService
{
    /// <summary>
    /// Holds only command and parameter definitions; all column values and sync session values are
    /// bound onto these parameters by the sync runtime at execution time.
    /// </summary>
    public class FolderRightSyncAdapter : SyncAdapter
    {
        #region Constructors

        /// <summary>
        /// Only the command objects are built here; no connection is assigned, so whoever runs the
        /// adapter must supply one before any command executes.
        /// </summary>
        public FolderRightSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Marks the setup as non-user code, so the debugger steps over it instead of stopping
        /// inside it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeCommands()
        {
            // The insert procedure receives every column value plus the client hash, but unlike
            // update and delete it gets no force-write flag or anchor, so it cannot check
            // staleness on its own.
            this.InsertCommand = new FbCommand();
            this.InsertCommand.CommandText = @"SP_INSERT_FolderRight";
            this.InsertCommand.CommandType = CommandType.StoredProcedure;
            // Firebird procedure inputs are positional, so this order has to match the input list
            // of SP_INSERT_FolderRight; renaming a parameter does not compensate for reordering
            // it.
            this.InsertCommand.Parameters.Add(new FbParameter(@"@OCreate", FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FbParameter(@"@ODesiredFolderId", FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FbParameter(@"@OFolder", FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FbParameter(@"@OOID", FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FbParameter(@"@ORead", FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FbParameter(@"@ORemove", FbDbType.Char));
            // The only non-Char column value here; the conflict-deleted command also takes it, so
            // it takes part in telling row versions apart.
            this.InsertCommand.Parameters.Add(new FbParameter(@"@OSFLASTMODIFIED", FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FbParameter(@"@OSYNC_SOURCE", FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FbParameter(@"@OWrite", FbDbType.Char));
            // Passed so the procedure can record which client made the change, which lets the
            // incremental selects later skip echoing a row back to its own sender.
            this.InsertCommand.Parameters.Add(new FbParameter(@"@sync_client_id_hash", FbDbType.Integer));
            // Output only, so it is not sent as a procedure argument; after the call the runtime
            // reads it, and a value of 0 counts as a failed apply and leads on to the conflict
            // commands below.
            FbParameter local1 = new FbParameter(@"@sync_row_count", FbDbType.Integer);
            local1.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(local1);
            // Delete needs only the key @OOID, not the other column values, plus the session
            // values that let the procedure decide whether to act.
            this.DeleteCommand = new FbCommand();
            this.DeleteCommand.CommandText = @"SP_DELETE_FolderRight";
            this.DeleteCommand.CommandType = CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FbParameter(@"@OOID", FbDbType.Char));
            // True when the runtime retries after a conflict was resolved in the client's favour,
            // so the procedure should write even if the row changed since the last anchor.
            this.DeleteCommand.Parameters.Add(new FbParameter(@"@sync_force_write", FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new FbParameter(@"@sync_last_received_anchor", FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FbParameter(@"@sync_client_id_hash", FbDbType.Integer));
            FbParameter local2 = new FbParameter(@"@sync_row_count", FbDbType.Integer);
            local2.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(local2);
            // Same column list and order as the insert, followed by the force-write flag and last
            // anchor, so SP_UPDATE_FolderRight must declare its inputs in exactly this sequence.
            this.UpdateCommand = new FbCommand();
            this.UpdateCommand.CommandText = @"SP_UPDATE_FolderRight";
            this.UpdateCommand.CommandType = CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@OCreate", FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@ODesiredFolderId", FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@OFolder", FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@OOID", FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@ORead", FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@ORemove", FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@OSFLASTMODIFIED", FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@OSYNC_SOURCE", FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@OWrite", FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@sync_force_write", FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@sync_last_received_anchor", FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@sync_client_id_hash", FbDbType.Integer));
            FbParameter local3 = new FbParameter(@"@sync_row_count", FbDbType.Integer);
            local3.Direction = ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(local3);
            // Looked up by key alone after an insert or update reports 0 rows, to return the
            // current server row that blocked the change.
            this.SelectConflictUpdatedRowsCommand = new FbCommand();
            this.SelectConflictUpdatedRowsCommand.CommandText = @"SP_CONUPD_FolderRight";
            this.SelectConflictUpdatedRowsCommand.CommandType = CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FbParameter(@"@OOID", FbDbType.Char));
            // Unlike the updated-rows lookup, this one also takes @OSFLASTMODIFIED next to the key
            // when fetching the server's record of a deleted row.
            this.SelectConflictDeletedRowsCommand = new FbCommand();
            this.SelectConflictDeletedRowsCommand.CommandText = @"SP_CONDEL_FolderRight";
            this.SelectConflictDeletedRowsCommand.CommandType = CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FbParameter(@"@OOID", FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FbParameter(@"@OSFLASTMODIFIED", FbDbType.TimeStamp));
            // The three incremental selects share one parameter set: the anchor stored after the
            // previous sync, the anchor taken for this sync, and the requesting client's hash.
            this.SelectIncrementalInsertsCommand = new FbCommand();
            this.SelectIncrementalInsertsCommand.CommandText = @"SP_INCINS_FolderRight";
            this.SelectIncrementalInsertsCommand.CommandType = CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter(@"@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter(@"@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter(@"@sync_client_id_hash", FbDbType.Integer));
            // Run in the same session as the inserts select with the same anchor pair, so a row
            // counts once for the window it changed in.
            this.SelectIncrementalUpdatesCommand = new FbCommand();
            this.SelectIncrementalUpdatesCommand.CommandText = @"SP_INCUPD_FolderRight";
            this.SelectIncrementalUpdatesCommand.CommandType = CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter(@"@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter(@"@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter(@"@sync_client_id_hash", FbDbType.Integer));
            // Only the anchor window and hash are passed; any key columns of deleted rows come
            // back from the procedure's result set.
            this.SelectIncrementalDeletesCommand = new FbCommand();
            this.SelectIncrementalDeletesCommand.CommandText = @"SP_INCDEL_FolderRight";
            this.SelectIncrementalDeletesCommand.CommandType = CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter(@"@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter(@"@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter(@"@sync_client_id_hash", FbDbType.Integer));
        }

        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeAdapterProperties()
        {
            // The runtime pairs this adapter with the client table of the same name, so this
            // string must match that table name exactly.
            this.TableName = @"FolderRight";
        }

        #endregion
    }
}
