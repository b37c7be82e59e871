/*
 * Tells the Sync Framework server provider how to synchronize the Category table by binding each
 * of its eight sync roles to a Firebird stored procedure. The constructor fills the command slots
 * inherited from SyncAdapter and sets the table name. The provider then runs the incremental
 * select commands to gather server changes between two anchors, and runs insert, update and delete
 * to apply changes uploaded by a client. When an apply reports no affected row, it runs the
 * conflict selects. No connection is set on any command here; the provider that executes them
 * supplies it.
 */
using System;
using System.Data;
using Microsoft.Synchronization.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Diagnostics;
using Microsoft.Synchronization.Data.Server;


namespace SFService
{
		public class CategorySyncAdapter : SyncAdapter
		{
			#region Constructor

			/// <summary>
			/// Both initializers set separate properties, so their order does not matter, but both
			/// must finish before the adapter is added to a provider.
			/// </summary>
			public CategorySyncAdapter()
			{
				this.InitializeCommands();
				this.InitializeAdapterProperties();
			}

		#endregion
		
			#region AdapterProperties

			[DebuggerNonUserCode()]
			private void InitializeAdapterProperties()
			{
				// The provider pairs this adapter with the session table of the same name, so it
				// must agree with the table name the client side uses.
				this.TableName = "Category";
			}

		#endregion

			#region AdapterCommands

