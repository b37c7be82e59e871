/*
 * Binds the PhoneNumber table to the server-side SyncAdapter of the Sync Framework, with each sync
 * operation running a Firebird stored procedure named for that table. Construction builds the
 * commands and then the table name, and the provider that holds the adapter later runs them with
 * its own connection. Client inserts, updates and deletes go through the three apply procedures,
 * and each must report its affected rows through sync_row_count. When one reports 0, the two
 * conflict selects fetch the server row by key. The incremental selects feed server changes
 * between two anchors back to the client.
 */
using System;
namespace SFService
{

	/// <summary>
	/// Each adapter serves one table; it holds no connection, and its commands take the connection
	/// and transaction of the provider that runs them.
	/// </summary>
	public class PhoneNumberSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
	{
		
		/// <summary>
		/// Every instance is fully built here, so callers can add a new adapter straight to a
		/// provider without any other setup call.
		/// </summary>
		public PhoneNumberSyncAdapter()
		{
			this.InitializeCommands();
			this.InitializeAdapterProperties();
		}
		
		/// <summary>
		/// The debugger does not step into this method because of DebuggerNonUserCode.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeCommands()
		{
			// Parameters are passed to a Firebird procedure by position, so this add order
			// (Contact, IsMainNumber, Number, OOID, PhoneNumberType, then sync columns) must match
			// the declared inputs of SP_INSERT_PhoneNumber.
			this.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.InsertCommand.CommandText = "SP_INSERT_PhoneNumber";
			this.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OContact", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OIsMainNumber", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			// ONumber is the only VarChar column in this table; the other text columns are bound
			// as Char, so a change of a column's database type must be reflected in both the
			// insert and the update.
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@ONumber", global::FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OPhoneNumberType", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			// The procedure sets this output to the number of rows it inserted; the framework
			// reads it after the call, and 0 is counted as a failed apply that starts conflict
			// handling.
			global::FirebirdSql.Data.FirebirdClient.FbParameter insertRowCountParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
			insertRowCountParameter.Direction = global::System.Data.ParameterDirection.Output;
			this.InsertCommand.Parameters.Add(insertRowCountParameter);
			// Deletes pass only the key with the sync values, since a deleted row carries no other
			// column data to the server.
			this.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.DeleteCommand.CommandText = "SP_DELETE_PhoneNumber";
			this.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			// sync_force_write turns true once a conflict has been resolved in favour of the
			// client, so the delete can run even if the server row changed after
			// sync_last_received_anchor.
			this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
			this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			global::FirebirdSql.Data.FirebirdClient.FbParameter deleteRowCountParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
			deleteRowCountParameter.Direction = global::System.Data.ParameterDirection.Output;
			this.DeleteCommand.Parameters.Add(deleteRowCountParameter);
			// The update repeats the insert's row columns in the same order, then adds
			// force-write, last anchor and client hash before the row count output; both lists
			// must be kept in step with SP_UPDATE_PhoneNumber.
			this.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.UpdateCommand.CommandText = "SP_UPDATE_PhoneNumber";
			this.UpdateCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OContact", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OIsMainNumber", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@ONumber", global::FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
			this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OPhoneNumberType", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
			this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			global::FirebirdSql.Data.FirebirdClient.FbParameter updateRowCountParameter = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
			updateRowCountParameter.Direction = global::System.Data.ParameterDirection.Output;
			this.UpdateCommand.Parameters.Add(updateRowCountParameter);
			// Run by the framework after an update or insert returns a row count of 0, with the
			// row's key, to read the server row that blocked the change.
			this.SelectConflictUpdatedRowsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_PhoneNumber";
			this.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			// Run when a delete or update finds no matching row; besides the key it also passes
			// @OSFLASTMODIFIED to the procedure.
			this.SelectConflictDeletedRowsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_PhoneNumber";
			this.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
			this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			// The last and new received anchors bound the window of server inserts to download,
			// and the client hash tells the procedure which client is asking.
			this.SelectIncrementalInsertsCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_PhoneNumber";
			this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			// Uses the same anchor window and client hash as the insert select, but for rows
			// updated within the window.
			this.SelectIncrementalUpdatesCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_PhoneNumber";
			this.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
			// Returns rows deleted within the same anchor window, so the client can remove its
			// copies.
			this.SelectIncrementalDeletesCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
			this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_PhoneNumber";
			this.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
			this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
			this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
		}
		
		/// <summary>
		/// Sets TableName, which ties this adapter to the PhoneNumber table in the sync
		/// configuration; a mismatch leaves the table without an adapter when the provider looks it
		/// up.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeAdapterProperties()
		{
			this.TableName = "PhoneNumber";
		}
	}
}
