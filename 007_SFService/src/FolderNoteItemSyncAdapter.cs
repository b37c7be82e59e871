/*
 * Maps the FolderNoteItem table onto Firebird stored procedures for the server side of a Sync
 * Framework session. The constructor builds every command before it sets the table name. The write
 * commands apply uploaded client changes. The conflict commands return the server's copy of a row
 * whose write was not applied. The incremental commands list server changes between two anchors
 * for download. The command layout matches the FolderApptItem adapter, except that inserts and
 * updates here carry no ODesiredContactIds value.
 */
using System;
using System.Data.Common;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using System.Data;
using System.Data.SqlClient;



namespace SFService
{
    /// <summary>
    /// Only fills in properties of the server SyncAdapter base class. The server provider that owns
    /// the adapter runs the commands.
    /// </summary>
    public  class FolderNoteItemSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {
        
        /// <summary>
        /// Takes no arguments and always produces the same configuration.
        /// </summary>
        public FolderNoteItemSyncAdapter()
        {
            // Creates the commands; the next call only sets the name, so the two calls could run
            // in either order.
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        /// <summary>
        /// Marked as non-user code, so the debugger steps over this method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            // 
            // InsertCommand
            // 
            #region SP_INSERT_FolderNoteItem.InsertCommand
            this.InsertCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // The command runs as a stored procedure call built from this name and the parameters
            // added below, so a matching procedure must exist in the Firebird database.
            this.InsertCommand.CommandText = "SP_INSERT_FolderNoteItem";
            this.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // Row parameters are bound by name to the uploaded row's columns. Only two binary
            // Desired…Ids columns are sent here, so the procedure's inputs must match this smaller
            // set.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredCatIds", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredFolderIds", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            // OOID is the key by which every write and conflict command in this adapter finds the
            // row.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // @sync_client_id_hash is a session value that the framework supplies, not a column.
            // Insert has no anchor or force-write input, so it cannot check for a server change.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // The framework reads the @sync_row_count output after the call. A value of 0 means
            // the insert was not applied and starts conflict handling.
            FirebirdSql.Data.FirebirdClient.FbParameter workParam = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer); workParam.Direction = System.Data.ParameterDirection.Output; this.InsertCommand.Parameters.Add(workParam);
            #endregion
          
            // 
            // DeleteCommand
            // 
            #region SP_DELETE_FolderNoteItem.DeleteCommand
            this.DeleteCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Delete needs only the key plus the session values, because no other column of the
            // removed row is written.
            this.DeleteCommand.CommandText = "SP_DELETE_FolderNoteItem";
            this.DeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // Set by the framework when it retries a write after conflict resolution favoured the
            // client. The procedure can then apply the change despite a newer server row.
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            // The anchor of this client's previous download. It lets the procedure spot server
            // changes made since then.
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
              // A new output parameter object is built for each command; workParam is just reused
              // as the variable that holds it.
              workParam = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer); workParam.Direction = System.Data.ParameterDirection.Output; this.DeleteCommand.Parameters.Add(workParam);
            #endregion
           
            // 
            // UpdateCommand
            // 
            #region SP_UPDATE_FolderNoteItem.UpdateCommand
            this.UpdateCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // The update sends the same columns as the insert, plus the force-write flag and
            // anchor that the delete also uses.
            this.UpdateCommand.CommandText = "SP_UPDATE_FolderNoteItem";
            this.UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredCatIds", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredFolderIds", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // A row count of 0 here marks the update as not applied.
            workParam = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer); workParam.Direction = System.Data.ParameterDirection.Output; this.UpdateCommand.Parameters.Add(workParam);
            #endregion
           
            // 
            // SelectConflictUpdatedRowsCommand
            // 
            #region SP_CONUPD_FolderNoteItem.SelectConflictUpdatedRowsCommand
            this.SelectConflictUpdatedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // When a write is not applied, this command returns the server's current row by key so
            // the framework can report the conflict.
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_FolderNoteItem";
            this.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            #endregion
            
            // 
            // SelectConflictDeletedRowsCommand
            // 
            #region SP_CONDEL_FolderNoteItem.SelectConflictDeletedRowsCommand
            this.SelectConflictDeletedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Looks for a server-side deletion of the row involved in the conflict.
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_FolderNoteItem";
            this.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // Unlike the updated-rows lookup, this command also gets OSFLASTMODIFIED from the row.
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            #endregion
          
            // 
            // SelectIncrementalInsertsCommand
            // 
            #region SP_INCINS_FolderNoteItem.SelectIncrementalInsertsCommand
            this.SelectIncrementalInsertsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // The incremental inserts, updates and deletes share one signature: the previous
            // anchor, the new anchor and the requesting client's hash.
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_FolderNoteItem";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // The anchors are timestamps. If a session downloads from 09:00 to 09:30, the
            // following session passes 09:30 as its last received anchor, so consecutive windows
            // follow on from each other.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // The hash lets the procedure distinguish rows changed by the client that is now
            // downloading.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            #endregion
           
            // 
            // SelectIncrementalUpdatesCommand
            // 
            #region SP_INCUPD_FolderNoteItem.SelectIncrementalUpdatesCommand
            this.SelectIncrementalUpdatesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Same inputs as the inserts query; only the procedure name differs.
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_FolderNoteItem";
            this.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            #endregion
          
            // 
            // SelectIncrementalDeletesCommand
            // 
            #region SP_INCDEL_FolderNoteItem.SelectIncrementalDeletesCommand
            this.SelectIncrementalDeletesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Deletions use the same anchor window as inserts and updates.
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_FolderNoteItem";
            this.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            #endregion
          
        }
        /// <summary>
        /// Also kept out of stepping by the debugger.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            // The provider finds this adapter for a table by this name, so it must match the sync
            // table's name exactly.
            this.TableName = "FolderNoteItem";
        }
    }
}
