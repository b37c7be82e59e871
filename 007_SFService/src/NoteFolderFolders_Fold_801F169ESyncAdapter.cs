/*
 * Maps one server table to the Sync Framework server-side SyncAdapter by wiring each sync
 * operation to a Firebird stored procedure. The constructor builds all eight commands and then
 * sets the table name, so a new instance is ready before any provider uses it. The apply commands
 * (insert, update, delete) write client changes, and the two conflict selects read back the server
 * row when an apply changes nothing. The three incremental selects return server changes inside an
 * anchor window. The framework fills parameters whose names start with sync_, and row parameters
 * take values from the change being applied.
 */
using System;

namespace SFService
{
	/// <summary>
	/// An adapter is bound to one table through TableName, and its commands have no connection of
	/// their own; the provider that owns it supplies the connection and transaction when it runs
	/// them.
	/// </summary>
	public class NoteFolderFolders_Fold_801F169ESyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
	{
		
		/// <summary>
		/// Both steps run on every construction, and neither reads the other's state, so swapping
		/// them would not change the result.
		/// </summary>
		public NoteFolderFolders_Fold_801F169ESyncAdapter()
		{
			this.InitializeCommands();
			this.InitializeAdapterProperties();
		}
		
		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over this method instead of stopping in it.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands()
		{
			// Firebird procedure inputs are positional, so the order of the Parameters.Add calls
			// below must match the input list declared by SP_INSERT_A801F169E, not just the names.
			this.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.InsertCommand.CommandText = "SP_INSERT_A801F169E";
			this.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OFolders", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OItems", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			// The framework fills sync_client_id_hash with a hash of the client that sent the
			// change, so the procedure can record which client wrote the row.
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			// sync_row_count is an output: the procedure must set it to the rows it changed, and a
			// value of 0 makes the framework treat the row as a conflict rather than a success.
			global::FirebirdSql.Data.FirebirdClient.FbParameter insertRowCountParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
			insertRowCountParameter.Direction = global::System.Data.ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(insertRowCountParameter);
			// A delete needs only the key and sync values, because the deleted row's other columns
			// are not sent; the row count output follows the same 0-means-conflict rule as the
			// insert.
			this.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.DeleteCommand.CommandText = "SP_DELETE_A801F169E";
			this.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			// sync_force_write is true when conflict resolution has chosen to overwrite the server
			// row, so the procedure can skip its check against sync_last_received_anchor in that
			// case.
			this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
			this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			global::FirebirdSql.Data.FirebirdClient.FbParameter deleteRowCountParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
			deleteRowCountParameter.Direction = global::System.Data.ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(deleteRowCountParameter);
			// The update takes the full column set plus the force-write, anchor and client values,
			// merging the insert's and delete's parameters, and its parameter order must again
			// match the procedure.
			this.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.UpdateCommand.CommandText = "SP_UPDATE_A801F169E";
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
			global::FirebirdSql.Data.FirebirdClient.FbParameter updateRowCountParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
			updateRowCountParameter.Direction = global::System.Data.ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(updateRowCountParameter);
			// When an apply returns a row count of 0, the framework runs this with the row's key
			// to fetch the current server row and build the conflict it reports.
			this.SelectConflictUpdatedRowsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_A801F169E";
			this.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			// This conflict select is the one used when the server row is gone; besides the key it
			// also passes @OSFLASTMODIFIED to the procedure.
			this.SelectConflictDeletedRowsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_A801F169E";
			this.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			// The three incremental selects share one shape: the last and new received anchors
			// mark the window of server changes to download, and the client hash identifies the
			// requesting client.
			this.SelectIncrementalInsertsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_A801F169E";
			this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			this.SelectIncrementalUpdatesCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_A801F169E";
			this.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			this.SelectIncrementalDeletesCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_A801F169E";
			this.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
		}
		
		/// <summary>
		/// Sets TableName, which links this adapter to the table of the same name in the sync
		/// configuration; if the two do not match, the provider cannot pair them.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			this.TableName = "NoteFolderFolders_Fold_801F169E";
		}
	}
}