			[DebuggerNonUserCode()]
			private void InitializeCommands()
			{
			#region INSERT
				// Every command below is a stored procedure, so the parameter names and types must
				// line up with the inputs that procedure declares in the database.
				this.InsertCommand = new FbCommand();
				this.InsertCommand.CommandText = "SP_INSERT_Category";
				this.InsertCommand.CommandType = CommandType.StoredProcedure;
				
				// Parameters without the sync_ prefix are filled by the provider from the changed
				// row's column of the same name, so renaming a column means renaming its parameter
				// here and in the update list.
				this.InsertCommand.Parameters.Add(new FbParameter("@OColor",FbDbType.Integer));
				this.InsertCommand.Parameters.Add(new FbParameter("@OColorOle",FbDbType.Integer));
				this.InsertCommand.Parameters.Add(new FbParameter("@ODesiredParentOid",FbDbType.Char));
				this.InsertCommand.Parameters.Add(new FbParameter("@OFolderType",FbDbType.Integer));
				this.InsertCommand.Parameters.Add(new FbParameter("@OIsDefaultCategory",FbDbType.Char));
				this.InsertCommand.Parameters.Add(new FbParameter("@OName",FbDbType.VarChar));
				this.InsertCommand.Parameters.Add(new FbParameter("@OOID",FbDbType.Char));
				this.InsertCommand.Parameters.Add(new FbParameter("@OORDERCOL",FbDbType.Integer));
				this.InsertCommand.Parameters.Add(new FbParameter("@OParent",FbDbType.Char));
				this.InsertCommand.Parameters.Add(new FbParameter("@OPicture",FbDbType.Binary));
				this.InsertCommand.Parameters.Add(new FbParameter("@OPictureByteArray",FbDbType.Binary));
				this.InsertCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED",FbDbType.TimeStamp));
				this.InsertCommand.Parameters.Add(new FbParameter("@OSYNC_SOURCE",FbDbType.Integer));
				// The provider fills this with a hash of the syncing client's identifier, so the
				// procedure can tell which client sent the change.
				this.InsertCommand.Parameters.Add(new FbParameter("@sync_client_id_hash",FbDbType.Integer));
				
				// The procedure reports through this output how many rows it changed; the provider
				// reads it after the call and treats zero as a failed apply, which sends it to the
				// conflict select commands.
				var Parameter = new FbParameter("@sync_row_count",FbDbType.Integer);
				Parameter.Direction = ParameterDirection.Output;
				this.InsertCommand.Parameters.Add(Parameter);
			#endregion
			
			#region DELETE
				// A delete needs only the row id, so no other column parameters are passed.
				this.DeleteCommand = new FbCommand();
				this.DeleteCommand.CommandText = "SP_DELETE_Category";
				this.DeleteCommand.CommandType = CommandType.StoredProcedure;
				
				this.DeleteCommand.Parameters.Add(new FbParameter("@OOID",FbDbType.Char));
				// Set by the provider when it retries an apply after a conflict was resolved in
				// the client's favour, letting the procedure tell a forced retry from a normal
				// apply.
				this.DeleteCommand.Parameters.Add(new FbParameter("@sync_force_write",FbDbType.Boolean));
				// Anchor from the client's previous sync, which the procedure can compare with the
				// row's last change to spot rows altered on the server since then.
				this.DeleteCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor",FbDbType.TimeStamp));
				this.DeleteCommand.Parameters.Add(new FbParameter("@sync_client_id_hash",FbDbType.Integer));
				
				Parameter = new FbParameter("@sync_row_count",FbDbType.Integer);
				Parameter.Direction = ParameterDirection.Output;
				this.DeleteCommand.Parameters.Add(Parameter);
			#endregion
			
			#region UPDATE
				// Takes the same column parameters as the insert plus the session values the
				// delete uses, so a column added to the table must be added to both lists.
				this.UpdateCommand = new FbCommand();
				this.UpdateCommand.CommandText = "SP_UPDATE_Category";
				this.UpdateCommand.CommandType = CommandType.StoredProcedure;
				
				this.UpdateCommand.Parameters.Add(new FbParameter("@OColor",FbDbType.Integer));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OColorOle",FbDbType.Integer));
				this.UpdateCommand.Parameters.Add(new FbParameter("@ODesiredParentOid",FbDbType.Char));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OFolderType",FbDbType.Integer));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OIsDefaultCategory",FbDbType.Char));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OName",FbDbType.VarChar));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OOID",FbDbType.Char));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OORDERCOL",FbDbType.Integer));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OParent",FbDbType.Char));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OPicture",FbDbType.Binary));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OPictureByteArray",FbDbType.Binary));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED",FbDbType.TimeStamp));
				this.UpdateCommand.Parameters.Add(new FbParameter("@OSYNC_SOURCE",FbDbType.Integer));
				this.UpdateCommand.Parameters.Add(new FbParameter("@sync_force_write",FbDbType.Boolean));
				this.UpdateCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor",FbDbType.TimeStamp));
				this.UpdateCommand.Parameters.Add(new FbParameter("@sync_client_id_hash",FbDbType.Integer));
				
				// A new FbParameter is created for each command rather than sharing one object
				// between collections; only the local variable is reused.
				Parameter = new FbParameter("@sync_row_count",FbDbType.Integer);
				Parameter.Direction = ParameterDirection.Output;
				this.UpdateCommand.Parameters.Add(Parameter);
			#endregion
			
			#region Select Conflicts
			
			#region SELECT CONFLICT UPDATED ROWS
				// Used by the provider after a failed apply to fetch the server's current copy of
				// the row by its id, which is then reported as the conflicting row.
				this.SelectConflictUpdatedRowsCommand = new FbCommand();
				this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_Category";
				this.SelectConflictUpdatedRowsCommand.CommandType = CommandType.StoredProcedure;
				
				this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FbParameter("@OOID",FbDbType.Char));
			#endregion

			#region SELECT CONFLICT DELETED ROWS			
			
				// Consulted when the updated-rows select returns nothing, to find the row among
				// server deletions so the conflict can be reported as one against a deleted row.
				this.SelectConflictDeletedRowsCommand = new FbCommand();
				this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_Category";
				this.SelectConflictDeletedRowsCommand.CommandType = CommandType.StoredProcedure;
				
				this.SelectConflictDeletedRowsCommand.Parameters.Add(new FbParameter("@OOID",FbDbType.Char));
				this.SelectConflictDeletedRowsCommand.Parameters.Add(new FbParameter("@OSFLASTMODIFIED",FbDbType.TimeStamp));
			
			#endregion
			#endregion
			
			#region Select Incrementals
			
			#region SELECT INCREMENTAL INSERTS 
				// The provider supplies the anchor from the previous sync and the new one it has
				// just obtained; together they bound the window of server changes sent to the
				// client.
				this.SelectIncrementalInsertsCommand = new FbCommand();
				this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_Category";
				this.SelectIncrementalInsertsCommand.CommandType = CommandType.StoredProcedure;
				
				this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor",FbDbType.TimeStamp));
				this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_new_received_anchor",FbDbType.TimeStamp));
				// Passed so the procedure can tell which client is asking for changes.
				this.SelectIncrementalInsertsCommand.Parameters.Add(new FbParameter("@sync_client_id_hash",FbDbType.Integer));
			#endregion
			

			#region SELECT INCREMENTAL UPDATES
				// Same three inputs as the inserts select; only the procedure differs.
				this.SelectIncrementalUpdatesCommand = new FbCommand();
				this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_Category";
				this.SelectIncrementalUpdatesCommand.CommandType = CommandType.StoredProcedure;
				
				this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_last_received_anchor",FbDbType.TimeStamp));
				this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_new_received_anchor",FbDbType.TimeStamp));
				this.SelectIncrementalUpdatesCommand.Parameters.Add(new FbParameter("@sync_client_id_hash",FbDbType.Integer));
				
			#endregion
			

			
			#region SELECT INCREMENTAL DELETES
				// Returns rows removed on the server within the same anchor window, so the client
				// can remove them too.
				this.SelectIncrementalDeletesCommand = new FbCommand();
				this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_Category";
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
