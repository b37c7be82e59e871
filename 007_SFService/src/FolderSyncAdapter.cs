/*
 * Sets up a Sync Framework server-side SyncAdapter that maps change tracking and change
 * application for the Folder table onto Firebird stored procedures. The constructor builds every
 * command and then names the table. At run time the server provider picks this adapter by that
 * name, fills the @sync_ session parameters itself, binds the remaining inputs to values of the
 * row being applied, and runs the commands on its own connection. The incremental select commands
 * read changes inside an anchor window. Insert, Update and Delete apply incoming changes and
 * report success through @sync_row_count, and the two conflict commands fetch the server's row
 * when an apply reports zero rows.
 */
namespace SFService {
    using System;
    using System.Data;
    using System.Diagnostics;
    using Microsoft.Synchronization.Data.Server;


    /// <summary>
    /// The adapter adds no state beyond what SyncAdapter holds. No command here gets a connection
    /// or transaction; the server provider assigns those when it executes them.
    /// </summary>
    public class FolderSyncAdapter : SyncAdapter {
        
        /// <summary>
        /// Commands are built before the table name is set. Neither step reads the other's result,
        /// but the adapter is usable only after both have run.
        /// </summary>
        public FolderSyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this setup under Just My Code. Each
        /// block below creates one command, sets a procedure name and declares its parameters. With
        /// CommandType.StoredProcedure, FirebirdClient turns the name into a procedure call and
        /// passes the input parameters by position. So the order of the Add calls, not only the
        /// names, must match the procedure's input list.
        /// </summary>
        [DebuggerNonUserCode()]
        private void InitializeCommands() {
            // 
            // _insertCommand
            // 
            this.InsertCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Insert applies a row the client created. Unlike Update and Delete, it takes no
            // force-write flag and no last received anchor, so this procedure gets nothing to
            // compare the row's age against.
            this.InsertCommand.CommandText = "SP_INSERT_Folder";
            this.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // The declared FbDbType fixes how each value is sent; for example, @OPicture bytes go
            // as Binary and @OSFLASTMODIFIED goes as a timestamp.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAllUsersCanCreate", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAllUsersCanRead", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAllUsersCanRemove", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAllUsersCanWrite", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OColor", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OColorOle", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredOwnerId", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredParentId", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OIsDefaultFolder", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OName", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OORDERCOL", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOwner", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OParent", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPicture", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            // @OSFLASTMODIFIED and @OSYNC_SOURCE travel with the row like any other column value.
            // The provider fills only the @sync_ names as session variables.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // The provider fills this with an integer hash of the calling client's id; it never
            // comes from the row.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // @sync_row_count is output-only and is left out of the procedure's inputs. The
            // provider reads it after execution, and a value of 0 makes it treat the insert as
            // failed and raise a conflict, so the procedure has to return the affected count (for
            // example 1 for a stored row).
            FirebirdSql.Data.FirebirdClient.FbParameter InsertCommand_RowCount = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            InsertCommand_RowCount.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_RowCount);
            // 
            // _deleteCommand
            // 
            this.DeleteCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Delete identifies the row by @OOID alone. The provider sets @sync_force_write when a
            // conflict is retried with force write. @sync_last_received_anchor is the last anchor
            // the client received, so the procedure can tell a forced retry from a normal apply.
            this.DeleteCommand.CommandText = "SP_DELETE_Folder";
            this.DeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // This follows the same output contract as Insert. A reported count of 0 turns the
            // delete into a conflict, and the provider then uses the conflict commands below to
            // fetch the server's side.
            FirebirdSql.Data.FirebirdClient.FbParameter DeleteCommand_RowCount = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            DeleteCommand_RowCount.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_RowCount);
            // 
            // _updateCommand
            // 
            this.UpdateCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Update sends the full column set in the same order as Insert, followed by the two
            // conflict-control values. Because inputs go by position, adding a column means
            // placing it at the matching spot in both commands and both procedures.
            this.UpdateCommand.CommandText = "SP_UPDATE_Folder";
            this.UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAllUsersCanCreate", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAllUsersCanRead", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAllUsersCanRemove", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAllUsersCanWrite", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OColor", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OColorOle", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredOwnerId", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredParentId", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OIsDefaultFolder", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OName", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OORDERCOL", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOwner", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OParent", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPicture", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // These sit after the row columns and before the client hash. Moving them would shift
            // every following input of SP_UPDATE_Folder.
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // A count of 0 makes the provider treat the update as a conflict. It fetches the
            // server row through the conflict commands and resolves it, and it may re-run this
            // command with @sync_force_write set.
            FirebirdSql.Data.FirebirdClient.FbParameter UpdateCommand_RowCount = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            UpdateCommand_RowCount.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_RowCount);
            // 
            // _selectConflictUpdatedRowsCommand
            // 
            this.SelectConflictUpdatedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // After an apply reports zero rows, this returns the server's current row for the key
            // so the provider can hand it to conflict resolution. It takes only @OOID.
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_Folder";
            this.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // 
            // _selectConflictDeletedRowsCommand
            // 
            this.SelectConflictDeletedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Looks for the conflicting row among deleted rows. Unlike SP_CONUPD_Folder, it also
            // receives @OSFLASTMODIFIED alongside the key.
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_Folder";
            this.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // 
            // _selectIncrementalInsertsCommand
            // 
            this.SelectIncrementalInsertsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // The three incremental commands share one signature: the last anchor sent to the
            // client, the new anchor just taken, and the client hash. For example, a round with
            // last anchor T1 and new anchor T2 asks for changes between them; the next round
            // passes T2 as its last anchor, so consecutive windows meet without a gap.
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_Folder";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // 
            // _selectIncrementalUpdatesCommand
            // 
            this.SelectIncrementalUpdatesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Uses the same window and client hash as the inserts command. The rows it returns
            // reach the client as updates.
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_Folder";
            this.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // 
            // _selectIncrementalDeletesCommand
            // 
            this.SelectIncrementalDeletesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Uses the same window again. The rows it returns reach the client as deletes.
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_Folder";
            this.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
        }

        [DebuggerNonUserCode()]
        private void InitializeAdapterProperties() {
            // The provider matches this name against the table the client asks to synchronize, so
            // it must equal the client-side table name; a mismatch leaves that table without an
            // adapter.
            this.TableName = "Folder";
        }
    }
}
