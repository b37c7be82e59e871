/*
 * Configures a Sync Framework server-side adapter that maps the FolderContactItem table onto
 * Firebird stored procedures. The constructor builds every command once and then sets the table
 * name. A server sync provider later picks the adapter by that table name and attaches its own
 * connection and transaction. It fills parameters by name from change rows and from its session
 * values, then runs the commands. Uploaded changes go through the insert, update and delete
 * procedures, and a zero @sync_row_count output sends the row to the two conflict procedures.
 * Downloads run the three incremental procedures over an anchor window.
 */
using System;
using System.Data;
using System.Diagnostics;
using Microsoft.Synchronization.Data.Server;

namespace SFService
{
    /// <summary>
    /// Holds only command configuration: all data flows through the base SyncAdapter command
    /// properties. Adding or renaming a contact column therefore means editing the insert and
    /// update parameter lists here together with the matching procedure signatures.
    /// </summary>
    public class FolderContactItemSyncAdapter : SyncAdapter
    {
        /// <summary>
        /// Both setup steps must finish before the adapter is handed to a provider, because the
        /// provider reads TableName and the command properties when a session starts; the order
        /// between the two steps carries no data dependence.
        /// </summary>
        public FolderContactItemSyncAdapter() 
        {
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        /// <summary>
        /// The attribute makes the debugger treat the method as non-user code and step over it, so
        /// inspecting the setup needs an explicit breakpoint inside.
        /// </summary>
        [DebuggerNonUserCode()]
        private void InitializeCommands() {
            // The command gets no connection or transaction here; the provider assigns them before
            // each execution, so the adapter never opens the database itself. The cast is needed
            // because the base class exposes every command as IDbCommand.
            this.InsertCommand = ((IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.InsertCommand.CommandText = @"SP_INSERT_FolderContactItem";
            // With CommandType.StoredProcedure the Firebird client builds the procedure call from
            // the name and the input parameters in collection order. The order of the Add calls
            // below has to line up with the procedure's declared inputs.
            this.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // Each row parameter's name minus the @ is a column of the change rows, and the
            // provider copies the row value into the parameter of that name. A misspelled name
            // compiles fine but gets no row value at run time.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAnniversary", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAssistantName", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OBirthday", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OBusinessAddressCity", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OBusinessAddressCountry", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OBusinessAddressPostOfficeBox", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OBusinessAddressPostalCode", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OBusinessAddressState", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OBusinessAddressStreet", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OChildren", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OCompanyName", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OCustomerID", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODepartment", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OEmail1Address", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OEmail2Address", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OEmail3Address", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OFacebookId", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OFirstname", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            // The only Integer field among the contact data, so the row value must convert to a
            // 32-bit integer when the procedure runs.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OGender", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OHobby", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OHomeAddressCity", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OHomeAddressCountry", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OHomeAddressPostOfficeBox", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OHomeAddressPostalCode", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OHomeAddressState", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OHomeAddressStreet", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OJobTitle", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OLanguage", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OLastname", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OLinkedinId", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OMiddlename", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            // The row key, typed fixed-length Char rather than VarChar. It appears in insert,
            // update, delete and both conflict commands, so its name and type must stay identical
            // across all five.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOfficeLocation", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOtherAddressCity", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOtherAddressCountry", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOtherAddressPostOfficeBox", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOtherAddressPostalCode", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOtherAddressState", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOtherAddressStreet", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            // The only binary field in the contact, sent as raw bytes rather than text.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPicture", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            // A TimeStamp column sent with every insert and update; the deleted-rows conflict
            // query also receives it alongside the key.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSalutation", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSpouse", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSuffix", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OTitle", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OTwitterId", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OWebPage", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            // Not a row column but a session value: the provider fills it with an integer hash of
            // the calling client's id. Insert takes only this session value, while update and
            // delete also take force-write and the last received anchor.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // After execution the provider reads this count. A 0 means the insert was not applied,
            // and the row goes into conflict handling. For example, a procedure that finds the key
            // already present and writes nothing returns 0.
            FirebirdSql.Data.FirebirdClient.FbParameter InsertCommand_sync_row_count = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            // Without Output direction the value set by the procedure would never come back into
            // the parameter, and the provider could not tell an applied row from a skipped one.
            InsertCommand_sync_row_count.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(InsertCommand_sync_row_count);
            // Delete binds only the key from the row; every other input is a session value
            // supplied by the provider.
            this.DeleteCommand = ((IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.DeleteCommand.CommandText = @"SP_DELETE_FolderContactItem";
            this.DeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // The provider passes false on the first attempt and true when conflict resolution
            // retries the write with force. This lets a procedure bypass its concurrency check
            // only on that retry.
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            // The anchor from this client's previous download. A server row changed after it has
            // not been seen by the client. For example, a last anchor of 10:00 and a server edit
            // at 10:03 let the procedure detect the clash and return a count of 0.
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Read back the same way as the insert count; 0 makes the provider look up the
            // server's version of the row through the conflict commands.
            FirebirdSql.Data.FirebirdClient.FbParameter DeleteCommand_sync_row_count = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            DeleteCommand_sync_row_count.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(DeleteCommand_sync_row_count);
            // Update binds the same row columns in the same order as insert. In place of insert's
            // lone client hash it appends force-write, the last received anchor and the client
            // hash. Keep both lists in step when adding a column.
            this.UpdateCommand = ((IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.UpdateCommand.CommandText = @"SP_UPDATE_FolderContactItem";
            this.UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAnniversary", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OAssistantName", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OBirthday", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OBusinessAddressCity", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OBusinessAddressCountry", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OBusinessAddressPostOfficeBox", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OBusinessAddressPostalCode", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OBusinessAddressState", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OBusinessAddressStreet", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OChildren", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OCompanyName", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OCustomerID", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODepartment", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OEmail1Address", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OEmail2Address", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OEmail3Address", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OFacebookId", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OFirstname", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OGender", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OHobby", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OHomeAddressCity", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OHomeAddressCountry", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OHomeAddressPostOfficeBox", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OHomeAddressPostalCode", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OHomeAddressState", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OHomeAddressStreet", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OJobTitle", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OLanguage", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OLastname", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OLinkedinId", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OMiddlename", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            // Within the update, @OOID is the value that identifies the target row; the other row
            // parameters carry its new contents.
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOfficeLocation", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOtherAddressCity", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOtherAddressCountry", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOtherAddressPostOfficeBox", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOtherAddressPostalCode", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOtherAddressState", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOtherAddressStreet", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OPicture", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSalutation", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSpouse", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSuffix", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OTitle", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OTwitterId", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OWebPage", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            // Session inputs follow the row columns and precede the output, mirroring the delete
            // command's tail so update and delete share one concurrency pattern.
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // As with insert and delete, the count is the only signal the provider gets about
            // whether the update landed; a procedure that never sets it leaves the provider unable
            // to detect conflicts.
            FirebirdSql.Data.FirebirdClient.FbParameter UpdateCommand_sync_row_count = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            UpdateCommand_sync_row_count.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(UpdateCommand_sync_row_count);
            // The provider runs this after a write reports a zero count, using the failing row's
            // key. Rows it returns are taken as the server's conflicting current version.
            this.SelectConflictUpdatedRowsCommand = ((IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectConflictUpdatedRowsCommand.CommandText = @"SP_CONUPD_FolderContactItem";
            this.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // Bound from the failing row's OOID column, so its Char type must match the key
            // parameter of the write commands.
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // Queries the server's deleted rows for the failing row, so a client update that meets
            // a server-side delete can be recognised.
            this.SelectConflictDeletedRowsCommand = ((IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectConflictDeletedRowsCommand.CommandText = @"SP_CONDEL_FolderContactItem";
            this.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // Besides the key, this query receives the row's OSFLASTMODIFIED timestamp from the
            // change being applied.
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // Download queries bind no row columns, only the anchor window and the client hash.
            // The provider passes the previous session's new anchor as the last anchor and a
            // freshly captured anchor as the new one. Consecutive sessions thus cover adjacent
            // windows: a first run up to T1, then T1 to T2, and so on.
            this.SelectIncrementalInsertsCommand = ((IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = @"SP_INCINS_FolderContactItem";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // Both anchors are typed TimeStamp, so the anchor values the provider supplies for
            // this table must be timestamps; a numeric version anchor would fail to convert.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // The client hash lets the procedure tell which client is downloading, for instance to
            // leave out rows that client uploaded itself.
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Takes the same three inputs in the same order as the inserts query, so all three
            // download procedures share one signature.
            this.SelectIncrementalUpdatesCommand = ((IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalUpdatesCommand.CommandText = @"SP_INCUPD_FolderContactItem";
            this.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Completes the download set with the same window and client hash; each change is
            // returned by the query that matches its kind.
            this.SelectIncrementalDeletesCommand = ((IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalDeletesCommand.CommandText = @"SP_INCDEL_FolderContactItem";
            this.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
        }
        [DebuggerNonUserCode()]
        private void InitializeAdapterProperties() {
            // The provider matches adapters to requested tables by this name, which must also
            // match the DataTable it fills with changes. A mismatch means this adapter is never
            // used for the client's FolderContactItem table.
            this.TableName = "FolderContactItem";
        }
    }
}
