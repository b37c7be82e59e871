/*
 * Tells the Sync Framework server provider how to read and write the PhoneNumberType table in a
 * Firebird database, with every operation handed to a named stored procedure. The constructor
 * fills the base adapter's command properties and then its table name; the provider later fills
 * the parameters and runs the commands during a synchronization. Client changes go up through the
 * insert, update and delete commands, and server changes come down through the three incremental
 * select commands. The two conflict commands fetch the server's copy of a row when an uploaded
 * change is rejected. Parameters named sync_ carry session values from the provider; the others
 * are taken from the row's columns by name.
 */
namespace SFService {
    ///<summary>
    ///Server SyncAdapter for SFServer.PhoneNumberType table.
    ///</summary>
    public class PhoneNumberTypeSyncAdapter: Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        ///<summary>
        ///The PhoneNumberTypeSyncAdapter Constructor
        ///</summary>
        public PhoneNumberTypeSyncAdapter() {
            // Both steps only assign properties inherited from SyncAdapter and neither reads what
            // the other sets, so the adapter is complete once the constructor returns and can be
            // added to the provider's adapter collection.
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
            // With CommandType StoredProcedure the text is taken as a procedure name, so it must
            // match a procedure in the Firebird database exactly; the client library builds the
            // call from this name and the parameter collection.
            this.InsertCommand.CommandText = "SP_INSERT_PhoneNumberType";
            this.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // The provider fills each parameter not named sync_ from the row column whose name
            // equals the parameter name without the leading @, so renaming a column means renaming
            // the parameter here and in the procedure; the declared FbDbType sets how the value is
            // sent.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OGCRecord", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OTypeName_DE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OTypeName_EN", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            // Hash of the identity of the client whose change is being applied; insert, update,
            // delete and all three incremental selects declare it.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter insertRowCountParameter;
            insertRowCountParameter = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            // As an output parameter it lets the procedure report how many rows it changed; the
            // provider reads it after execution, where 1 means the insert took effect and 0 is
            // treated as a failed apply that raises a conflict.
            insertRowCountParameter.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(insertRowCountParameter);
            // 
            // Initialize DeleteCommand
            //
            this.DeleteCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Only the key and session values are passed, since no other column data is needed to
            // locate the row the client removed.
            this.DeleteCommand.CommandText = "SP_DELETE_PhoneNumberType";
            this.DeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // The provider sets this to true when a conflict handler asks to retry with a forced
            // write, so the procedure can tell a forced retry from a first attempt; the insert
            // command has no such parameter.
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            // The anchor the client last received, which the procedure can compare with
            // server-side change times to spot a row changed on the server after the client last
            // downloaded it.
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
            // Update carries the full column set plus the same session values as delete, so one
            // call both writes the new values and can detect or override a conflicting server
            // change.
            this.UpdateCommand.CommandText = "SP_UPDATE_PhoneNumberType";
            this.UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OGCRecord", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OTypeName_DE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OTypeName_EN", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter updateRowCountParameter;
            updateRowCountParameter = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            updateRowCountParameter.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(updateRowCountParameter);
            // 
            // Initialize SelectConflictUpdatedRowsCommand
            //
            this.SelectConflictUpdatedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Run by the provider after an upload reports zero rows changed, to fetch the server's
            // current version of the row with this key so the conflict can be reported with both
            // versions.
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_PhoneNumberType";
            this.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // 
            // Initialize SelectConflictDeletedRowsCommand
            //
            this.SelectConflictDeletedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Used when the row is not among the current rows, to look for it among rows deleted
            // on the server; the timestamp is filled from the row's OSFLASTMODIFIED column like
            // any other column parameter.
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_PhoneNumberType";
            this.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // 
            // Initialize SelectIncrementalInsertsCommand
            //
            this.SelectIncrementalInsertsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // The three incremental selects run during download; each returns the rows changed in
            // its category between the two anchors, and the provider sends them to the client as
            // inserts, updates or deletes respectively.
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_PhoneNumberType";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // Lower bound of the change window: the anchor the client stored after its previous
            // download.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // Upper bound, obtained by the provider for this session; for example with a last
            // anchor of 100 and a new anchor of 105, a row changed at 103 is selected now and one
            // changed at 106 waits for the next sync.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // Lets the procedure tell which client is downloading, for example so it can leave out
            // rows that this same client uploaded.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // 
            // Initialize SelectIncrementalUpdatesCommand
            //
            this.SelectIncrementalUpdatesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Takes the same three bounds as the insert query; the provider runs it separately so
            // changed rows arrive on the client as updates rather than as new rows.
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_PhoneNumberType";
            this.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // 
            // Initialize SelectIncrementalDeletesCommand
            //
            this.SelectIncrementalDeletesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            // Deleted rows are no longer in the table, so this procedure must read them from
            // wherever the server records deletions; the provider applies the returned keys as
            // deletes on the client.
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_PhoneNumberType";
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
            // The provider finds this adapter by this name, so it must equal the table name the
            // client asks for in its sync group.
            this.TableName = "PhoneNumberType";
        }
    }
}
