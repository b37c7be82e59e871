/*
 * Two server-side sync adapters, one per link table, each tell the Sync Services for ADO.NET
 * server provider how to read and write that table through Firebird stored procedures. Each
 * constructor builds nine FbCommand objects, assigns them to the base SyncAdapter's command slots
 * and sets the table name the provider matches against. The provider later fills the
 * sync_-prefixed session parameters itself. It binds the remaining parameters from same-named
 * columns of the change rows. Nothing else in the class runs after construction, so every command
 * and parameter must already match what the procedures expect.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Resources;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
using SFService;
using FirebirdSql.Data.FirebirdClient;

namespace SFService
{
    /// <summary>
    /// Adapter for the FolderApptItemItems_Ap_DFF0F5F4 table; all its commands call procedures
    /// ending in ADFF0F5F4, and its row shape is a key OOID plus OFolders and OItems references and
    /// three bookkeeping columns.
    /// </summary>
    public class FolderApptItemItems_Ap_DFF0F5F4SyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {

        /// <summary>
        /// Builds a fully configured adapter in one step; the provider can register it in its
        /// SyncAdapters collection right after construction.
        /// </summary>
        public FolderApptItemItems_Ap_DFF0F5F4SyncAdapter()
        {
            // The commands are set first, then the table name; the two calls touch separate
            // properties, so neither depends on the other having run.
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        /// <summary>
        /// Marked DebuggerNonUserCode so the debugger steps over this long, repetitive setup. No
        /// connection or transaction is set on any command here; the provider attaches its own
        /// before executing them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            // Insert applies a row the client created. Its non-session parameters carry every
            // column of the row so the procedure can write the complete record.
            this.InsertCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.InsertCommand.CommandText = "SP_INSERT_ADFF0F5F4";
            this.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // The parameter name without its @ must equal the column name in the change DataTable,
            // or the provider cannot bind the value. For a stored procedure, FirebirdClient passes
            // input parameters in the order they are added, so this order is also the argument
            // order.
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OFolders", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OItems", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // OOptimisticLockField, OSFLASTMODIFIED and OSYNC_SOURCE are declared as integer,
            // timestamp and integer. Any change to their column types must be mirrored here and in
            // the Update command below.
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Session parameter: the provider fills it with an integer hash of the client's id, so
            // the procedure can record or check which client made the change.
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // The provider reads @sync_row_count after the call: 0 marks the apply as failed and
            // raises a conflict, 1 means success. The procedure must therefore assign it.
            global::FirebirdSql.Data.FirebirdClient.FbParameter param_0 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            // Output direction is required so the value set by the procedure flows back into the
            // parameter. As an input it would never be read back.
            param_0.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(param_0);
            // Delete applies a client-side deletion. Only the key OOID is needed from the row,
            // plus the session values that govern conflict handling.
            this.DeleteCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.DeleteCommand.CommandText = "SP_DELETE_ADFF0F5F4";
            this.DeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // The provider sets @sync_force_write to true when it retries the delete after a
            // conflict was resolved in the client's favour. Otherwise it is false.
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            // The provider fills this with the anchor the client last received from the server. A
            // procedure can compare it with server changes made since then.
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter param_1 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            param_1.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(param_1);
            // Update applies a client-side edit. It carries the same row columns as Insert, in the
            // same order, plus the force-write flag and the last received anchor, like Delete.
            this.UpdateCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.UpdateCommand.CommandText = "SP_UPDATE_ADFF0F5F4";
            this.UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OFolders", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OItems", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // These two session parameters follow the row columns. Keeping the row columns first
            // lets Insert and Update share one argument prefix.
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter param_2 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            param_2.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(param_2);
            // Run when an update fails, to fetch the current server row for OOID so the conflict
            // can be reported and resolved with both versions.
            this.SelectConflictUpdatedRowsCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_ADFF0F5F4";
            this.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // The only input is the key, so the procedure is expected to return at most the one
            // server row with that OOID.
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // Run when the server row for a failed apply is gone, to fetch the deletion record
            // that explains the conflict.
            this.SelectConflictDeletedRowsCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_ADFF0F5F4";
            this.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // @OSFLASTMODIFIED is passed to the deleted-row lookup, which finds the removed server
            // row by its OOID alone.
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // The next three commands enumerate server changes to download. The provider runs
            // inserts, then updates, then deletes for each table, and every one gets the same
            // anchor window.
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_ADFF0F5F4";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // The provider passes the client's last received anchor as the lower bound and the
            // server's new anchor as the upper bound. For example, a row stamped between the two
            // is in this batch and is not sent again next time, when the new anchor becomes the
            // last one.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // Supplying the client id hash lets the procedure tell which client is asking, for
            // example to leave out rows whose change came from that same client.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Enumerates server rows changed in the anchor window; the result columns must match
            // the table schema the client holds.
            this.SelectIncrementalUpdatesCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_ADFF0F5F4";
            this.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Enumerates server-side deletions in the anchor window; the provider sends them to
            // the client as deleted rows keyed by OOID.
            this.SelectIncrementalDeletesCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_ADFF0F5F4";
            this.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
        }

        /// <summary>
        /// Also hidden from the debugger. It only names the table this adapter serves.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            // The provider pairs this adapter with the client's sync table by this exact name, so
            // it must equal the client-side table name character for character.
            base.TableName = "FolderApptItemItems_Ap_DFF0F5F4";
        }
    }
    
    /// <summary>
    /// Adapter for the FolderContactItemConta_FE4F38FC table, built exactly like the first one. Its
    /// procedures end in AFE4F38FC, and its two reference columns are OAppointments and OContacts.
    /// </summary>
    public class FolderContactItemConta_FE4F38FCSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {

        /// <summary>
        /// Same construction order as the first adapter: commands, then table name, with no
        /// dependency between the two steps.
        /// </summary>
        public FolderContactItemConta_FE4F38FCSyncAdapter()
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }

        /// <summary>
        /// Builds the nine commands for this table. Apart from the procedure suffix and the two
        /// reference parameters, the parameter lists and directions match the first adapter one for
        /// one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeCommands()
        {
            // Insert for the second table. The row parameters start with OAppointments and
            // OContacts, where the first adapter uses OFolders and OItems.
            this.InsertCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.InsertCommand.CommandText = "SP_INSERT_AFE4F38FC";
            this.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // These two names must equal the change table's column names. Positionally they must
            // also line up with the first two arguments of SP_INSERT_AFE4F38FC.
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OAppointments", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OContacts", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Same output row count as the first adapter: the procedure assigns 1 on success, and
            // 0 makes the provider treat the insert as a conflict.
            global::FirebirdSql.Data.FirebirdClient.FbParameter param_5 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            param_5.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(param_5);
            // Delete for the second table, keyed on OOID only, with the force-write flag and the
            // last received anchor supplied by the provider.
            this.DeleteCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.DeleteCommand.CommandText = "SP_DELETE_AFE4F38FC";
            this.DeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter param_6 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            param_6.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(param_6);
            // Update for the second table; its columns come in the same order as in its Insert,
            // and @sync_row_count is the last parameter.
            this.UpdateCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.UpdateCommand.CommandText = "SP_UPDATE_AFE4F38FC";
            this.UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OAppointments", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OContacts", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // As in the first adapter, the provider sets this to true only on a retry that must
            // overwrite the server row regardless of a conflict.
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", global::FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            global::FirebirdSql.Data.FirebirdClient.FbParameter param_7 = new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            param_7.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(param_7);
            // Fetches the current server row for a failed update, looked up by the key.
            this.SelectConflictUpdatedRowsCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_AFE4F38FC";
            this.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // Fetches the deletion record when a client change targets a row the server has
            // removed.
            this.SelectConflictDeletedRowsCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_AFE4F38FC";
            this.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", global::FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // This mirrors the first adapter's deleted-row lookup, which also gets a timestamp
            // alongside the key.
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // Download of server inserts for the second table, bounded by the same pair of anchors
            // and tagged with the client id hash.
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_AFE4F38FC";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Download of server updates for the second table; as with inserts, the window runs
            // from the last received anchor to the new one.
            this.SelectIncrementalUpdatesCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_AFE4F38FC";
            this.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Download of server deletions for the second table, closing the fixed inserts,
            // updates, deletes sequence the provider runs for each table.
            this.SelectIncrementalDeletesCommand = ((System.Data.IDbCommand)(new global::FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_AFE4F38FC";
            this.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", global::FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", global::FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
        }

        /// <summary>
        /// Names the table this second adapter serves.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeAdapterProperties()
        {
            // Must match the client's sync table name exactly; two adapters with the same name
            // would make the pairing ambiguous, which is why each carries its own suffix.
            base.TableName = "FolderContactItemConta_FE4F38FC";
        }
    }
}
