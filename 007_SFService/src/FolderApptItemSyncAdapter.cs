/*
 * Maps the FolderApptItem table onto Firebird stored procedures for the server side of a Sync
 * Framework session. The constructor builds all eight commands first and only then sets the table
 * name, so an instance is fully set up as soon as it exists. Insert, update and delete apply
 * uploaded client changes. The two conflict commands fetch the server's copy of a row when a write
 * is not applied. The three incremental commands select server changes between two anchors for
 * download. Nothing is stored beyond these commands and the table name, both held in base-class
 * properties.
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
    /// Deriving from the server SyncAdapter lets a server sync provider run these commands. The
    /// class only fills in base-class properties and adds no behaviour of its own.
    /// </summary>
    public  class FolderApptItemSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter

    {
         
        /// <summary>
        /// Takes no arguments, so every instance gets the same fixed command set and table name.
        /// </summary>
        public FolderApptItemSyncAdapter()
        {
            // The two calls are independent: one fills the command properties and the other only
            // sets a name, so their order does not affect the result.
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        /// <summary>
        /// DebuggerNonUserCode makes the debugger treat this method as non-user code, so stepping
        /// in from the constructor passes over its body.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            // 
            // InsertCommand
            // 
            #region SP_INSERT_FolderApptItem.InsertCommand
            this.InsertCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // With CommandType set to StoredProcedure, the Firebird provider builds the procedure
            // call from this name and the parameter collection. The name must match a procedure
            // that exists in the database.
            this.InsertCommand.CommandText = "SP_INSERT_FolderApptItem";
            this.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // Plain parameters are filled from the uploaded row's column of the same name, so each
            // name after the @ must match a column of the table. The three Desired…Ids columns are
            // sent as binary.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredCatIds", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredContactIds", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredFolderIds", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            // OOID is the row key, sent as character data. Every write and conflict command in
            // this adapter identifies the row by it.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Names starting with @sync_ are session variables that Sync Framework fills on each
            // call, not row columns. The client id hash identifies the client that sent the
            // change. Insert takes no force-write flag or anchor, unlike update and delete.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            
            // The output @sync_row_count reports how many rows the procedure changed. The
            // framework treats 0 as a change that was not applied, and that is what leads it to
            // run the conflict commands below.
            FirebirdSql.Data.FirebirdClient.FbParameter workParam= new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer); workParam.Direction = System.Data.ParameterDirection.Output; this.InsertCommand.Parameters.Add(workParam);
            #endregion
            // 
            // DeleteCommand
            // 
            #region SP_DELETE_FolderApptItem.DeleteCommand
            this.DeleteCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // A delete sends only the key and session values, because no other column of the
            // removed row is written.
            this.DeleteCommand.CommandText = "SP_DELETE_FolderApptItem";
            this.DeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // @sync_force_write is true when the framework retries a write after conflict
            // resolution chose the client's version. The procedure can use it to skip its own
            // change check.
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            // @sync_last_received_anchor is the anchor from this client's previous download. It
            // lets the procedure notice a server-side change made after that point.
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // workParam is only a local holder. A new output parameter is built here so that the
            // delete command does not share the insert command's parameter object.
            workParam = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer); workParam.Direction = System.Data.ParameterDirection.Output; this.DeleteCommand.Parameters.Add(workParam);
            #endregion
            // 
            // UpdateCommand
            // 
            #region SP_UPDATE_FolderApptItem.UpdateCommand
            this.UpdateCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // The update takes the full row, as the insert does, plus the force-write flag and
            // anchor used by the delete. It can therefore both write columns and detect a server
            // change since the last download.
            this.UpdateCommand.CommandText = "SP_UPDATE_FolderApptItem";
            this.UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredCatIds", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredContactIds", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredFolderIds", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // As with insert and delete, a row count of 0 marks the update as not applied.
            workParam = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer); workParam.Direction = System.Data.ParameterDirection.Output; this.UpdateCommand.Parameters.Add(workParam);
            #endregion
            // 
            // SelectConflictUpdatedRowsCommand
            // 
            #region SP_CONUPD_FolderApptItem.SelectConflictUpdatedRowsCommand
            this.SelectConflictUpdatedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // After a write is not applied, the framework runs this command to fetch the server's
            // current row by its key, so the conflict can be reported with both versions.
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_FolderApptItem";
            this.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            #endregion
            // 
            // SelectConflictDeletedRowsCommand
            // 
            #region SP_CONDEL_FolderApptItem.SelectConflictDeletedRowsCommand
            this.SelectConflictDeletedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // The framework runs this command to look for a server-side deletion of the row that
            // caused the conflict.
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_FolderApptItem";
            this.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // Unlike the updated-rows lookup, this command also receives the row's OSFLASTMODIFIED
            // value.
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            #endregion
            // 
            // SelectIncrementalInsertsCommand
            // 
            #region SP_INCINS_FolderApptItem.SelectIncrementalInsertsCommand
            this.SelectIncrementalInsertsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // The three incremental commands take the same three inputs. They return server rows
            // changed between the last received anchor and the new anchor for the requesting
            // client.
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_FolderApptItem";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // Anchors here are timestamps. For example, if one session downloads from 10:00 to
            // 10:05, the next session's last received anchor is 10:05, so consecutive windows
            // follow on from each other.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // The client id hash lets the procedure tell apart changes made by the client that is
            // now downloading.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            #endregion
            // 
            // SelectIncrementalUpdatesCommand
            // 
            #region SP_INCUPD_FolderApptItem.SelectIncrementalUpdatesCommand
            this.SelectIncrementalUpdatesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Uses the same anchors and hash as the inserts query; only the procedure differs.
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_FolderApptItem";
            this.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            #endregion
           
            // 
            // SelectIncrementalDeletesCommand
            // 
            #region SP_INCDEL_FolderApptItem.SelectIncrementalDeletesCommand
            this.SelectIncrementalDeletesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Deletions are read over the same anchor window as inserts and updates, so all three
            // kinds of change cover one time range in a session.
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_FolderApptItem";
            this.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            #endregion
          
        }
        /// <summary>
        /// Also marked as non-user code, like InitializeCommands.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            // TableName must equal the name of the sync table this adapter serves, because the
            // provider looks up the adapter for a table by this name.
            this.TableName = "FolderApptItem";
        }
    }
}
