namespace SFService {
    using System;
    
    
    public class FolderContactItemItems_E07C250ESyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {

        public FolderContactItemItems_E07C250ESyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands() {
            this.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.InsertCommand.CommandText = "SP_INSERT_AE07C250E";
            this.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OFolders", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OItems", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter param = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            param.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(param);
            this.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.DeleteCommand.CommandText = "SP_DELETE_AE07C250E";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            param.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(param);
            this.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.UpdateCommand.CommandText = "SP_UPDATE_AE07C250E";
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
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            param.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(param);
            this.SelectConflictUpdatedRowsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_AE07C250E";
            this.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_AE07C250E";
            this.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_AE07C250E";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.SelectIncrementalUpdatesCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_AE07C250E";
            this.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.SelectIncrementalDeletesCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_AE07C250E";
            this.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties() {
            this.TableName = "FolderContactItemItems_E07C250E";
        }
    }

    public class FolderItemFolderItems__0D3753B0SyncAdapter : global::Microsoft.Synchronization.Data.Server.SyncAdapter {

        public FolderItemFolderItems__0D3753B0SyncAdapter() {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands() {
            this.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.InsertCommand.CommandText = "SP_INSERT_A0D3753B0";
            this.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OCategories", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OFolderItems", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter param = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            param.Direction = global::System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(param);
            this.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.DeleteCommand.CommandText = "SP_DELETE_A0D3753B0";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            param.Direction = global::System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(param);
            this.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.UpdateCommand.CommandText = "SP_UPDATE_A0D3753B0";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OCategories", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OFolderItems", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            param = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            param.Direction = global::System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(param);
            this.SelectConflictUpdatedRowsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_A0D3753B0";
            this.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_A0D3753B0";
            this.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_A0D3753B0";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.SelectIncrementalUpdatesCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_A0D3753B0";
            this.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.SelectIncrementalDeletesCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_A0D3753B0";
            this.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties() {
            this.TableName = "FolderItemFolderItems__0D3753B0";
        }
    }
}
