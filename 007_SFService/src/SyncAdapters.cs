/*
 * Sets up three Microsoft Sync Framework server-side adapters, one each for the
 * TaskFolderFolders_Fold_207F1058, UserApptReminder and UserRight tables, and points every sync
 * operation at a Firebird stored procedure. A server sync provider can then use the adapters to
 * apply client inserts, updates and deletes and to list server changes for download. Each
 * constructor fills the eight inherited command properties through InitializeCommands and then
 * sets TableName through InitializeAdapterProperties. The two steps touch different properties, so
 * neither depends on the other. Every command is a stored-procedure FbCommand with no connection
 * of its own; the provider running the adapter supplies the column and @sync_ parameter values and
 * reads back @sync_row_count from the three write commands.
 */
using System;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
namespace SFService
{
    /// <summary>
    /// Adapter for the TaskFolderFolders_Fold_207F1058 table, whose rows carry the columns
    /// OFolders, OItems, OOID, OOptimisticLockField, OSFLASTMODIFIED and OSYNC_SOURCE, judging by
    /// the parameter lists. Its procedures end in A207F1058 rather than in the table name. Renaming
    /// the table or the procedures therefore means changing TableName and each CommandText
    /// separately.
    /// </summary>
    public class TaskFolderFolders_Fold_207F1058SyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {
        #region Constructors
        
        /// <summary>
        /// After construction all eight command properties and TableName are set, so nothing else
        /// has to be called before a provider can use the adapter.
        /// </summary>
        public TaskFolderFolders_Fold_207F1058SyncAdapter()
        {
            this.InitializeCommands();
            // TableName is the key the provider uses to match this adapter to a table in the sync
            // schema and in the change datasets. It must equal the name the client side uses for
            // the same table, character for character.
            this.InitializeAdapterProperties();
        }
        #endregion
        
        #region Base SyncAdapter Overrides
        
        /// <summary>
        /// Get commands used in the SyncAdapter
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands()
        {
            // Applies rows the client inserted. Every column is passed as its own parameter, plus
            // @sync_client_id_hash, the provider's hash of the id of the client sending the
            // change.
            this.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.InsertCommand.CommandText = "SP_INSERT_A207F1058";
            this.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            // Parameter names are the column names with an @ prefix. The provider fills each
            // parameter from the matching column of the incoming row, so a parameter renamed
            // without its column would no longer be matched.
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OFolders", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OItems", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // The lock counter travels as an ordinary column value. Nothing in this adapter reads,
            // compares or increments it.
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Sent as TimeStamp, the same type used for the anchor parameters of the delete,
            // update and incremental commands.
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // @sync_row_count is the only output parameter. The provider reads it after the call,
            // and a value of 0 means the write was not applied, which the provider treats as a
            // conflict rather than a success.
            global::FirebirdSql.Data.FirebirdClient.FbParameter pRowCount0 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            // Output direction lets the value set by the procedure be copied back into this
            // parameter after execution, where the provider can read it.
            pRowCount0.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(pRowCount0);
            // Deletes send only the key column @OOID plus the sync session values; the rest of the
            // row is not passed.
            this.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.DeleteCommand.CommandText = "SP_DELETE_A207F1058";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // @sync_force_write is false on a first attempt. It is true when the provider retries
            // a change after conflict handling chose to force the client's version.
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            // The server anchor this client last received. A server row changed after this point
            // was changed by someone else since the client's last download, and a procedure can
            // use that to refuse the write.
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // A count of 0 after a delete makes the provider look the row up with
            // SelectConflictUpdatedRowsCommand and, if that finds nothing, with
            // SelectConflictDeletedRowsCommand, so it can classify the conflict.
            global::FirebirdSql.Data.FirebirdClient.FbParameter pRowCount1 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            pRowCount1.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(pRowCount1);
            // Update sends the full row like insert, plus the force-write flag and the last
            // received anchor that delete also gets; insert gets neither.
            this.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.UpdateCommand.CommandText = "SP_UPDATE_A207F1058";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OFolders", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OItems", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Example: a client downloads at anchor T1 and edits a row, and another client changes
            // that row at T2 > T1. If SP_UPDATE_A207F1058 then reports 0 rows, the provider
            // fetches the server's version through SP_CONUPD_A207F1058 and raises a
            // client-update/server-update conflict.
            global::FirebirdSql.Data.FirebirdClient.FbParameter pRowCount2 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            pRowCount2.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(pRowCount2);
            // Runs only after a write reported 0 rows. @OOID is taken from the client's row, and
            // the result is the server's current version of that row for the conflict.
            this.SelectConflictUpdatedRowsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_A207F1058";
            this.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // Queried when the conflict-update lookup finds no live row, to learn whether the
            // server side deleted it. It passes OSFLASTMODIFIED as well as the key.
            this.SelectConflictDeletedRowsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_A207F1058";
            this.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // The three incremental selects run on download and share one window: changes after
            // @sync_last_received_anchor up to @sync_new_received_anchor. Example: last anchor T1
            // and new anchor T2 select changes in (T1, T2], and the next session starts from T2,
            // so consecutive windows neither overlap nor leave gaps.
            this.SelectIncrementalInsertsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_A207F1058";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // @sync_client_id_hash identifies the downloading client, so the procedure can leave
            // out rows that this same client uploaded.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Same window and parameters as the insert select. Rows returned here are sent to the
            // client as updates rather than inserts, so the two procedures must not return the
            // same row for one window.
            this.SelectIncrementalUpdatesCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_A207F1058";
            this.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Rows returned here reach the client as deletions. For the earlier conflict-delete
            // lookup, SP_CONDEL_A207F1058 takes the key plus OSFLASTMODIFIED.
            this.SelectIncrementalDeletesCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_A207F1058";
            this.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
          }
            
