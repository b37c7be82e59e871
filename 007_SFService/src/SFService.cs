/*
 * Sets up two Sync Framework server adapters that connect the NoteFolder and TaskFolder tables to
 * Firebird stored procedures. Each constructor builds eight FbCommand objects and then sets
 * TableName. Three commands apply client changes (insert, update, delete). Two read back the
 * server's row when an applied change conflicts. Three list server changes between two anchors.
 * The commands hold only a procedure name, a command type and typed parameters; the sync framework
 * fills in values during a sync, column values under parameter names such as @OOID and session
 * values under the @sync_ names.
 */
namespace SFService {
    using System.Diagnostics;
    using System.Data;
    using System.Data.OleDb;
    using Microsoft.Synchronization.Data.Server;

    /// <summary>
    /// Server-side adapter for the NoteFolder table. It adds no behaviour beyond assigning the
    /// inherited command properties to the SP_*_NoteFolder procedures, so the base SyncAdapter and
    /// its provider decide when each command runs.
    /// </summary>
    public class NoteFolderSyncAdapter : SyncAdapter    
    {
        /// <summary>
        /// Both initialisers run here, so an instance is fully set up as soon as it is constructed.
        /// They write separate properties (the eight commands versus TableName), so in the code
        /// shown their order does not matter.
        /// </summary>
        public  NoteFolderSyncAdapter()
        {
           InitializeCommands();
           InitializeAdapterProperties();
        }
        
        #region Auto-generated code
        /// <summary>
        /// Initializes all the SyncAdapter commands. 
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        { 
            // 
            // InsertCommand
            // 
            this.InsertCommand = (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // With CommandType.StoredProcedure the text is only the procedure name, not SQL.
            // Renaming the Firebird procedure therefore means changing just this string, while the
            // parameter list below must still match the procedure's inputs.
            this.InsertCommand.CommandText = "SP_INSERT_NoteFolder";
            this.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            // @OOID is the row key and is typed Char, so keys are sent as character data. The same
            // key parameter also appears on the delete, update and both conflict commands, which
            // is how a single row is identified across all of them.
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // Besides the key, the insert passes a timestamp column and an integer column. The
            // update passes the same two, while the delete passes neither and sends only the key
            // and sync values.
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));  
            // @sync_client_id_hash is a session value the framework supplies for the client taking
            // part in the sync, not a row column. It gives the procedure a way to record or
            // compare which client sent the change.
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // @sync_row_count is the only output parameter on the apply commands. The framework
            // reads it after the call and treats zero as "change not applied," which sends the row
            // into conflict handling. The procedure must therefore set it to the number of rows it
            // actually changed, for example 1 for a successful single-row insert.
            global::FirebirdSql.Data.FirebirdClient.FbParameter InsertCommand_sync_row_countParam = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            // The direction has to be Output. Left at the default Input, the value assigned inside
            // the procedure would not come back on the parameter, and the framework would have no
            // row count to check.
            InsertCommand_sync_row_countParam.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParam);

            // 
            // DeleteCommand
            // 
            this.DeleteCommand = (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // The delete calls SP_DELETE_NoteFolder with the key and sync values but no data
            // columns, because only the row's identity is needed to remove it.
            this.DeleteCommand.CommandText = "SP_DELETE_NoteFolder";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // @sync_force_write is a Boolean the framework sets when conflict resolution asks for
            // the change to be applied anyway. The procedure, not this code, decides how the flag
            // affects the delete.
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            // Only the last received anchor is passed to the delete, so the procedure can compare
            // the row's state with the client's previous sync. The incremental selects, by
            // contrast, receive both ends of the anchor window.
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter DeleteCommand_sync_row_countParam = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            DeleteCommand_sync_row_countParam.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParam);

