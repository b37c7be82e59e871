/*
 * Builds the Firebird stored-procedure commands a Sync Framework server provider uses to exchange
 * GroupRight rows with clients, using the same command set and parameter scheme as the FolderRight
 * adapter over fewer columns. All commands are created in the constructor and left unchanged
 * afterwards. Writes report their outcome through an output row count, conflict lookups return the
 * blocking server row by key, and the incremental selects return server changes between two
 * anchors for one client.
 */
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Synchronization.Data.Server;

namespace SFService
{
    /// <summary>
    /// Carries definitions only; the sync runtime fills the parameters with row and session values
    /// each time it runs a command.
    /// </summary>
    public class GroupRightSyncAdapter : SyncAdapter
    {
        #region Constructors

        /// <summary>
        /// Commands are created without a connection, which has to be assigned by the code running
        /// the adapter.
        /// </summary>
        public GroupRightSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The debugger steps over this setup code rather than into it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeCommands()
        {
            // Five column values in procedure-declaration order, then the client hash; no
            // force-write or anchor is passed for inserts.
            this.InsertCommand = new FbCommand();
            this.InsertCommand.CommandText = @"SP_INSERT_GroupRight";
            this.InsertCommand.CommandType = CommandType.StoredProcedure;
            this.InsertCommand.Parameters.Add(new FbParameter(@"@ODesiredGroupId", FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FbParameter(@"@OGroup", FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FbParameter(@"@OOID", FbDbType.Char));
            // The one timestamp column; the conflict-deleted lookup receives it as well.
            this.InsertCommand.Parameters.Add(new FbParameter(@"@OSFLASTMODIFIED", FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FbParameter(@"@OSYNC_SOURCE", FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FbParameter(@"@sync_client_id_hash", FbDbType.Integer));
            // Never sent to the procedure; the runtime reads it back, and 0 makes the insert count
            // as failed and starts conflict handling.
            FbParameter local1 = new FbParameter(@"@sync_row_count", FbDbType.Integer);
            local1.Direction = ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(local1);
            // Identified by key only, with force-write, last anchor and client hash added after it
            // in that order.
            this.DeleteCommand = new FbCommand();
            this.DeleteCommand.CommandText = @"SP_DELETE_GroupRight";
            this.DeleteCommand.CommandType = CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FbParameter(@"@OOID", FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new FbParameter(@"@sync_force_write", FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new FbParameter(@"@sync_last_received_anchor", FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FbParameter(@"@sync_client_id_hash", FbDbType.Integer));
            FbParameter local2 = new FbParameter(@"@sync_row_count", FbDbType.Integer);
            local2.Direction = ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(local2);
            // Mirrors the insert's column order, then appends force-write and the last anchor; a
            // mismatch with SP_UPDATE_GroupRight's declared inputs would shift values into the
            // wrong arguments.
            this.UpdateCommand = new FbCommand();
            this.UpdateCommand.CommandText = @"SP_UPDATE_GroupRight";
            this.UpdateCommand.CommandType = CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@ODesiredGroupId", FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@OGroup", FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@OOID", FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@OSFLASTMODIFIED", FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@OSYNC_SOURCE", FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@sync_force_write", FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@sync_last_received_anchor", FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FbParameter(@"@sync_client_id_hash", FbDbType.Integer));
            FbParameter local3 = new FbParameter(@"@sync_row_count", FbDbType.Integer);
            local3.Direction = ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(local3);
            // Returns the server's current row for the key when an insert or update applied no
            // row.
            this.SelectConflictUpdatedRowsCommand = new FbCommand();
            this.SelectConflictUpdatedRowsCommand.CommandText = @"SP_CONUPD_GroupRight";
            this.SelectConflictUpdatedRowsCommand.CommandType = CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FbParameter(@"@OOID", FbDbType.Char));
            // Takes the key and the timestamp column together, where the updated-rows lookup takes
            // the key alone.
            this.SelectConflictDeletedRowsCommand = new FbCommand();
            this.SelectConflictDeletedRowsCommand.CommandText = @"SP_CONDEL_GroupRight";
            this.SelectConflictDeletedRowsCommand.CommandType = CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FbParameter(@"@OOID", FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FbParameter(@"@OSFLASTMODIFIED", FbDbType.TimeStamp));
            // Selects get the anchor window from the last sync to this one plus the client hash,
            // sent in the same order to all three procedures.
            this.SelectIncrementalInsertsCommand = new FbCommand();
            this.SelectIncrementalInsertsCommand.CommandText = @"SP_INCINS_GroupRight";
            this.SelectIncrementalInsertsCommand.CommandType = CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter(@"@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter(@"@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter(@"@sync_client_id_hash", FbDbType.Integer));
            this.SelectIncrementalUpdatesCommand = new FbCommand();
            this.SelectIncrementalUpdatesCommand.CommandText = @"SP_INCUPD_GroupRight";
            this.SelectIncrementalUpdatesCommand.CommandType = CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter(@"@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter(@"@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter(@"@sync_client_id_hash", FbDbType.Integer));
            this.SelectIncrementalDeletesCommand = new FbCommand();
            this.SelectIncrementalDeletesCommand.CommandText = @"SP_INCDEL_GroupRight";
            this.SelectIncrementalDeletesCommand.CommandType = CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter(@"@sync_last_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter(@"@sync_new_received_anchor", FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter(@"@sync_client_id_hash", FbDbType.Integer));
        }

        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeAdapterProperties()
        {
            // Has to equal the client-side table name for the runtime to route GroupRight changes
            // through this adapter.
            this.TableName = @"GroupRight";
        }

        #endregion
    }
}
