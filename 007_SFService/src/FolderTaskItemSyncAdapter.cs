/*
 * Configures a Sync Framework server-side adapter for the FolderTaskItem table in a Firebird
 * database by tying each change-tracking operation to a stored procedure. The constructor fills in
 * eight command properties of the base SyncAdapter and then sets the table name the adapter
 * answers to. These commands run later, at sync time. The framework supplies row values and
 * session values, such as the anchors and the client id hash, through parameters matched by name.
 * It reads the row-count output after each write and uses the conflict commands to fetch the
 * server row when a write does not apply. The class keeps no state beyond the configured commands.
 */
using Microsoft.Synchronization.Data.Server;

#region Auto-generated classes for FolderTaskItem table (4/21/2015 10:18:09 AM)

namespace SFService
{
    #region FolderTaskItemSyncAdapter
    /// <summary>
    ///Data Adapter class for FolderTaskItem
    /// </summary>

    public class FolderTaskItemSyncAdapter : SyncAdapter
    {
        /// <summary>
        /// Both setup steps run here, so an adapter is fully configured as soon as it exists. The
        /// two steps set different properties, so their order does not affect the result.
        /// </summary>
        public FolderTaskItemSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        /// <summary>
        /// Builds one FbCommand per sync operation, each calling a stored procedure by name. No
        /// connection or transaction is assigned here, so whatever executes these commands must
        /// supply one. The parameter names, types and directions are the contract with those
        /// procedures: adding, renaming or retyping one needs the same change in the matching
        /// procedure. The attribute makes the debugger step over this method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {

            // Inserts a row sent up from a client. The O-prefixed parameters carry the row's
            // column values. Unlike update and delete, this procedure gets no force-write flag and
            // no last-received anchor.
            this.InsertCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.InsertCommand.CommandText = "SP_INSERT_FolderTaskItem";
            this.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OCancelled", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODeadline", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // Both id-list columns are passed as raw binary values rather than text, so whatever
            // encoding the client uses must be the one the procedure stores.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredCatIds", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredFolderIds", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OEffortPlanned", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OEffortReal", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OFinished", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // OOID is declared Char here and is the only column value that the delete and conflict
            // commands also take, which makes it the row key these procedures share.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPriority", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OProgress", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // A session value filled in by the framework, passed so the procedure can see which
            // client sent the change.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // @sync_row_count is an output the framework reads after the procedure runs. A value
            // of 0 is treated as a change that did not apply and leads into conflict handling. So
            // the procedure must set it to the number of rows it actually wrote, for example 1 for
            // a successful insert.
            FirebirdSql.Data.FirebirdClient.FbParameter InsertCommand_SyncRowCountParam = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            InsertCommand_SyncRowCountParam.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_SyncRowCountParam);

            // Deletes by the key OOID alone. @sync_force_write is set when a conflict is being
            // resolved by forcing the client's change through. @sync_last_received_anchor gives
            // the point the client last synchronized to, so the procedure can compare it with the
            // row's last-modified time.
            this.DeleteCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.DeleteCommand.CommandText = "SP_DELETE_FolderTaskItem";
            this.DeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            FirebirdSql.Data.FirebirdClient.FbParameter DeleteCommand_SyncRowCountParam = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            DeleteCommand_SyncRowCountParam.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_SyncRowCountParam);

            // Takes the full column set of the insert plus the force-write flag and last anchor
            // used by delete. Returning a row count of 0 here is what turns a server edit made
            // after that anchor into an update conflict, unless force write is set.
            this.UpdateCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.UpdateCommand.CommandText = "SP_UPDATE_FolderTaskItem";
            this.UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OCancelled", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODeadline", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredCatIds", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredFolderIds", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OEffortPlanned", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OEffortReal", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OFinished", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPriority", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OProgress", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            FirebirdSql.Data.FirebirdClient.FbParameter UpdateCommand_SyncRowCountParam = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            UpdateCommand_SyncRowCountParam.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_SyncRowCountParam);

            // Conflict lookups, used after a write reports zero rows. The updated-row variant
            // fetches the server's current row by key only. The deleted-row variant also receives
            // the last-modified timestamp, so deleted rows are looked up by key plus time.
            this.SelectConflictUpdatedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_FolderTaskItem";
            this.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));

            this.SelectConflictDeletedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_FolderTaskItem";
            this.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));

            // The three incremental selects share one shape. The two anchors bound the window of
            // changes sent down to the client, and both are timestamps, matching the TimeStamp
            // type of OSFLASTMODIFIED. For example, anchors of 10:00 and 10:05 request the changes
            // made in that five-minute span. The client id hash goes along as well.
            this.SelectIncrementalInsertsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_FolderTaskItem";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));

            // Same window and hash as the insert select; only the procedure name differs, so the
            // split between inserted and updated rows is decided inside the two procedures.
            this.SelectIncrementalUpdatesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_FolderTaskItem";
            this.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));

            // Third of the window queries; rows it returns are sent to the client as deletions, so
            // the procedure must be able to report rows that no longer exist in the live table.
            this.SelectIncrementalDeletesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_FolderTaskItem";
            this.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
        }

        /// <summary>
        /// The provider pairs this adapter with the synchronized table of the same name, so this
        /// string must match the name used for that table elsewhere in the sync setup. The
        /// attribute again hides the method from the debugger.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            this.TableName = "FolderTaskItem";
        }
    }
    #endregion
}

#endregion