            // 
            // UpdateCommand
            // 
            this.UpdateCommand = (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // The update takes the union of the insert's column values and the delete's sync
            // values: key, two data columns, force-write flag, last anchor and client hash, plus
            // the row-count output.
            this.UpdateCommand.CommandText = "SP_UPDATE_NoteFolder";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));  
            // The force-write flag and last received anchor have the same types and meaning as on
            // the delete. The insert lacks both, so an insert procedure cannot use either of them.
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter UpdateCommand_sync_row_countParam = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            UpdateCommand_sync_row_countParam.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParam);

            // 
            // SelectConflictUpdatedRowsCommand
            //  
            this.SelectConflictUpdatedRowsCommand = (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // When an apply command reports zero rows, the framework uses this command to read the
            // server's copy of the row for the conflict. It looks the row up by key alone.
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_NoteFolder";
            this.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            
            // 
            // SelectConflictDeletedRowsCommand
            //  
            this.SelectConflictDeletedRowsCommand = (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Deleted-row conflicts are looked up by key plus the timestamp column, one parameter
            // more than the updated-row lookup. How the timestamp narrows the match is up to the
            // procedure.
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_NoteFolder";
            this.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // The timestamp column's value comes from the conflicting row under the same parameter
            // name used by the insert and update, so all of these commands must keep the
            // @OSFLASTMODIFIED spelling.
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            
            // 
            // SelectIncrementalInsertsCommand
            // 
            this.SelectIncrementalInsertsCommand = (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // The three incremental selects share one parameter set, so each procedure receives
            // the same anchor window and client hash. They differ only in the procedure called,
            // each returning one kind of change: inserts, updates or deletes.
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_NoteFolder";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            // The last and new received anchors mark the range of server changes to send in this
            // sync. Both are typed TimeStamp, so the anchor values the provider passes in have to
            // be timestamps for these calls to bind.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // The new received anchor is the upper bound for this round of changes. The provider
            // later sends it back as the next sync's last received anchor, which is how
            // consecutive syncs join without gaps.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // The client hash goes to every enumeration procedure, so each one can tell the
            // requesting client apart from others when choosing which rows to return.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));

            // 
            // SelectIncrementalUpdatesCommand
            // 
            this.SelectIncrementalUpdatesCommand = (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Enumerates updated NoteFolder rows over the same window and client as the insert
            // enumeration above.
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_NoteFolder";
            this.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));

            // 
            // SelectIncrementalDeletesCommand
            // 
            this.SelectIncrementalDeletesCommand =  (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Enumerates deleted NoteFolder rows. Any tombstone tracking the procedure relies on
            // lives in the database, not in this adapter.
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_NoteFolder";
            this.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));

        }
        #endregion
        #region Auto-generated code
        /// <summary>
        /// Initializes the SyncAdapter adapter properties. 
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties() {
            // TableName links this adapter to the sync table with the same name. If it does not
            // match the table configured for the session, these commands are never used for that
            // table.
            this.TableName = "NoteFolder";
        }
        #endregion
    }


    /// <summary>
    /// Same layout as NoteFolderSyncAdapter, with every procedure name and TableName changed to
    /// TaskFolder. The two classes share no code, so a change to the parameters of one table's
    /// procedures has to be repeated here by hand if the TaskFolder procedures change in the same
    /// way.
    /// </summary>
    public class TaskFolderSyncAdapter : SyncAdapter    
    {
        /// <summary>
        /// Builds the TaskFolder commands first and then sets TableName, in the same way as the
        /// NoteFolder constructor.
        /// </summary>
        public  TaskFolderSyncAdapter()
        {
           InitializeCommands();
           InitializeAdapterProperties();
        }
        
        #region Auto-generated code
        /// <summary>
        /// Initializes all the SyncAdapter commands. 
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        { 
            // 
            // InsertCommand
            // 
            this.InsertCommand = (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Calls the TaskFolder insert procedure, which receives the key, two data columns, the
            // client hash and the row-count output, exactly like the NoteFolder insert.
            this.InsertCommand.CommandText = "SP_INSERT_TaskFolder";
            this.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));  
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter InsertCommand_sync_row_countParam = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            InsertCommand_sync_row_countParam.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_countParam);

            // 
            // DeleteCommand
            // 
            this.DeleteCommand = (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // The TaskFolder delete sends the key, the force-write flag, the last anchor and the
            // client hash. It must return a non-zero row count, or the framework treats the delete
            // as a conflict.
            this.DeleteCommand.CommandText = "SP_DELETE_TaskFolder";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter DeleteCommand_sync_row_countParam = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            DeleteCommand_sync_row_countParam.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_countParam);

            // 
            // UpdateCommand
            // 
            this.UpdateCommand = (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // The TaskFolder update uses the full parameter set: data columns together with the
            // force-write flag and last anchor.
            this.UpdateCommand.CommandText = "SP_UPDATE_TaskFolder";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));  
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter UpdateCommand_sync_row_countParam = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            UpdateCommand_sync_row_countParam.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_countParam);

            // 
            // SelectConflictUpdatedRowsCommand
            //  
            this.SelectConflictUpdatedRowsCommand = (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Reads the server's TaskFolder row by key alone when an apply command reports zero
            // rows.
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_TaskFolder";
            this.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            
            // 
            // SelectConflictDeletedRowsCommand
            //  
            this.SelectConflictDeletedRowsCommand = (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // The TaskFolder deleted-row conflict lookup takes the key and the timestamp column,
            // matching the NoteFolder version.
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_TaskFolder";
            this.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            
            // 
            // SelectIncrementalInsertsCommand
            // 
            this.SelectIncrementalInsertsCommand = (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // The TaskFolder incremental inserts use the same anchor window and client hash as the
            // other two enumeration commands below.
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_TaskFolder";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));

            // 
            // SelectIncrementalUpdatesCommand
            // 
            this.SelectIncrementalUpdatesCommand = (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Enumerates updated TaskFolder rows between the last and new received anchors.
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_TaskFolder";
            this.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));

            // 
            // SelectIncrementalDeletesCommand
            // 
            this.SelectIncrementalDeletesCommand =  (global::System.Data.IDbCommand)new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Enumerates deleted TaskFolder rows for the same anchor window.
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_TaskFolder";
            this.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));

        }
        #endregion
        #region Auto-generated code
        /// <summary>
        /// Initializes the SyncAdapter adapter properties. 
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties() {
            // Must match the TaskFolder sync table's name for this adapter to be used during a
            // sync.
            this.TableName = "TaskFolder";
        }
        #endregion
    }


}
