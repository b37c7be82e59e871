/*
 * Lets the Sync Framework server provider read and write the FolderRecurItem table, whose rows
 * carry start, end, location, status and a binary recurrence pattern, through stored procedures in
 * a Firebird database. The constructor fills the inherited SyncAdapter command properties with
 * eight commands: apply insert, update and delete; look up updated or deleted conflicting rows;
 * and select inserts, updates and deletes between two anchors. It then sets the table name that
 * pairs the adapter with a sync table. It follows the same layout as the FolderItem adapter, with
 * the FolderRecurItem column list.
 */
namespace SFService
{
    public class FolderRecurItemSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {
        public FolderRecurItemSyncAdapter()
        {
            // Building commands first and naming the table second has no dependency between the
            // two steps.
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        /// <summary>
        /// With this attribute the debugger steps over the method, so stepping from the constructor
        /// will not enter it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands()
        {
            // Procedure names follow the pattern SP_ plus an operation tag plus the table name, so
            // a renamed table also needs renamed procedures here. The Firebird client turns each
            // name into an EXECUTE PROCEDURE call with inputs in the order they are added.
            this.InsertCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.InsertCommand.CommandText = "SP_INSERT_FolderRecurItem";
            this.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // The eleven column parameters appear in ordinal sort order, with uppercase letters
            // before lowercase, so @OSFLASTMODIFIED and @OSYNC_SOURCE come before @OStart. A
            // procedure whose inputs are declared in a different order would receive values in the
            // wrong slots. Names such as @OIsRecurrening must match the columns exactly, since the
            // provider binds by name.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAllDay", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAppointmentType", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OEnd", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OIsRecurrening", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OLocation", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // The recurrence pattern travels as a Binary parameter, so the adapter passes its
            // bytes through without reading them.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ORecurPattern", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OStart", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OStatus", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // The provider fills the client hash itself, so only this and @sync_row_count among
            // the insert parameters come from outside the row.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Output parameter read after execution. A value of 0 makes the provider treat the
            // insert as a conflict and run the conflict selects below. Insert takes no anchor or
            // force-write value, unlike update and delete.
            FirebirdSql.Data.FirebirdClient.FbParameter p3 = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            p3.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(p3);
            // Delete passes the key with the force-write flag, the client's last download anchor
            // and its hash. A retry after the client wins a conflict arrives with
            // @sync_force_write set to true.
            this.DeleteCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.DeleteCommand.CommandText = "SP_DELETE_FolderRecurItem";
            this.DeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            FirebirdSql.Data.FirebirdClient.FbParameter p4 = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            p4.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(p4);
            // Update repeats all eleven column parameters of insert in the same order, then
            // appends the three session inputs used by delete, so the procedure sees the full new
            // row together with the conflict-check values.
            this.UpdateCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.UpdateCommand.CommandText = "SP_UPDATE_FolderRecurItem";
            this.UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAllDay", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAppointmentType", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OEnd", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OIsRecurrening", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OLocation", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ORecurPattern", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OStart", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OStatus", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // These three inputs come after the column inputs. Positional binding means moving
            // them ahead of the columns would shift every value by three slots.
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // The provider reads the affected-row count from here. A count of 0 for an update
            // starts conflict detection for that key, and a count of 1 accepts the change.
            FirebirdSql.Data.FirebirdClient.FbParameter p5 = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            p5.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(p5);
            // After a failed apply, this procedure gets the key of the client row and returns the
            // server's current version so the conflict can be reported with both sides.
            this.SelectConflictUpdatedRowsCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_FolderRecurItem";
            this.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // The deleted-row conflict lookup takes the client row's last-modified timestamp along
            // with the key, one more input than the updated-row lookup.
            this.SelectConflictDeletedRowsCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_FolderRecurItem";
            this.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // The three incremental selects each receive the previous and new anchors as
            // timestamps plus the client hash. The procedures can therefore return FolderRecurItem
            // changes made between the two moments, leaving out changes the same client uploaded.
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_FolderRecurItem";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Updates are selected over the same anchor pair as inserts. For example, with a last
            // anchor at 09:00 and a new one at 09:30, an edit at 09:15 is sent in this session.
            this.SelectIncrementalUpdatesCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_FolderRecurItem";
            this.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // The deleted-rows select closes the download set. Its rows must carry the key so the
            // client can remove its copy.
            this.SelectIncrementalDeletesCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_FolderRecurItem";
            this.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties()
        {
            // The provider pairs this adapter with the sync table named FolderRecurItem, so this
            // string must equal the client's table name.
            this.TableName = "FolderRecurItem";
        }
    }
}
