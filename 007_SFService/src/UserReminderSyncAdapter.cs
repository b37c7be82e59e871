/*
 * Tells the Sync Framework server provider how to read and write the UserReminder table in a
 * Firebird database through a set of stored procedures, one per sync operation. The constructor
 * assigns the base adapter's upload, download and conflict commands and then its table name; the
 * provider fills and runs them later, once per changed row or once per download. Column parameters
 * carry the row's values, including a key sent as text, a binary reminder payload and several
 * timestamps, while sync_ parameters carry session values such as anchors, the client hash and the
 * forced-write flag. The output row count tells the provider whether each upload step succeeded.
 */
namespace SFService {
    ///<summary>
    ///Server SyncAdapter for SFServer.UserReminder table.
    ///</summary>
    public class UserReminderSyncAdapter: Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        ///<summary>
        ///The UserReminderSyncAdapter Constructor
        ///</summary>
        public UserReminderSyncAdapter() {
            // The two steps are independent property assignments, so the adapter is fully
            // configured when construction finishes and nothing else has to be called before it is
            // registered with the provider.
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        ///<summary>
        ///Initializes SyncCommands for this SyncAdapter
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            // 
            // Initialize InsertCommand
            //
            this.InsertCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // The command text names a stored procedure because the command type is
            // StoredProcedure; any rename in the database must be repeated here, or the call fails
            // when the provider first applies an insert.
            this.InsertCommand.CommandText = "SP_INSERT_UserReminder";
            this.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OGCRecord", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // In this adapter @OOID is declared Char in every command that has it, so the key
            // always travels as text, whether a row is inserted, updated, deleted or looked up for
            // a conflict.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OObjectType", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPushReminder", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPushReminderSent", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // The reminder value is passed as raw bytes; nothing here interprets its contents, so
            // the row's column has to hold binary data for the parameter to accept it.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OReminder", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Like the other column parameters, this one is matched to the row column of the same
            // name without the @, so the name has to stay identical to the synchronized column.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OUserId", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // Session value from the provider identifying the uploading client, declared by
            // insert, update, delete and the three incremental selects alike.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter insertRowCountParameter;
            insertRowCountParameter = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            // The procedure writes the number of affected rows here; the provider reads it back,
            // treating 1 as success and 0 as a failed insert that it reports as a conflict.
            insertRowCountParameter.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(insertRowCountParameter);
            // 
            // Initialize DeleteCommand
            //
            this.DeleteCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Removing a row needs only its key plus the session values, so no payload columns are
            // sent.
            this.DeleteCommand.CommandText = "SP_DELETE_UserReminder";
            this.DeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // False on a normal apply and true when conflict handling asks the provider to retry
            // with a forced write, so the procedure can choose to overwrite instead of rejecting;
            // inserts do not receive it.
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            // The client's last received anchor lets the procedure check whether the server row
            // changed after the client last downloaded it, which is how a delete can be recognised
            // as conflicting.
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter deleteRowCountParameter;
            deleteRowCountParameter = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            deleteRowCountParameter.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(deleteRowCountParameter);
            // 
            // Initialize UpdateCommand
            //
            this.UpdateCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Sends every column of the changed row along with the force flag, the last anchor and
            // the client hash, so the procedure can both write the values and judge whether the
            // server copy has moved on.
            this.UpdateCommand.CommandText = "SP_UPDATE_UserReminder";
            this.UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OGCRecord", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OObjectType", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPushReminder", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPushReminderSent", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OReminder", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OUserId", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter updateRowCountParameter;
            updateRowCountParameter = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            // Output parameter the provider reads after each update; a count of 0 makes it look up
            // the server's row with the conflict commands and report a conflict instead of
            // counting the change as applied.
            updateRowCountParameter.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(updateRowCountParameter);
            // 
            // Initialize SelectConflictUpdatedRowsCommand
            //
            this.SelectConflictUpdatedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Fetches the server's current copy of the row with this key after an upload fails, so
            // the conflict can be shown with both the client and server versions.
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_UserReminder";
            this.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // 
            // Initialize SelectConflictDeletedRowsCommand
            //
            this.SelectConflictDeletedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Looks for the key among rows deleted on the server when it is not among current
            // rows; the timestamp comes from the row's OSFLASTMODIFIED column like any other
            // column parameter.
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_UserReminder";
            this.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // 
            // Initialize SelectIncrementalInsertsCommand
            //
            this.SelectIncrementalInsertsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // First of the three download queries; each one selects its own kind of change for the
            // same window, and the provider applies the results on the client as inserts, updates
            // or deletes.
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_UserReminder";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // Window start: the anchor the client kept from its previous successful download.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // Window end, obtained by the provider for this session; with anchors 100 and 105 a
            // reminder changed at 103 is downloaded now, while one changed at 106 comes with the
            // next sync.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // Lets the procedure know which client is downloading, for example so it can leave out
            // reminders that this same client uploaded.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // 
            // Initialize SelectIncrementalUpdatesCommand
            //
            this.SelectIncrementalUpdatesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Runs separately from the insert query with the same bounds, so rows that already
            // exist on the client arrive as updates instead of new rows.
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_UserReminder";
            this.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // 
            // Initialize SelectIncrementalDeletesCommand
            //
            this.SelectIncrementalDeletesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Deleted reminders are gone from the table, so this procedure must read them from
            // wherever the server records deletions; the provider deletes the returned keys on the
            // client.
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_UserReminder";
            this.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
        }
        
        ///<summary>
        ///Initializes the TableName property for this SyncAdapter
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // The provider matches the adapter to the client's table by this name, so it must
            // equal the name the client uses in its sync group.
            this.TableName = "UserReminder";
        }
    }
}
