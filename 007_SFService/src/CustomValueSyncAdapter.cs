/*
 * Configures synchronization of the CustomValue table through the same eight stored-procedure
 * roles as the Category adapter, differing only in the table name, the procedure suffix and the
 * column parameters. CustomField, FolderItem and OOID are sent as fixed-length character values
 * and InternalValue as variable text.
 */
using System;
using System.Data;
using Microsoft.Synchronization.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Diagnostics;
using Microsoft.Synchronization.Data.Server;


namespace SFService
{
		public class CustomValueSyncAdapter : SyncAdapter
		{
			#region Constructor

			/// <summary>
			/// Both initializers run at construction, so the adapter is complete before any
			/// provider sees it; their order is irrelevant because they set unrelated properties.
			/// </summary>
			public CustomValueSyncAdapter()
			{
				this.InitializeCommands();
				this.InitializeAdapterProperties();
			}

		#endregion
		
			#region AdapterProperties

			[DebuggerNonUserCode()]
			private void InitializeAdapterProperties()
			{
				// Must match the client's name for this table, since the provider uses it to pair
				// the adapter with the session table.
				this.TableName = "CustomValue";
			}

		#endregion

			#region AdapterCommands

			[DebuggerNonUserCode()]
			private void InitializeCommands()
			{
			#region INSERT
				// Procedure names follow the pattern of a role prefix plus the table name, so
				// renaming the table means renaming all eight procedures.
				this.InsertCommand = new FbCommand();
				this.InsertCommand.CommandText = "SP_INSERT_CustomValue";
				this.InsertCommand.CommandType = CommandType.StoredProcedure;
				
				// Filled by the provider from the row's column of the same name; a mismatch leaves
				// the parameter without a row value.
				this.InsertCommand.Parameters.Add(new FbParameter("@OCustomField",FbDbType.Char));
				this.InsertCommand.Parameters.Add(new FbParameter("@OFolderItem",FbDbType.Char));
				this.InsertCommand.Parameters.Add(new FbParameter("@OInternalValue",FbDbType.VarChar));
				this.InsertCommand.Parameters.Add(new FbParameter("@OOID",FbDbType.Char));
				this.InsertCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED",FbDbType.TimeStamp));
				this.InsertCommand.Parameters.Add(new FbParameter("@OSYNC_SOURCE",FbDbType.Integer));
				// Hash of the syncing client's id, supplied by the provider, so the procedure can
				// tell which client sent the row.
				this.InsertCommand.Parameters.Add(new FbParameter("@sync_client_id_hash",FbDbType.Integer));
				
				// Output count of changed rows; a zero makes the provider treat the apply as a
				// conflict and run the conflict selects.
				var Parameter = new FbParameter("@sync_row_count",FbDbType.Integer);
				Parameter.Direction = ParameterDirection.Output;
				this.InsertCommand.Parameters.Add(Parameter);
			#endregion
			
			#region DELETE
				this.DeleteCommand = new FbCommand();
				this.DeleteCommand.CommandText = "SP_DELETE_CustomValue";
				this.DeleteCommand.CommandType = CommandType.StoredProcedure;
				
				this.DeleteCommand.Parameters.Add(new FbParameter("@OOID",FbDbType.Char));
				// Set by the provider on a retry after the conflict was resolved for the client,
				// so the procedure can tell that retry from a normal apply.
				this.DeleteCommand.Parameters.Add(new FbParameter("@sync_force_write",FbDbType.Boolean));
				this.DeleteCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor",FbDbType.TimeStamp));
				this.DeleteCommand.Parameters.Add(new FbParameter("@sync_client_id_hash",FbDbType.Integer));
				
				Parameter = new FbParameter("@sync_row_count",FbDbType.Integer);
				Parameter.Direction = ParameterDirection.Output;
				this.DeleteCommand.Parameters.Add(Parameter);
			#endregion
			
			#region UPDATE
				// The column list repeats the insert's in the same order, followed by the session
				// values shared with the delete; keep both lists in step when columns change.
				this.UpdateCommand = new FbCommand();
				this.UpdateCommand.CommandText = "SP_UPDATE_CustomValue";
				this.UpdateCommand.CommandType = CommandType.StoredProcedure;
				
				this.UpdateCommand.Parameters.Add(new FbParameter("@OCustomField",FbDbType.Char));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OFolderItem",FbDbType.Char));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OInternalValue",FbDbType.VarChar));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OOID",FbDbType.Char));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED",FbDbType.TimeStamp));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OSYNC_SOURCE",FbDbType.Integer));
				this.UpdateCommand.Parameters.Add(new FbParameter("@sync_force_write",FbDbType.Boolean));
				this.UpdateCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor",FbDbType.TimeStamp));
				this.UpdateCommand.Parameters.Add(new FbParameter("@sync_client_id_hash",FbDbType.Integer));
				
				Parameter = new FbParameter("@sync_row_count",FbDbType.Integer);
				Parameter.Direction = ParameterDirection.Output;
				this.UpdateCommand.Parameters.Add(Parameter);
			#endregion
			
			#region Select Conflicts
			
			#region SELECT CONFLICT UPDATED ROWS
				// Fetches the server's current version of a row by id after an insert, update or
				// delete reports zero rows.
				this.SelectConflictUpdatedRowsCommand = new FbCommand();
				this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_CustomValue";
				this.SelectConflictUpdatedRowsCommand.CommandType = CommandType.StoredProcedure;
				
				this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FbParameter("@OOID",FbDbType.Char));
			#endregion

			#region SELECT CONFLICT DELETED ROWS			
			
				// Tried when the updated-rows lookup finds nothing, to report the conflict against
				// a row deleted on the server.
				this.SelectConflictDeletedRowsCommand = new FbCommand();
				this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_CustomValue";
				this.SelectConflictDeletedRowsCommand.CommandType = CommandType.StoredProcedure;
				
				this.SelectConflictDeletedRowsCommand.Parameters.Add(new FbParameter("@OOID",FbDbType.Char));
				this.SelectConflictDeletedRowsCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED",FbDbType.TimeStamp));
			
			#endregion
			#endregion
			
			#region Select Incrementals
			
			#region SELECT INCREMENTAL INSERTS 
				// The three incremental selects share the previous and new anchors, which bound
				// the server changes sent down in this sync, plus the client hash identifying who
				// asks.
				this.SelectIncrementalInsertsCommand = new FbCommand();
				this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_CustomValue";
				this.SelectIncrementalInsertsCommand.CommandType = CommandType.StoredProcedure;
				
				this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor",FbDbType.TimeStamp));
				this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_new_received_anchor",FbDbType.TimeStamp));
				this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_client_id_hash",FbDbType.Integer));
			#endregion
			

			#region SELECT INCREMENTAL UPDATES
				this.SelectIncrementalUpdatesCommand = new FbCommand();
				this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_CustomValue";
				this.SelectIncrementalUpdatesCommand.CommandType = CommandType.StoredProcedure;
				
				this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor",FbDbType.TimeStamp));
				this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_new_received_anchor",FbDbType.TimeStamp));
				this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_client_id_hash",FbDbType.Integer));
				
			#endregion
			

			
			#region SELECT INCREMENTAL DELETES
				// Lists rows deleted on the server within the anchor window so the client can
				// delete its copies.
				this.SelectIncrementalDeletesCommand = new FbCommand();
				this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_CustomValue";
				this.SelectIncrementalDeletesCommand.CommandType = CommandType.StoredProcedure;
				
				this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor",FbDbType.TimeStamp));
				this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter("@sync_new_received_anchor",FbDbType.TimeStamp));
				this.SelectIncrementalDeletesCommand.Parameters.Add(new FbParameter("@sync_client_id_hash",FbDbType.Integer));
				
			#endregion
			#endregion
			
		}
		#endregion
	}
}