        /// <summary>
        /// Sets only TableName, so calling it before or after InitializeCommands gives the same
        /// adapter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties()
        {
            // Adapter Properties
            this.TableName = "TaskFolderFolders_Fold_207F1058";
        }
        #endregion
}
    /// <summary>
    /// Adapter for the UserApptReminder table. It has the same eight-command layout as the adapter
    /// above, with the columns OAppt, OOID, OSFLASTMODIFIED and OSYNC_SOURCE. Its procedures are
    /// named after the table itself, so TableName and each CommandText share the UserApptReminder
    /// suffix.
    /// </summary>
    public class UserApptReminderSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {
        #region Constructors
        
        /// <summary>
        /// Finishes fully configured. The provider needs no further setup call on this adapter
        /// before using it.
        /// </summary>
        public UserApptReminderSyncAdapter()
        {
            this.InitializeCommands();
            // Must run for the provider to match the adapter to the UserApptReminder table in the
            // sync schema; without it TableName keeps its default.
            this.InitializeAdapterProperties();
        }
        #endregion
        
        #region Base SyncAdapter Overrides
        
        /// <summary>
        /// Get commands used in the SyncAdapter
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands()
        {
            // Applies client inserts. It takes the four row columns and the client hash, then the
            // output row count last.
            this.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.InsertCommand.CommandText = "SP_INSERT_UserApptReminder";
            this.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            // OAppt is sent as Char like the key OOID, so the column it fills must accept the same
            // text form the client supplies.
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OAppt", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // A returned count of 0 turns this insert into a conflict that the provider reports
            // instead of counting it as applied.
            global::FirebirdSql.Data.FirebirdClient.FbParameter pRowCount3 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            pRowCount3.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(pRowCount3);
            // Deletes identify the row by @OOID alone. The force-write flag and the last received
            // anchor let the procedure decide whether the deletion may overwrite a newer server
            // change.
            this.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.DeleteCommand.CommandText = "SP_DELETE_UserApptReminder";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // Example: on the first try this is false; if conflict handling resolves in favour of
            // the client and retries, the same call is made with true.
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Read back by the provider to learn whether the delete touched a row. A value of 0
            // sends it to the conflict lookups below.
            global::FirebirdSql.Data.FirebirdClient.FbParameter pRowCount4 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            pRowCount4.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(pRowCount4);
            // Carries the full row plus the three sync session inputs and the output row count.
            // The parameter list differs from insert only by @sync_force_write and
            // @sync_last_received_anchor.
            this.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.UpdateCommand.CommandText = "SP_UPDATE_UserApptReminder";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OAppt", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // The same count check as insert and delete. A value of 0 after an update starts the
            // conflict lookup through SP_CONUPD_UserApptReminder.
            global::FirebirdSql.Data.FirebirdClient.FbParameter pRowCount5 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            pRowCount5.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(pRowCount5);
            // Returns the server's current copy of the row whose @OOID failed to apply, giving the
            // provider the server side of the conflict.
            this.SelectConflictUpdatedRowsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_UserApptReminder";
            this.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // Consulted when no live server row was found, with OSFLASTMODIFIED passed alongside
            // the key.
            this.SelectConflictDeletedRowsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_UserApptReminder";
            this.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // Download query for rows added on the server between the two anchors. Example:
            // anchors T1 and T2 cover changes made after T1 up to and including T2.
            this.SelectIncrementalInsertsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_UserApptReminder";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // The new anchor is the upper bound for this session and becomes the last received
            // anchor of the client's next session.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Same inputs as the insert select; rows returned here are sent to the client as
            // changes to rows it already holds.
            this.SelectIncrementalUpdatesCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_UserApptReminder";
            this.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Enumerates server-side deletions for the same anchor window and client hash.
            this.SelectIncrementalDeletesCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_UserApptReminder";
            this.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
          }
            
