/*
 * Declares the abstract contract that each database engine layer implements. It covers
 * administrator and per-user credentials and connection strings, creating, backing up, restoring
 * and dropping databases, roles and grants, sync setup, logging, and paged reads of notes,
 * contacts, tasks and appointments. The protected fields give derived classes storage for the
 * administrator and user credentials and the database names.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAL
{
    /// <summary>
    /// What the program asks of a database engine. FirebirdServerDataLayer serves it; the legacy
    /// AccessFileDataLayer gives connection strings only.
    /// </summary>
    public abstract class DataLayer
    {
        /// <summary>
        /// Administrator credentials, used for server-wide work such as creating databases and
        /// users.
        /// </summary>
        protected string rootLogin;
        protected string rootPassword;
        /// <summary>
        /// Credentials and database of the user-level connection.
        /// </summary>
        protected string userLogin;
        protected string userPassword;
        protected string userDatabase;
        protected string databaseName;

        /// <summary>
        /// Tells whether the administrator credentials work; callers can check it before
        /// server-wide work.
        /// </summary>
        public abstract bool IsRootAccessOk { get; }
        public abstract string UserDatabase { get; }
        public abstract void SetRootCredentials(string rootLogin, string rootPassword);
        /// <summary>
        /// Each connection string exists in two variants, ISO 8859-1 and UTF-8, and the caller
        /// picks the character set.
        /// </summary>
        public abstract string GetRootConnectionString_ISO8859_1(string database);
        public abstract string GetRootConnectionString_UTF8(string database);
        public abstract void SetUserCredentials(string dbName, string userLogin, string userPassword);
        public abstract string GetUserConnectionString_ISO8859_1();
        public abstract string GetUserConnectionString_UTF8();
        public abstract void CreateDatabaseUser(string dbName, string dbUserLogin, string pwd);
        public abstract bool DatabasesExists(string database);
        public abstract bool CreateDatabase(string database);
        public abstract void CloseAllConnections();
        /// <summary>
        /// Returns the dropped keys' descriptors so that AddForeignKeys can re-create them
        /// afterwards; the two calls belong together around work that the keys would block.
        /// </summary>
        public abstract List<ForeignKeyDescriptor> DropAllForeignKeys();
        public abstract void AddForeignKeys(List<ForeignKeyDescriptor> fks);
        public abstract void BackupUserDatabase(string destinationPath);
        public abstract bool DropDatabase(string database);
        public abstract bool RestoreUserDatabase(string backupSource, string destinationDatabase);
        public abstract void MakeDbSyncFrameworkCompatible(bool isClientDb, string database);
        public abstract void DeleteAllTableData();
        public abstract string GetClientId();
        public abstract object GetSyncStats(bool single, string actingUser);
        public abstract void getIdHash();
        /// <summary>
        /// The range methods read one slice of rows between start and end, and the matching count
        /// methods give the total, so callers can page through notes, contacts or tasks.
        /// </summary>
        public abstract DataTable GetNotesByRange(int start, int end);
        public abstract int GetNoteItemCount();
        /// <summary>
        /// days bounds the appointments read, for single and recurring appointments alike.
        /// </summary>
        public abstract System.Data.DataTable GetSingleApptData(int days);
        public abstract void BackupNamedDatabase(string destinationPath, string dbName);
        public abstract System.Data.DataTable GetRecApptData(int days);
        public abstract void GrantAllTo(string userOrRole, string database);
        public abstract void AddUserToPimeroRole(string database, string dbUserLogin);
        public abstract void CreatePimeroRole(string database);
        public abstract void RegisterXPObjectType(string typeName, string assemblyName);
        public abstract System.Data.DataTable GetContactsByRange(int start, int end);
        public abstract int GetContactItemCount();
        public abstract DataTable GetTasksByRange(int start, int end);
        public abstract DataTable GetLogtable();
        public abstract bool DeleteLogtable();
        public abstract void SwitchLogging(bool loggingEnable);
        public abstract System.Data.DataTable GetContactsByRangeAndLetter(int start, int end, string letter);
        /// <summary>
        /// For the given user id, maps an int key to a list of strings.
        /// </summary>
        public abstract Dictionary<int, List<string>> GetFolderAccessMatrix(string userId);
        public abstract bool UpdateAnchorsInServerDB(string database);
        public abstract string GetDatabaseInfosForRestore(string database);
        public abstract void ChangeDatabaseGuid(string database);
        public abstract void ConvertStandAloneToServer(string database);
        public abstract int GetContactItemCountLetter(string letter);
        /// <summary>
        /// Reports through out parameters; the bool result tells whether the values could be read.
        /// </summary>
        public abstract bool GetDatabaseInfos(string database, out int syncItemCount, out DateTime sfLastModified);
    }
}
