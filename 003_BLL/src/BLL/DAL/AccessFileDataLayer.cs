/*
 * Implements the DataLayer contract for an Access database file opened through the Jet OLE DB 4.0
 * provider. Only two kinds of member do real work: credential storage and building the user
 * connection string. Every other operation throws NotImplementedException, so callers must not
 * send those operations to this layer. That covers root access, database and user creation, backup
 * and restore, foreign keys, synchronization, logging and the range queries. The root
 * connection-string methods return a fixed message text, and CloseAllConnections only writes a
 * trace entry. The intended order is SetUserCredentials first, then a GetUserConnectionString
 * method, which reads the stored password.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Microsoft.Win32;

using DevExpress.Xpo;
using System.Collections.Generic;
using DAL;

namespace BLL.DAL
{
    /// <summary>
    /// Communicates with and encapsulates database engine specific features
    /// </summary>
    /// <remarks>
    /// Based upon
    /// ms-help://MS.VSCC.v80/MS.MSDN.v80/MS.MSSDK.v1033.en/daoa/htm/daobyjetquickreferencece_entry.htm
    /// </remarks>
    public class AccessFileDataLayer : DataLayer
    {
        /// <summary>
        /// Reading this property throws rather than returning false, so code that probes root
        /// access before choosing a data layer gets an exception here.
        /// </summary>
        public override bool IsRootAccessOk
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Root credentials are not kept by this layer; the call throws instead of storing them.
        /// </summary>
        public override void SetRootCredentials(string rootLogin, string rootPassword)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns a human-readable message instead of a connection string, and ignores the
        /// database argument. The result cannot be used as a connection string.
        /// </summary>
        public override string GetRootConnectionString_ISO8859_1(string database)
        {
            return "AccessFileDataLayer::GetRootConnectionString() - Not supported.";
        }

        public override string GetRootConnectionString_UTF8(string database)
        {
            return "AccessFileDataLayer::GetRootConnectionString() - Not supported.";
        }

        /// <summary>
        /// Copies the three values into fields for later connection-string building. Nothing is
        /// validated, so null or empty values are stored as given.
        /// </summary>
        public override void SetUserCredentials(string dbName, string userLogin, string userPassword)
        {
            userDatabase = dbName;
            this.userLogin = userLogin;
            this.userPassword = userPassword;
        }

        /// <summary>
        /// Builds the string by plain concatenation. For example, databaseName "data.mdb" and
        /// password "pw" give "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=data.mdb;Jet
        /// OLEDB:Database Password=pw;". A null value concatenates as empty text.
        /// </summary>
        public override string GetUserConnectionString_ISO8859_1()
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
              + databaseName + ";Jet OLEDB:Database Password=" + userPassword + ";";
        }

        /// <summary>
        /// Produces exactly the same text as the ISO8859_1 variant; the encoding in the method name
        /// has no effect for this layer.
        /// </summary>
        public override string GetUserConnectionString_UTF8()
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
              + databaseName + ";Jet OLEDB:Database Password=" + userPassword + ";";
        }

        public override void CreateDatabaseUser(string dbName, string dbUserLogin, string pwd)
        {
            throw new NotImplementedException();
        }

        public override bool DatabasesExists(string database)
        {
            throw new NotImplementedException();
        }

        public override bool CreateDatabase(string database)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unlike the other unsupported members, this one does not throw, so callers can invoke it
        /// unconditionally. It only records a FailureAudit trace line.
        /// </summary>
        public override void CloseAllConnections()
        {
            Trace.Tracer.WriteLine("AccessFileDataLayer does not support CloseAllConnections() feature.", Trace.Tracer.MessageTypes.FailureAudit);
        }

        public override List<ForeignKeyDescriptor> DropAllForeignKeys()
        {
            throw new NotImplementedException();
        }

        public override void AddForeignKeys(List<ForeignKeyDescriptor> fks)
        {
            throw new NotImplementedException();
        }


        public override void BackupUserDatabase(string destinationPath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The getter throws, so the value stored by SetUserCredentials cannot be read back through
        /// this property.
        /// </summary>
        public override string UserDatabase
        {
            get { throw new NotImplementedException(); }
        }

        public override bool DropDatabase(string database)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Both static name helpers throw, so they cannot be used to prepare names for this layer.
        /// </summary>
        public static string MakeSafeUserName(string wildUserName)
        {
            throw new NotImplementedException();
        }

        public static string MakeSafeDatabaseName(string wildDatabaseName)
        {
            throw new NotImplementedException();
        }

        public override bool RestoreUserDatabase(string backupSource, string destinationDatabase)
        {
            throw new NotImplementedException();
        }

        public override void MakeDbSyncFrameworkCompatible(bool isClientDb, string database)
        {
            throw new NotImplementedException();
        }


        public override void DeleteAllTableData()
        {
            throw new NotImplementedException();
        }

        public override string GetClientId()
        {
            throw new NotImplementedException();
        }

        public override object GetSyncStats(bool single, string actingUser)
        {
            throw new NotImplementedException();
        }

        public override void getIdHash()
        {
            throw new NotImplementedException();
        }

        public override DataTable GetNotesByRange(int start, int end)
        {
            throw new NotImplementedException();
        }

        public override int GetNoteItemCount()
        {
            throw new NotImplementedException();
        }

        public override System.Data.DataTable GetSingleApptData(int days)
        {
            throw new NotImplementedException();
        }

        public override void BackupNamedDatabase(string destinationPath, string dbName)
        {
            throw new NotImplementedException();
        }

        public override System.Data.DataTable GetRecApptData(int days)
        {
            throw new NotImplementedException();
        }

        public override void GrantAllTo(string userOrRole, string database)
        {
            throw new NotImplementedException();
        }

        public override void AddUserToPimeroRole(string database, string dbUserLogin)
        {
            throw new NotImplementedException();
        }

        public override void CreatePimeroRole(string database)
        {
            throw new NotImplementedException();
        }

        public override void RegisterXPObjectType(string typeName, string assemblyName)
        {
            throw new NotImplementedException();
        }

        public override System.Data.DataTable GetContactsByRange(int start, int end)
        {
            throw new NotImplementedException();
        }

        public override int GetContactItemCount()
        {
            throw new NotImplementedException();
        }

        public override DataTable GetTasksByRange(int start, int end)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetLogtable()
        {
            throw new NotImplementedException();
        }

        public override bool DeleteLogtable()
        {
            throw new NotImplementedException();
        }

        public override void SwitchLogging(bool loggingEnable)
        {
            throw new NotImplementedException();
        }

        public override System.Data.DataTable GetContactsByRangeAndLetter(int start, int end, string letter)
        {
            throw new NotImplementedException();
        }

        public override Dictionary<int, List<string>> GetFolderAccessMatrix(string userId)
        {
            throw new NotImplementedException();
        }

        public override bool UpdateAnchorsInServerDB(string database)
        {
            throw new NotImplementedException();
        }

        public override string GetDatabaseInfosForRestore(string database)
        {
            throw new NotImplementedException();
        }

        public override void ChangeDatabaseGuid(string database)
        {
            throw new NotImplementedException();
        }

        public override void ConvertStandAloneToServer(string database)
        {
            throw new NotImplementedException();
        }

        public override int GetContactItemCountLetter(string letter)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before either out parameter is assigned, so callers receive no counts or dates.
        /// </summary>
        public override bool GetDatabaseInfos(string database, out int syncItemCount, out DateTime sfLastModified)
        {
            throw new NotImplementedException();
        }
    }
}