        /// <summary>
        /// Sets only TableName; kept apart from command setup, so either call can change without
        /// touching the other.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties()
        {
            // Adapter Properties
            this.TableName = "UserApptReminder";
        }
        #endregion
}
    /// <summary>
    /// Adapter for the UserRight table. Its rows carry ODesiredUserId, OOID, OSFLASTMODIFIED,
    /// OSYNC_SOURCE and OUser, and its procedures end in the table name.
    /// </summary>
    public class UserRightSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {
        #region Constructors
        
        /// <summary>
        /// Like the other two adapters, it needs no arguments and is complete when the constructor
        /// returns.
        /// </summary>
        public UserRightSyncAdapter()
        {
            // Sets the eight command properties; the provider calls them during upload, conflict
            // lookup and download.
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        #endregion
        
        #region Base SyncAdapter Overrides
        
        /// <summary>
        /// Get commands used in the SyncAdapter
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands()
        {
            // Insert parameters follow the column names in the same order as the update
            // parameters, then the client hash and the output row count.
            this.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.InsertCommand.CommandText = "SP_INSERT_UserRight";
            this.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            // ODesiredUserId and OUser both go as Char, the same type as the key OOID.
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredUserId", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OUser", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // The output count decides whether the provider counts the insert as applied or as a
            // conflict.
            global::FirebirdSql.Data.FirebirdClient.FbParameter pRowCount6 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            pRowCount6.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(pRowCount6);
            // The delete takes only the key plus the sync session inputs; no column values beyond
            // OOID are sent.
            this.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.DeleteCommand.CommandText = "SP_DELETE_UserRight";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            // Compared with server change times, this anchor marks where the client's knowledge of
            // the table ends.
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // A result of 0 makes the provider run the two conflict lookups for this row.
            global::FirebirdSql.Data.FirebirdClient.FbParameter pRowCount7 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            pRowCount7.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(pRowCount7);
            // The update keeps the insert's column parameters and adds the force-write flag and
            // last received anchor, as the delete does.
            this.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.UpdateCommand.CommandText = "SP_UPDATE_UserRight";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@ODesiredUserId", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OUser", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // Example: a first attempt passes false; a retry after the client's change wins
            // conflict resolution passes true.
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // The count read back here is what the provider uses to tell an applied update from a
            // conflict.
            global::FirebirdSql.Data.FirebirdClient.FbParameter pRowCount8 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            pRowCount8.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(pRowCount8);
            // Queried with the failing row's @OOID to return the server's current version of it.
            this.SelectConflictUpdatedRowsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_UserRight";
            this.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // Used when no live server row matched, to find whether the server deleted it. It
            // takes the key and OSFLASTMODIFIED.
            this.SelectConflictDeletedRowsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_UserRight";
            this.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // The first of three download queries sharing the anchor window and client hash.
            // Example: a last anchor of T1 and a new anchor of T2 select changes after T1 up to
            // T2.
            this.SelectIncrementalInsertsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_UserRight";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Returns server rows changed within the window, which the client applies as updates.
            this.SelectIncrementalUpdatesCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_UserRight";
            this.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Returns rows deleted on the server within the window, which the client applies as
            // deletions.
            this.SelectIncrementalDeletesCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_UserRight";
            this.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // Passing the client hash lets the procedure exclude deletions that came from this
            // same client.
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
          }
            
        /// <summary>
        /// Names the table this adapter serves; the provider uses it to match incoming and outgoing
        /// changes for UserRight.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties()
        {
            // Adapter Properties
            this.TableName = "UserRight";
        }
        #endregion
}
}
