/*
 * Implements the Firebird back end of the DataLayer. It locates the server tools, builds
 * connection strings, and creates databases, logins and the PIMEROROLE role. It also runs gbak
 * backups and restores, converts databases for the sync framework, and imports older MDB or FDB
 * databases row by row. Finally it serves the list, count, calendar, reminder, notification and
 * folder-access queries. Almost every method opens its own FbConnection, runs literal SQL and
 * closes the connection in finally. Shared state is the credentials from the constructor and the
 * Set...Credentials methods, the session strings in static fields, the cached sync hash, and the
 * lookup tables ImportDatabase fills for ImportTable and ImportRow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Windows.Forms;
using BLL; 
using BLL.SyncClient;
using BLL.Trace;
using BLL.Views;
using FirebirdSql.Data.FirebirdClient;

namespace DAL
{
    /// <summary>
    /// This supports the Firebird SQL Database as backend.
    /// </summary>
    public class FirebirdServerDataLayer : DataLayer
    {
        /// <summary>
        /// Culture passed together with sqlDateFormat and sqlDateTimeFormat whenever a DateTime is
        /// written into SQL text. Pinning one culture keeps the separators in those literals the
        /// same whatever culture the user runs.
        /// </summary>
        private CultureInfo germanDateInfo;
        
        /// <summary>
        /// Defaults that the constructor copies into rootLogin, rootPassword and userPassword.
        /// SetRootCredentials and SetUserCredentials later replace them on a single instance.
        /// </summary>
        public static string DefaulRootLogin = "sysdba";
        public static string DefaulRootPass = "masterkey";
        public static string DefaulUserPass = "userkey";

        /// <summary>
        /// Static fields, so every instance shares the strings the most recently constructed
        /// instance read from App.LoginSession. GetUserConnectionString_UTF8 hands
        /// DbConnectionString back unchanged.
        /// </summary>
        private static string DbConnectionString;
        private static string SfConnectionString;

        /// <summary>
        /// Service name that IsInstallationOk, IsDBMSRunning and WaitForDatabaseServer pass to
        /// ServiceController.
        /// </summary>
        private static string ServiceName = "FirebirdServerDefaultInstance";

        /// <summary>
        /// Patterns for date literals built into SQL. The minute pattern drops seconds, so 14:37:45
        /// is sent as 14:37. A &gt;= comparison against such a literal therefore also takes in rows
        /// from earlier in that same minute.
        /// </summary>
        private string sqlDateFormat = "yyyy-MM-dd";
        private string sqlDateTimeFormat = "yyyy-MM-dd HH:mm";

        #region installation housekeeping
        /// <summary>
        /// This is the path to the Firebirds main folder
        /// which takes alle ther files needed by the DBMS
        /// server.
        /// </summary>
        public static string ServerPath
        {
            get
            {
                // determine program files path on 64bit systems
                string programfiles = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                // ProgramFiles(x86) is set only on 64-bit Windows, so there the 32-bit program
                // folder is chosen. Elsewhere the variable is null and the ordinary Program Files
                // folder is used.
                if (programfiles == null) programfiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                return Path.Combine(programfiles, @"Firebird\Firebird_2_1");
            }
        }

        /// <summary>
        /// This is the path to the Firebirds sever gsec.exe,
        /// a tool needed to manage the DBMS server.
        /// </summary>
        public static string GsecPath
        {
            get
            {
                // On Unix the tools are fixed system paths. On Windows they sit in the bin folder
                // below ServerPath.
                if (OnUnix) return "/usr/bin/gsec";
                return Path.Combine(ServerPath, @"bin\gsec.exe");
            }
        }

        /// <summary>
        /// This is the path to Firebirds server backup/restore tool gbak.exe
        /// </summary>
        public static string GbakPath
        {
            get
            {
                if (OnUnix) return "/usr/bin/gbak";
                return Path.Combine(ServerPath, @"bin\gbak.exe");
            }
        }

        /// <summary>
        /// This is the path to the Firebirds username-password store
        /// which is security2.fdb.
        /// </summary>
        public static string SecurityFdbPath
        {
            get
            {
                // CreateDatabaseUser passes this path to gsec, addressed through the local server.
                // Windows keeps security2.fdb directly in ServerPath.
                if (OnUnix) return "/var/lib/firebird/3.0/system/security3.fdb";
                return Path.Combine(ServerPath, "security2.fdb");
            }
        }

        /// <summary>
        /// This is the path to the Firebirds alias mapping conf file which
        /// ensures that queries to certain codewords are mapped to files
        /// on the disk.
        /// </summary>
        public static string AliasesPath
        {
            get
            {
                // On Unix the alias mapping is databases.conf; on Windows it is aliases.conf
                // beside the server files.
                if (OnUnix) return "/etc/firebird/3.0/databases.conf";
                return Path.Combine(ServerPath, "aliases.conf");
            }
        }

        /// <summary>
        /// On Linux the paths above are those of Debian's Firebird 3 (packages firebird3.0-server
        /// and firebird3.0-utils).
        /// </summary>
        private static bool OnUnix
        {
            // True wherever the runtime reports PlatformID.Unix. Every path property above
            // switches on it.
            get { return Environment.OSVersion.Platform == PlatformID.Unix; }
        }
        #endregion

        /// <summary>
        /// Sets the default credentials and the culture, then requires an App.LoginSession holding
        /// both connection strings. Each missing piece throws before the static strings are
        /// assigned, so a failed construction leaves the values of an earlier instance in place.
        /// </summary>
        public FirebirdServerDataLayer()
        {
            rootLogin = DefaulRootLogin;
            rootPassword = DefaulRootPass;
            userPassword = DefaulUserPass;
            germanDateInfo = new CultureInfo("de-DE");
            if (App.LoginSession == null)
            {
                throw new Exception("FirebirdServerDataLayer::FirebirdServerDataLayer() - No LoginSession.");
            }
            if (string.IsNullOrEmpty(App.LoginSession.DbConnectionString))
            {
                throw new Exception("FirebirdServerDataLayer::FirebirdServerDataLayer() - No DbConnectionString.");
            }
            if (string.IsNullOrEmpty(App.LoginSession.SfConnectionString))
            {
                throw new Exception("FirebirdServerDataLayer::FirebirdServerDataLayer() - No SfConnectionString.");
            }
            DbConnectionString = App.LoginSession.DbConnectionString;
            SfConnectionString = App.LoginSession.SfConnectionString;
        }

        /// <summary>
        /// Set administration credentials.
        /// </summary>
        /// <param name="rootLogin"></param>
        /// <param name="rootPassword"></param>
        public override void SetRootCredentials(string rootLogin, string rootPassword)
        {
            // Later root connection strings, and the gsec and gbak command lines, are built from
            // these two fields.
            this.rootLogin = rootLogin;
            this.rootPassword = rootPassword;
        }

        /// <summary>
        /// Set user credentials.
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="login"></param>
        /// <param name="password"></param>
        public override void SetUserCredentials(string dbName, string login, string password)
        {
            // userDatabase is what UserDatabase returns. GrantAllTo, DropAllForeignKeys,
            // AddForeignKeys, DeleteAllTableData and BackupUserDatabase all work on it.
            this.userDatabase = dbName;
            this.userLogin = login;
            this.userPassword = password;
        }

        /// <summary>
        /// Return connection string with character set ISO8859_1
        /// - used for the phone an for backup functions
        /// </summary>
        /// <returns></returns>
        public override string GetUserConnectionString_ISO8859_1()
        {
            // Built from the values given to SetUserCredentials. The result always connects
            // locally through the PIMEROROLE role with the ISO8859_1 character set.
            string ret = string.Format(
                "XpoProvider=Firebird;" +
                 "User={0};" +
                 "Password={1};" +
                 "Database={2};" +
                 "DataSource=127.0.0.1;" +
                 "Role=PIMEROROLE;" +
                 "ServerType=0;" +
                 "Charset=ISO8859_1",
                userLogin,
                userPassword,
                userDatabase
                );

            return ret;
        }

        public override string GetUserConnectionString_UTF8()
        {
            // Returns the session string read in the constructor, not one assembled from userLogin
            // and userPassword. SetUserCredentials therefore has no effect on it.
            return DbConnectionString;
        }

        public override string GetRootConnectionString_ISO8859_1(string database)
        {
            // Same layout as the user string, but with the root login and a caller-chosen
            // database. GetImportDbConnection picks it for import files that have no DBVERSION
            // column.
            string ret = string.Format(
                "XpoProvider=Firebird;" +
                 "User={0};" +
                 "Password={1};" +
                 "Database={2};" +
                 "DataSource=127.0.0.1;" +
                 "Role=PIMEROROLE;" +
                 "ServerType=0;" +
                 "Charset=ISO8859_1",
                rootLogin,
                rootPassword,
                database
                );

            return ret;
        }

        public override string GetRootConnectionString_UTF8(string database)
        {
            // UTF8 variant with the root login. Creation, dropping, grants, key changes,
            // conversions and the import target all connect through it.
            string ret = string.Format(
                "XpoProvider=Firebird;" +
                 "User={0};" +
                 "Password={1};" +
                 "Database={2};" +
                 "DataSource=127.0.0.1;" +
                 "Role=PIMEROROLE;" +
                 "ServerType=0;" +
                 "Charset=UTF8",
                rootLogin,
                rootPassword,
                database
                );

            return ret;
        }

        /// <summary>
        /// Checks the existence of Gsec.exe and the
        /// Firebird server.
        /// </summary>
        public static bool IsInstallationOk
        {
            get
            {
                try
                {
                    // what we need to have is Gsec.exe (the management utility)
                    if (!File.Exists(GsecPath))
                    {
                        // Without gsec no logins can be created, so the check fails before the
                        // service is even looked at.
                        Tracer.WriteLine("Firebirds Admin Tool 'gsec.exe' not found!", Tracer.MessageTypes.Error);
                        return false;
                    }

                    // check if the DBMS is at least registered
                    ServiceController controller = new ServiceController(ServiceName);
                    // Constructing a ServiceController does not contact the service. Reading
                    // Status does, and it throws when no service of that name is installed; the
                    // catch turns that into false.
                    controller.Status.ToString();

                    return true;
                }
                catch (Exception ex)
                {
                    Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.FailureAudit);
                    return false;
                }

            }
        }

        /// <summary>
        /// Checks whether the server process is running.
        /// </summary>
        public static bool IsDBMSRunning
        {
            get
            {
                try
                {
                    // check if the DBMS is at least registered
                    ServiceController controller = new ServiceController(ServiceName);
                    // Any state other than Running, StartPending included, gives false. A missing
                    // service is logged and also gives false.
                    return controller.Status == ServiceControllerStatus.Running;
                }
                catch (Exception ex)
                {
                    Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.FailureAudit);
                    return false;
                }
            }
        }

        /// <summary>
        /// Directs the calling thread to wait for the server to get ready.
        /// </summary>
        /// <returns>false if an error occurred, true if finally the server has its
        /// status Running</returns>
        public static bool WaitForDatabaseServer()
        {
            try
            {
                // Blocks the caller for up to one minute. If Running is not reached in that time,
                // WaitForStatus throws a timeout exception that lands in the last catch and yields
                // false.
                ServiceController controller = new ServiceController(ServiceName);
                if (controller != null)
                {

                    // waits at most TimeSpan for Running state of the server
                    controller.WaitForStatus(ServiceControllerStatus.Running,TimeSpan.FromMinutes(1));
                    return true;
                }

                Tracer.WriteLine("FirebirdServerDataLayer::WaitForDatabaseServer() - serviceController is null", Tracer.MessageTypes.Error);
                return false;
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is NotImplementedException)
            {
                // NotImplementedException: no service controller (Mono on Linux), the server runs on its own.
                Tracer.WriteLine("Cannot execute WaitForDatabaseServer(): " + ex.Message, Tracer.MessageTypes.Warning);
                // InvalidOperationException, raised for instance when the named service does not
                // exist, is logged as a warning and reported as success. Callers then go on as if
                // the server were ready.
                return true;
            }
            catch (Exception ex)
            {
                // Any other failure, the one-minute timeout included, is logged and gives false.
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.FailureAudit);
                return false;
            }
        }

        /// <summary>
        /// Checks administration rights with username and password.
        /// </summary>
        public override bool IsRootAccessOk
        {
            get
            {
                try
                {
                    return true;
                }
                catch (Exception ex)
                {
                    Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.FailureAudit);
                    return false;
                }
            }
        }

        /// <summary>
        /// Checks, whether a user database already exists.
        /// </summary>
        /// <returns>True if a Firebird database exists with the given Filename and Data Source.</returns>
        public override bool DatabasesExists(string database)
        {
            try
            {
                // Only tests the string as a path on this machine. A name that is not a local file
                // path gives false, and exceptions from File.Exists are logged and also give
                // false.
                return File.Exists(database);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.FailureAudit);
                return false;
            }
        }

        /// <summary>
        /// Create the specified database. A user database file has extension FDB.
        /// </summary>
        /// <returns>True if database will be created successfully (or already exists), false otherwise.</returns>
        public override bool CreateDatabase(string database)
        {
            try
            {
                // close everything to prevent an io error
                CloseAllConnections();

                string rootConnectionString = GetRootConnectionString_UTF8(database);
                Tracer.WriteLine("Create new db with: " + database, Tracer.MessageTypes.Information);
                // overwrite: true replaces a file of the same name, so a database that already
                // existed also yields true, with its former content gone.
                FbConnection.CreateDatabase(rootConnectionString, overwrite: true);

                // CreatePimeroRole logs its own errors and never rethrows, so a failed CREATE ROLE
                // still lets this method return true.
                CreatePimeroRole(database);
                
                return true;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.FailureAudit);
                return false;
            }
        }

        /// <summary>
        /// Connects as root, creates PIMEROROLE and grants it the DDL privileges listed below. Any
        /// failure is logged and not rethrown, and the finally block always closes the connection.
        /// </summary>
        public override void CreatePimeroRole(string database)
        {
            FbConnection fbcon = null;

            try
            {
                string rootConnectionString = GetRootConnectionString_UTF8(database);
                string cmd = "CREATE ROLE PIMEROROLE";
                fbcon = new FbConnection(rootConnectionString);
                fbcon.Open();
                FbCommand createRoleCommand = new FbCommand(cmd, fbcon);
                createRoleCommand.ExecuteNonQuery();
                // Firebird 3 lets only the owner create objects unless granted: the role's users
                // make the schema (XPO) and the sync objects.
                foreach (string ddl in new string[] { "CREATE TABLE", "ALTER ANY TABLE", "CREATE SEQUENCE", "ALTER ANY SEQUENCE", "CREATE PROCEDURE" })
                {
                    // Each GRANT has its own try, so a statement the server rejects is logged as a
                    // warning and the remaining grants still run.
                    try { new FbCommand("GRANT " + ddl + " TO ROLE PIMEROROLE", fbcon).ExecuteNonQuery(); }
                    catch (FbException ex) { Tracer.WriteLine(ex.Message, Tracer.MessageTypes.Warning); }
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.FailureAudit);
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public override void CreateDatabaseUser(string database, string dbUserLogin, string pwd)
        {
            try
            {
                // launch process
                Process gsec = new Process();
                gsec.StartInfo.FileName = GsecPath;
                gsec.StartInfo.CreateNoWindow = true;
                gsec.StartInfo.RedirectStandardError = true;
                gsec.StartInfo.RedirectStandardOutput = true;
                gsec.StartInfo.UseShellExecute = false;
                // The first run deletes the login from the security database so that the following
                // -add does not meet an existing account. Its exit code is never read, so deleting
                // a login that does not exist causes no harm.
                gsec.StartInfo.Arguments =
                    "-database \"127.0.0.1:" + SecurityFdbPath + "\" " +
                    "-user " + QuoteArgument(rootLogin) + " -password " + QuoteArgument(rootPassword) + " " +
                    "-del " + QuoteArgument(dbUserLogin);
                // One Process object is started twice. WaitForExit makes sure the delete has ended
                // before the add begins.
                gsec.Start();
                gsec.WaitForExit();

                // The second run creates the login with password pwd and passes the -role switch
                // as given.
                gsec.StartInfo.Arguments =
                    "-database \"127.0.0.1:" + SecurityFdbPath + "\" " +
                    "-user " + QuoteArgument(rootLogin) + " -password " + QuoteArgument(rootPassword) + " " +
                    "-role PIMEROROLE " +
                    "-add " + QuoteArgument(dbUserLogin) + " " +
                    "-pw " + QuoteArgument(pwd);
                gsec.Start();
                gsec.WaitForExit();

                // Only the second run's exit code reaches the log. Exceptions are logged and not
                // rethrown, so the caller gets no failure signal.
                Tracer.WriteLine("FirebirdServerDataLayer::CreateDatabaseUser() exited with " + gsec.ExitCode, Tracer.MessageTypes.Information);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// Wraps a value in quotes so that it reaches the started tool as one single argument.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // A null value becomes an empty quoted pair, so the tool still sees an argument in
            // that position.
            if (value == null) value = "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder("\"");
            // Backslashes are counted, not copied at once, because their meaning depends on what
            // follows. Before a quote they must be doubled and the quote escaped; elsewhere they
            // stay literal. These are the rules the standard Windows argument parser applies when
            // it splits a command line.
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    // Example: for a\"b the single pending backslash becomes three, giving a\\\"b
                    // inside the quotes, which the parser reads back as a\"b.
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    // Backslashes not followed by a quote are literal to the parser, so they are
                    // written back unchanged, as in C:\dir.
                    sb.Append('\\', backslashes);
                }
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled because the closing quote follows them. C:\dir\
            // becomes "C:\dir\\", which the parser reads back as C:\dir\ instead of treating the
            // last backslash as an escaped quote.
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        public override void AddUserToPimeroRole(string database, string dbUserLogin)
        {
            try
            {
                // Grants the role inside the given database; CreateDatabaseUser only manages the
                // server-wide login. The login name is inserted unquoted, so Firebird reads it in
                // upper case, as it does every unquoted identifier.
                string cmd = "GRANT PIMEROROLE TO " + dbUserLogin;
                FbConnection fbcon = new FbConnection(GetRootConnectionString_UTF8(database));
                fbcon.Open();
                FbCommand grantRoleCommand = new FbCommand(cmd, fbcon);
                grantRoleCommand.ExecuteNonQuery();
                fbcon.Close();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// Grants all system rights to a user or a role
        /// </summary>
        /// <param name="userOrRole"></param>
        /// <param name="database"></param>
        public override void GrantAllTo(string userOrRole, string database)
        {
            FbConnection fbcon = null;

            try
            {
                string connStr = "";

                // When SetUserCredentials has set a database, that database is used and the
                // argument is ignored. The argument decides only while userDatabase is null.
                if (UserDatabase != null)
                {
                    connStr = GetRootConnectionString_UTF8(UserDatabase);
                }
                else
                {
                    // use the one by parameter
                    connStr = GetRootConnectionString_UTF8(database);
                }

                fbcon = new FbConnection(connStr);
                fbcon.Open();

                // query tables and grant all
                string cmdRelations = "SELECT  r.rdb$relation_name AS TABLENAME,  r.rdb$system_flag FROM rdb$relations r";
                // rdb$relations lists every relation. Names containing '$' are the server's own
                // and are skipped by the check below.
                FbCommand relationsCommand = new FbCommand(cmdRelations, fbcon);
                FbDataReader grid = relationsCommand.ExecuteReader();

                while (grid.Read())
                {
                    string str = string.Concat(grid["TABLENAME"]);
                    if (!str.Contains("$"))
                    {
                        // Relation names come from a blank-padded CHAR column. Trimming is
                        // required because a quoted identifier must match exactly.
                        str = str.Trim();

                        {
                            // Quoting keeps the mixed-case table names. userOrRole stays unquoted
                            // and is read in upper case.
                            string cmd = string.Format("GRANT ALL ON \"{0}\" TO {1}", str, userOrRole);
                            FbCommand grantCommand = new FbCommand(cmd, fbcon);
                            grantCommand.ExecuteNonQuery();
                        }
                    }
                }

                // query procedures and grant execute rights
                cmdRelations = "SELECT  r.rdb$procedure_name AS PROCEDURENAME FROM rdb$procedures r";
                // Every non-system stored procedure receives EXECUTE in the same way, through a
                // second catalog query on the same connection.
                relationsCommand = new FbCommand(cmdRelations, fbcon);
                grid = relationsCommand.ExecuteReader();

                while (grid.Read())
                {
                    string str = string.Concat(grid["PROCEDURENAME"]);
                    if (!str.Contains("$"))
                    {
                        str = str.Trim();

                        string cmd = string.Format("GRANT EXECUTE ON PROCEDURE \"{0}\" TO {1}", str, userOrRole);
                        FbCommand grantCommand = new FbCommand(cmd, fbcon);
                        grantCommand.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                // Logged and rethrown, unlike most maintenance methods here, so a failing grant
                // stops ConvertStandAloneToServer.
                throw;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public override void CloseAllConnections()
        {
            // Empties the client's connection pools so that pooled connections no longer hold a
            // database file open. CreateDatabase calls it before overwriting a file.
            FbConnection.ClearAllPools();
        }

        public override List<ForeignKeyDescriptor> DropAllForeignKeys()
        {
            FbConnection fbcon = null;

            try
            {
                // Works as root on the database set through SetUserCredentials.
                string connStr = GetRootConnectionString_UTF8(UserDatabase);
                fbcon = new FbConnection(connStr);
                fbcon.Open();

                // retrieve all foreign keys
                List<ForeignKeyDescriptor> fkeys = new List<ForeignKeyDescriptor>();
                // Joins index segments to their constraints and to the segments of the referenced
                // unique constraint. This yields one row per key column, with the referencing and
                // referenced table and field. FIELD_POSITION is made 1-based.
                string cmdSql = "SELECT " 
                    + "RC.RDB$CONSTRAINT_NAME AS CONSTRAINT_NAME, " 
                    + "I.RDB$RELATION_NAME AS TABLE_NAME, "
                    + "S.RDB$FIELD_NAME AS FIELD_NAME, "
                    + "I.RDB$DESCRIPTION AS DESCRIPTION, "
                    + "RC.RDB$DEFERRABLE AS IS_DEFERRABLE, "
                    + "RC.RDB$INITIALLY_DEFERRED AS IS_DEFERRED, "
                    + "REFC.RDB$UPDATE_RULE AS ON_UPDATE, "
                    + "REFC.RDB$DELETE_RULE AS ON_DELETE, "
                    + "REFC.RDB$MATCH_OPTION AS MATCH_TYPE, "
                    + "I2.RDB$RELATION_NAME AS REFERENCES_TABLE, "
                    + "S2.RDB$FIELD_NAME AS REFERENCES_FIELD, "
                    + "(S.RDB$FIELD_POSITION + 1) AS FIELD_POSITION "
                    + "FROM RDB$INDEX_SEGMENTS S "
                    + "LEFT OUTER JOIN RDB$INDICES I ON (I.RDB$INDEX_NAME = S.RDB$INDEX_NAME) "
                    + "LEFT OUTER JOIN RDB$RELATION_CONSTRAINTS RC ON (RC.RDB$INDEX_NAME = S.RDB$INDEX_NAME) "
                    + "LEFT OUTER JOIN RDB$REF_CONSTRAINTS REFC ON (RC.RDB$CONSTRAINT_NAME = REFC.RDB$CONSTRAINT_NAME) "
                    + "LEFT OUTER JOIN RDB$RELATION_CONSTRAINTS RC2 ON (RC2.RDB$CONSTRAINT_NAME = REFC.RDB$CONST_NAME_UQ) "
                    + "LEFT OUTER JOIN RDB$INDICES I2 ON (I2.RDB$INDEX_NAME = RC2.RDB$INDEX_NAME) "
                    + "LEFT OUTER JOIN RDB$INDEX_SEGMENTS S2 ON (I2.RDB$INDEX_NAME = S2.RDB$INDEX_NAME) "
                    + "WHERE RC.RDB$CONSTRAINT_TYPE = 'FOREIGN KEY' ORDER BY S.RDB$FIELD_POSITION";

                FbCommand foreignKeysCommand = new FbCommand(cmdSql, fbcon);
                FbDataReader grid = foreignKeysCommand.ExecuteReader();

                while (grid.Read())
                {
                    ForeignKeyDescriptor fk = new ForeignKeyDescriptor();
                    // string.Concat turns DBNull into an empty string, so a null value such as
                    // DESCRIPTION becomes "" after Trim instead of throwing.
                    fk.constraint_name = string.Concat(grid["constraint_name"]).Trim();
                    fk.description = string.Concat(grid["description"]).Trim();
                    fk.field_name = string.Concat(grid["field_name"]).Trim();
                    fk.field_position = string.Concat(grid["field_position"]).Trim();
                    fk.is_deferrable = string.Concat(grid["is_deferrable"]).Trim();
                    fk.is_deferred = string.Concat(grid["is_deferred"]).Trim();
                    fk.match_type = string.Concat(grid["match_type"]).Trim();
                    fk.on_delete = string.Concat(grid["on_delete"]).Trim();
                    fk.on_update = string.Concat(grid["on_update"]).Trim();
                    fk.references_field = string.Concat(grid["references_field"]).Trim();
                    fk.references_table = string.Concat(grid["references_table"]).Trim();
                    fk.table_name = string.Concat(grid["table_name"]).Trim();
                    fkeys.Add(fk);
                }

                // drop all fkeys
                if (fkeys != null && fkeys.Count > 0)
                {
                    // Every row is read into the list before the first ALTER, so none of the drops
                    // runs while the catalog reader is still being read.
                    foreach (ForeignKeyDescriptor fk in fkeys)
                    { 
                        cmdSql = "ALTER TABLE \"" + fk.table_name + "\" drop CONSTRAINT \"" + fk.constraint_name + "\"";
                        FbCommand dropConstraintCommand = new FbCommand(cmdSql, fbcon);
                        dropConstraintCommand.ExecuteNonQuery();
                    }
                }

                // AddForeignKeys takes this list to recreate the keys, and DeleteAllTableData
                // relies on that pairing.
                return fkeys;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                throw;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public override void AddForeignKeys(List<ForeignKeyDescriptor> fks)
        {
            FbConnection fbcon = null;
            int fkcount = 0;
            // errstr keeps the last statement built, so the error log shows which constraint
            // failed.
            string errstr = "";
            
            try
            {
                string connStr = GetRootConnectionString_UTF8(UserDatabase);
                fbcon = new FbConnection(connStr);
                fbcon.Open();

                if (fks.Count > 0)
                {
                    foreach (ForeignKeyDescriptor fk in fks)
                    {
                        // Each descriptor is recreated under its old name as a reference from
                        // field_name to references_field in references_table.
                        errstr = "ALTER TABLE \"" + fk.table_name + "\" ADD CONSTRAINT \"" + fk.constraint_name + 
                            "\" FOREIGN KEY (\"" + fk.field_name + "\") REFERENCES \"" + fk.references_table + 
                            "\"(\"" + fk.references_field + "\")";
                        FbCommand addConstraintCommand = new FbCommand(errstr, fbcon);
                        addConstraintCommand.ExecuteNonQuery();
                        fkcount++;
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString() + "\n" + errstr, Tracer.MessageTypes.Error);
                // Rethrown after logging. Keys added before the failing one stay in place.
                throw;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public override void BackupUserDatabase(string destinationPath)
        {
            try
            {
                if (destinationPath.ToUpper().EndsWith(".FDB"))
                {
                    destinationPath = destinationPath.Remove(destinationPath.Length - 4);
                }

                string logpath = destinationPath + ".log";

                // This check is case-sensitive and runs after logpath was derived. A destination
                // of x.fbk therefore keeps its name and logs to x.fbk.log.
                if (!destinationPath.EndsWith(".fbk"))
                {
                    destinationPath = destinationPath + ".fbk";
                }

                // Removes a log left by an earlier run, so the file holds only this run's output.
                if (File.Exists(logpath))
                {
                    File.Delete(logpath);
                }

                {
                    Process importProcess = new Process();
                    importProcess.StartInfo.FileName = GbakPath;
                    importProcess.StartInfo.CreateNoWindow = true;
                    importProcess.StartInfo.RedirectStandardError = true;
                    importProcess.StartInfo.RedirectStandardOutput = true;
                    importProcess.StartInfo.UseShellExecute = false;
                    importProcess.StartInfo.Arguments =
                        "-v -t -user " + QuoteArgument(rootLogin) + " -password " + QuoteArgument(rootPassword) +
                        " 127.0.0.1:\"" + userDatabase + "\"" +
                        " \"" + destinationPath + "\"" +
                        " -y \"" + logpath + "\"";
                    // Start is not awaited. The method returns while gbak is still running, so the
                    // result shows only in the log file, and only failures to start reach the
                    // catch.
                    importProcess.Start();
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        public override void BackupNamedDatabase(string destinationPath, string dbName)
        {
            try
            {
                // Same steps as BackupUserDatabase, but the source is dbName instead of the
                // database set through SetUserCredentials. The path rules and the unawaited gbak
                // run are the same.
                if (destinationPath.ToUpper().EndsWith(".FDB"))
                {
                    destinationPath = destinationPath.Remove(destinationPath.Length - 4);
                }

                string logpath = destinationPath + ".log";

                if (!destinationPath.EndsWith(".fbk"))
                {
                    destinationPath = destinationPath + ".fbk";
                }

                if (File.Exists(logpath))
                {
                    File.Delete(logpath);
                }

                {
                    Process importProcess = new Process();
                    importProcess.StartInfo.FileName = GbakPath;
                    importProcess.StartInfo.CreateNoWindow = true;
                    importProcess.StartInfo.RedirectStandardError = true;
                    importProcess.StartInfo.RedirectStandardOutput = true;
                    importProcess.StartInfo.UseShellExecute = false;
                    importProcess.StartInfo.Arguments =
                        "-v -t -user " + QuoteArgument(rootLogin) + " -password " + QuoteArgument(rootPassword) +
                        " 127.0.0.1:\"" + dbName + "\"" +
                        " \"" + destinationPath + "\"" +
                        " -y \"" + logpath + "\"";
                    importProcess.Start();
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        public override bool RestoreUserDatabase(string backupSource, string destinationDatabase)
        {
            try
            {
                Process importProcess = new Process();
                importProcess.StartInfo.FileName = GbakPath;
                importProcess.StartInfo.CreateNoWindow = true;
                importProcess.StartInfo.RedirectStandardError = false;
                importProcess.StartInfo.RedirectStandardOutput = false;
                importProcess.StartInfo.UseShellExecute = true;
                // -REP replaces an existing destination, -c creates the database from the backup,
                // and -v lists progress. backupSource and destinationDatabase are wrapped in plain
                // quotes rather than QuoteArgument.
                importProcess.StartInfo.Arguments =
                    string.Format(
                                "-REP -c -v -user {0} -password {1} \"{2}\" \"127.0.0.1:{3}\"",
                                QuoteArgument(rootLogin),
                                QuoteArgument(rootPassword),
                                backupSource,
                                destinationDatabase
                                );

                importProcess.Start();

                // Unlike the backups, this waits for gbak to finish, so its exit code can decide
                // the result. 0 gives true; any other code, or a failure to start, gives false.
                importProcess.WaitForExit();

                // 0 = no error
                return (importProcess.ExitCode == 0);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return false;
            }
        }

        public override string UserDatabase
        {
            get 
            {
                // Null until SetUserCredentials runs, which is the case GrantAllTo tests for.
                return userDatabase; 
            }
        }

        public override bool DropDatabase(string database)
        {
            try
            {
                string rootConnectionString = GetRootConnectionString_UTF8(database);
                // Drops the database as root through the server. Every failure gives false and is
                // not logged.
                FbConnection.DropDatabase(rootConnectionString);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// if username has different alphabet but it combines to a safe name within
        /// the restrictions of the database engine the safe name is returned.
        /// else an ascii only username is returned.
        /// </summary>
        /// <param name="wildUserName"></param>
        /// <returns></returns>
        public static string MakeSafeUserName(string wildUserName)
        {
            string safe = "";
            try
            {
                for (int i = 0; i < wildUserName.Length; i++)
                {
                    // Keeps only letters, and of those only ones with a code up to 128. Every
                    // other character, digits and spaces included, becomes '_', one for one, so
                    // the length is unchanged.
                    UnicodeCategory uc = Char.GetUnicodeCategory(wildUserName, i);

                    if (uc == UnicodeCategory.LowercaseLetter || uc == UnicodeCategory.UppercaseLetter)
                    {
                        // Example: Jörg M. becomes J_rg_M_. The ö is a letter above 128, and the
                        // space and the dot are not letters.
                        if (wildUserName[i] <= 128)
                        {
                            safe += wildUserName[i];
                        }
                        else
                        {
                            safe += "_";
                        }
                    }
                    else
                    {
                        safe += "_";
                    }
                }

                // Cut to 31 characters, so a 40-letter name keeps its first 31.
                if (safe.Length > 31)
                {
                    safe = safe.Substring(0, 31);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                // Reached for instance with a null name. The fallback appends the current
                // millisecond, a value from 0 to 999.
                safe = "SAFE_USER_" + DateTime.Now.Millisecond;
            }

            return safe;
        }

        /// <summary>
        /// if database name has different alphabet but it combines to a safe name within
        /// the restrictions of the database engine, the safe name is returned.
        /// else an ascii only name is returned.
        /// </summary>
        /// <param name="wildDatabaseName"></param>
        /// <returns></returns>
        public static string MakeSafeDatabaseName(string wildDatabaseName)
        {
            string safe = "";
            try
            {
                for (int i = 0; i < wildDatabaseName.Length; i++)
                {
                    // Same character rule as MakeSafeUserName: ASCII letters are kept, and
                    // everything else, the dot of an extension included, becomes '_'.
                    UnicodeCategory uc = Char.GetUnicodeCategory(wildDatabaseName, i);

                    if (uc == UnicodeCategory.LowercaseLetter || uc == UnicodeCategory.UppercaseLetter)
                    {
                        if (wildDatabaseName[i] <= 128)
                        {
                            safe += wildDatabaseName[i];
                        }
                        else
                        {
                            safe += "_";
                        }
                    }
                    else
                    {
                        safe += "_";
                    }
                }

                // Limited to 22 characters before the suffix, so the final name has at most 26.
                if (safe.Length > 22)
                {
                    safe = safe.Substring(0, 22);
                }

                // The dot was already turned into '_', so the text never ends in .fdb here and the
                // suffix is always added. my.db gives my_db.fdb, and user.fdb gives user_fdb.fdb.
                if (!safe.EndsWith(".fdb"))
                {
                    safe = safe + ".fdb";
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                safe = "SAFE_DBNAME_" + DateTime.Now.Millisecond + ".fdb";
            }

            return safe;
        }

        #region helper functions

        /// <summary>
        /// Init the database for synchronization framework.
        /// </summary>
        public override void MakeDbSyncFrameworkCompatible(bool client, string database)
        {
            try
            {
                // Maps table names to extra column lists for AddProcedures. Only FolderItem has
                // one, naming its LocalOutlookEntryId column.
                Dictionary<string, ArrayList> foldersAndParents = new Dictionary<string, ArrayList>();

                // The conversion runs on the session's user connection; the database argument
                // appears only in the trace.
                string connectionString = GetUserConnectionString_UTF8();

                Tracer.WriteLine("Install::ConvertDb() - " + database, Tracer.MessageTypes.Information);
                ArrayList tableList = GetSyncTableList();

                foldersAndParents.Add("FolderItem", new ArrayList(new string[] { "LocalOutlookEntryId" }));

                int i = 0;

                // The converter is told once whether it works on a client or a server database.
                // The steps then follow a fixed order: side-specific tables, change counter,
                // tombstones, new columns, anchor, order columns, triggers and procedures, and the
                // anchor procedure.
                SFConvert.FirebirdToSyncFramework fbsfc = new SFConvert.FirebirdToSyncFramework(client);
                fbsfc.OpenDatabase(connectionString);

				if (client)
				{
                    // Client databases get their client tables; server databases get a server GUID
                    // instead.
                    fbsfc.AddClientTables();
				}
				else
				{
					fbsfc.AddServerGuid();
				}

                fbsfc.AddChangeCounterTable();

                // All tombstone tables are created before any new columns, and both come before
                // the triggers and procedures of the last loop.
                foreach (string tablename in tableList)
                {
                    fbsfc.AddTombStoneTable(tablename);
                }

                foreach (string tablename in tableList)
                {
                    fbsfc.AddNewColumns(tablename);
                }

                // serverdb only
                if (!client)
                {
                    fbsfc.AddRegisteredLicenseTable();
                }

                fbsfc.AddNewAnchor();
                // Folder and Category get an order column built from OID and Parent. They are also
                // the only two tables whose procedures are created with the true flag below.
                fbsfc.AddOrderCol("Folder", "OID", "Parent");
                fbsfc.AddOrderCol("Category", "OID", "Parent");

                foreach (string tablename in tableList)
                {
                    i++;
                    // Trigger numbers run from 1 in list order. ConvertStandAloneToServer drops
                    // LASTEDITDATE_INSERT triggers with a counter that advances the same way, so
                    // the order and length of the list matter.
                    fbsfc.AddNewTrigger(tablename, i);

                    if (client)
                    {
                        // Only client databases get their anchor tables filled, one table at a
                        // time.
                        fbsfc.FillAnchorTables(tablename);
                    }

                    // hardcoded orderns
                    if (tablename == "Folder" || tablename == "Category")
                    {
                        // FolderItem is the only key in foldersAndParents, so it alone gets its
                        // column list; every other table passes null.
                        if (foldersAndParents.ContainsKey(tablename))
                        {
                            fbsfc.AddProcedures(tablename, true, foldersAndParents[tablename]);
                        }
                        else
                        {
                            fbsfc.AddProcedures(tablename, true, null);
                        }
                    }
                    else
                    {
                        if (foldersAndParents.ContainsKey(tablename))
                        {
                            fbsfc.AddProcedures(tablename, false, foldersAndParents[tablename]);
                        }
                        else
                        {
                            fbsfc.AddProcedures(tablename, false, null);
                        }
                    }
                }

                fbsfc.AddProcedureGetAnchor();

				// Client databases also get a sync statistics table over the same table list.
				if (client)
				{
					// add sync stats
					fbsfc.AddSyncStatsTable(tableList);
				}

                fbsfc.CloseDatabase();
                Tracer.WriteLine("Install::ConvertDb() - Done.", Tracer.MessageTypes.Information);
            }
            catch (Exception ex)
            {
                // Any error stops the remaining steps and is only logged; CloseDatabase is then
                // skipped.
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

		private ArrayList GetSyncTableList()
		{
			// Returns a new list on each call, so callers such as ConvertStandAloneToServer may
			// change it. SyncronizableItem comes before the tables that share its OIDs, which lets
			// ImportTable reuse the dates it remembered from there; trigger numbers also follow
			// this order.
			return new ArrayList(new string[] {
				"XPObjectType",
				"SyncronizableItem",
				"User",
				"Folder",
				"ApptFolder",
				"ContactFolder",
				"CustomField",
				"FolderItem",
				"FolderRecurItem",
				"FolderContactItem",
				"FolderApptItem",
				"FolderNoteItem",
				"FolderTaskItem",
				"Group",
				"NoteFolder",
				"TaskFolder",
				"UserReminder",
				"PhoneNumberType",
				"Category",
				"CustomValue",
				"FolderApptItemItems_Ap_DFF0F5F4",
				"FolderContactItemConta_FE4F38FC",
				"FolderContactItemItems_E07C250E",
				"FolderItemFolderItems__0D3753B0",
				"FolderRight",
				"GroupRight",
				"NoteFolderFolders_Fold_801F169E",
				"PhoneNumber",
				"TaskFolderFolders_Fold_207F1058",
				"UserApptReminder",
				"UserRight",
				"UserTaskReminder",
				"UserUsers_GroupGroups",
                "ContactFilter"				
			});
		}
		
		// converting server database to server with pure
		// row tombstone
		public override void DeleteAllTableData()
		{
			// fks stays null until the keys have actually been dropped, so the catch restores only
			// keys that were removed.
			List<ForeignKeyDescriptor> fks = null;
			try
			{
				Tracer.WriteLine("FirebirdServerDataLayer::DeleteAllTableData()", Tracer.MessageTypes.Warning);

				// PART 1 - drop and store fks
				fks = DropAllForeignKeys();
				FbConnection fbcon = new FbConnection(GetRootConnectionString_UTF8(userDatabase));
				fbcon.Open();
				string cmdRelations = "SELECT  r.rdb$relation_name AS TABLENAME,  r.rdb$system_flag FROM rdb$relations r";
				FbCommand relationsCommand = new FbCommand(cmdRelations, fbcon);
				FbDataReader grid = relationsCommand.ExecuteReader();

				while (grid.Read())
				{
					string str = string.Concat(grid["TABLENAME"]);
					// System tables contain '$' and are left alone. Every other table is emptied
					// in catalog order, which succeeds because no foreign key is left to block it.
					if (!str.Contains("$"))
					{
						str = str.Trim();
						
						string cmd = string.Format("DELETE FROM \"{0}\"", str);
						FbCommand deleteCommand = new FbCommand(cmd, fbcon);
						deleteCommand.ExecuteNonQuery();
					}
				}

				fbcon.Close();

				// PART 2 - add stored fks
				List<ForeignKeyDescriptor> storedFks = fks;
				// Cleared before re-adding, so that if AddForeignKeys itself fails, the catch does
				// not try to add the same keys a second time.
				fks = null;
				AddForeignKeys(storedFks);
			}
			catch (Exception ex)
			{
				Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
				if (fks != null)
				{
					AddForeignKeys(fks);
				}
				// Rethrown after the keys are restored. Rows already deleted are not brought back.
				throw;
			}
		}			                        

        public override string GetClientId()
        {
            FbConnection fbcon = new FbConnection(GetUserConnectionString_UTF8());
            // Reads the database GUID that ChangeDatabaseGuid writes. On an empty METAGUID,
            // ExecuteScalar gives null and the ToString call throws.
            string selectCommand = "SELECT \"GUIDMETA\" FROM \"METAGUID\"";

            fbcon.Open();
            FbCommand clientIdCommand = new FbCommand(selectCommand, fbcon);
            string result = clientIdCommand.ExecuteScalar().ToString();
            fbcon.Close();

            return result;
        }

        /// <summary>
        /// Cached GUIDHASH of this database, loaded by getIdHash. 0 means not loaded, so
        /// GetSyncStats reloads it for as long as it stays 0. It is compared with SYNC_SOURCE to
        /// tell local changes from remote ones.
        /// </summary>
        private int iDHash;

        /// <summary>
        /// write hashvalue of guidmeta to local member
        /// </summary>
        public override void getIdHash()
        {
            FbConnection fbcon = null;

            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());

                string selectCommand = "SELECT GUIDHASH FROM METAGUID;";

                fbcon.Open();
                FbCommand idHashCommand = new FbCommand(selectCommand, fbcon);
                // The scalar is cast straight to int, so GUIDHASH must come back as an integer. On
                // any error iDHash keeps its previous value.
                iDHash = (int)idHashCommand.ExecuteScalar();
                fbcon.Close();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        /// <summary>
        /// Item tables GetSyncStats walks through, filled on first use by FillTablenames.
        /// </summary>
        ArrayList tablenames;

        private void FillTablenames()
        {
            // all the items
            tablenames = new ArrayList();
            tablenames.Add("FolderApptItem");
            tablenames.Add("FolderNoteItem");
            tablenames.Add("FolderContactItem");
            tablenames.Add("FolderTaskItem");
        }

        /// <summary>
        /// Returns the synchronization stats used to quickly sync only lasteditdate >= lastsync
        /// </summary>
        /// <param name="single"></param>
        /// <returns></returns>
        public override object GetSyncStats(bool single, string actingUser)
        {
            // For each table it reads the last stored timestamp and runs six queries, split by
            // whether SYNC_SOURCE equals this database's hash and by add, change or delete. It
            // then moves the stored timestamp forward to the current MAXCOUNT value.
            if (tablenames == null) FillTablenames();

            FbConnection fbcon = null;
            FbCommand fbcom = null;
            SynchronizationSummary summary = new SynchronizationSummary();
            DateTime maxdate;

            foreach (string tablename in tablenames)
            {
                if (iDHash == 0) getIdHash();

                // single chooses which of the two stored SYNCSTATS timestamps is read and
                // advanced, so the two kinds of caller keep separate progress.
                string dbname = (single) ? "STATCOUNT" : "STATMAXCOUNT";
                string nameCol = "Subject";
                // Contacts are labelled by LastName; all other items by Subject.
                if (tablename == "FolderContactItem") nameCol = "LastName";

                string fitable = "";
                string tstable = "";

                // fitable links items to folders, and tstable is the tombstone link table used by
                // the remote deletion query. A table outside these four leaves both names empty.
                if (tablename == "FolderApptItem")
                {
                    fitable = "FolderApptItemItems_Ap_DFF0F5F4";
                    tstable = "ADFF0F5F4_TOMBSTONE";
                }
                else if (tablename == "FolderNoteItem")
                {
                    fitable = "NoteFolderFolders_Fold_801F169E";
                    tstable = "A801F169E_TOMBSTONE";
                }
                else if (tablename == "FolderTaskItem")
                {
                    fitable = "TaskFolderFolders_Fold_207F1058";
                    tstable = "A207F1058_TOMBSTONE";
                }
                else if (tablename == "FolderContactItem")
                {
                    fitable = "FolderContactItemItems_E07C250E";
                    tstable = "AE07C250E_TOMBSTONE";
                }

                try
                {
                    fbcon = new FbConnection(GetUserConnectionString_UTF8());

                    fbcon.Open();

                    string selectCommand =
                        "SELECT " + dbname + " FROM SYNCSTATS WHERE TABLENAME = '" + tablename + "';";

                    string selectCommandMax = "SELECT ROWCOUNT FROM MAXCOUNT;";

                    fbcom = new FbCommand(selectCommand, fbcon);
                    // LastRowCount is overwritten for every table, so once the loop ends it holds
                    // the value of the last table.
                    summary.LastRowCount = (DateTime)fbcom.ExecuteScalar();
                    fbcom = new FbCommand(selectCommandMax, fbcon);
                    // maxdate is the MAXCOUNT counter at this moment. It becomes the table's new
                    // stored timestamp at the end of the pass.
                    maxdate = (DateTime)fbcom.ExecuteScalar();

                    // changed from other hosts
                    string othHostsModifications1 =
                        "SELECT * FROM " +
                        "\"" + tablename + "\"" +
                        " AS A" +
                        " INNER JOIN \"SyncronizableItem\" AS B ON A.OID = B.OID" +
                        " INNER JOIN \"FolderItem\" AS C ON A.OID = C.OID" +
                        " INNER JOIN " +
                        "\"" + fitable + "\"" +
                        " AS D ON A.OID = D.\"Items\"" +
                        " INNER JOIN \"Folder\" AS E ON D.\"Folders\" = E.OID" +
                        " WHERE (A.\"SFLASTEDITDATE\" >= '" + summary.LastRowCount.ToString(sqlDateTimeFormat, germanDateInfo) + "'" +
                        " AND (A.SYNC_SOURCE <> " +
                        this.iDHash.ToString() +
                        ") AND B.\"GCRecord\" IS NULL AND A.\"SFLASTEDITDATE\" <> DATEADD(SECOND, 1,A.\"SFCREATIONDATE\"));";

                    string othHostsModifications2 =
                        "SELECT * FROM " +
                        "\"" + tablename + "\"" +
                        " AS A" +
                        " INNER JOIN \"SyncronizableItem\" AS B ON A.OID = B.OID" +
                        " INNER JOIN \"FolderItem\" AS C ON A.OID = C.OID" +
                        " INNER JOIN " +
                        "\"" + fitable + "\"" +
                        " AS D ON A.OID = D.\"Items\"" +
                        " INNER JOIN \"Folder\" AS E ON D.\"Folders\" = E.OID" +
                        " WHERE (A.\"SFCREATIONDATE\" >= '" + summary.LastRowCount.ToString(sqlDateTimeFormat, germanDateInfo) + "'" +
                        " AND (A.SYNC_SOURCE <> " +
                        this.iDHash.ToString() +
                        ") AND B.\"GCRecord\" IS NULL);";

                    // if the req fails, we wont try the other
                    fbcom = new FbCommand(othHostsModifications1, fbcon);
                    // Remote changes: rows edited on or after the stored stamp by another source
                    // and not deleted. Rows whose edit date is exactly one second after their
                    // creation date are left out of this set.
                    FbDataReader drdr = fbcom.ExecuteReader();

                    while (drdr.Read())
                    {
                        // In all six result sets, the last ItemSummary argument is true when the
                        // row's Owner equals actingUser.
                        if (drdr["Owner"].ToString() == actingUser)
                        {
                            summary.ChangedFromRemote.Add(new ItemSummary(tablename, drdr["OID"].ToString(), drdr[nameCol].ToString(), true));
                        }
                        else
                        {
                            summary.ChangedFromRemote.Add(new ItemSummary(tablename, drdr["OID"].ToString(), drdr[nameCol].ToString(), false));
                        }
                    }

                    // Remote additions: rows created on or after the stored stamp by another
                    // source and not deleted. A row created and later edited after the stamp
                    // appears both here and among the changes.
                    fbcom = new FbCommand(othHostsModifications2, fbcon);
                    // Each reader is disposed before the next ExecuteReader on the same
                    // connection.
                    drdr.Dispose();
                    drdr = fbcom.ExecuteReader();

                    while (drdr.Read())
                    {
                        if (drdr["Owner"].ToString() == actingUser)
                        {
                            summary.AddedFromRemote.Add(new ItemSummary(tablename, drdr["OID"].ToString(), drdr[nameCol].ToString(), true));
                        }
                        else
                        {
                            summary.AddedFromRemote.Add(new ItemSummary(tablename, drdr["OID"].ToString(), drdr[nameCol].ToString(), false));
                        }

                    }

                    string othHostsModifications3 =
                        "SELECT * FROM " +
                        "\"" + tablename + "\"" +
                        " AS A" +
                        " INNER JOIN \"SyncronizableItem\" AS B ON A.OID = B.OID" +
                        " INNER JOIN \"FolderItem\" AS C ON A.OID = C.OID" +
                        " INNER JOIN " +
                        "\"" + tstable + "\"" +
                        " AS D ON A.OID = D.\"ITEMS\"" +
                        " INNER JOIN \"Folder\" AS E ON D.\"FOLDERS\" = E.OID" +
                        " WHERE (A.\"SFLASTEDITDATE\" >= '" + summary.LastRowCount.ToString(sqlDateTimeFormat, germanDateInfo) + "'" +
                        " AND (A.SYNC_SOURCE <> " +
                        this.iDHash.ToString() +
                        ") AND B.\"GCRecord\" IS NOT NULL);";

                    // Remote deletions are found through the tombstone link table and require
                    // GCRecord to be set.
                    fbcom = new FbCommand(othHostsModifications3, fbcon);
                    drdr.Dispose();
                    drdr = fbcom.ExecuteReader();

                    while (drdr.Read())
                    {
                        if (drdr["Owner"].ToString() == actingUser)
                        {
                            summary.DeletedFromRemote.Add(new ItemSummary(tablename, drdr["OID"].ToString(), drdr[nameCol].ToString(), true));
                        }
                        else
                        {
                            summary.DeletedFromRemote.Add(new ItemSummary(tablename, drdr["OID"].ToString(), drdr[nameCol].ToString(), false));
                        }

                    }

                    // changed and synced
                    string thisHostModifications1 =
                        "SELECT * FROM " +
                        "\"" + tablename + "\"" +
                        " AS A" +
                        " INNER JOIN \"SyncronizableItem\" AS B ON A.OID = B.OID" +
                        " INNER JOIN \"FolderItem\" AS C ON A.OID = C.OID" +
                        " INNER JOIN " +
                        "\"" + fitable + "\"" +
                        " AS D ON A.OID = D.\"Items\"" +
                        " INNER JOIN \"Folder\" AS E ON D.\"Folders\" = E.OID" +
                        " WHERE (A.\"SFLASTEDITDATE\" >= '" + summary.LastRowCount.ToString(sqlDateTimeFormat, germanDateInfo) + "'" +
                        " AND (A.SYNC_SOURCE = " +
                        this.iDHash.ToString() +
                        ") AND B.\"GCRecord\" IS NULL AND A.\"SFCREATIONDATE\" <= '" + summary.LastRowCount.ToString(sqlDateTimeFormat, germanDateInfo) + "' );";

                    string thisHostModifications2 =
                        "SELECT * FROM " +
                        "\"" + tablename + "\"" +
                        " AS A" +
                        " INNER JOIN \"SyncronizableItem\" AS B ON A.OID = B.OID" +
                        " INNER JOIN \"FolderItem\" AS C ON A.OID = C.OID" +
                        " INNER JOIN " +
                        "\"" + fitable + "\"" +
                        " AS D ON A.OID = D.\"Items\"" +
                        " INNER JOIN \"Folder\" AS E ON D.\"Folders\" = E.OID" +
                        " WHERE (A.\"SFCREATIONDATE\" >= '" + summary.LastRowCount.ToString(sqlDateTimeFormat, germanDateInfo) + "'" +
                        " AND (A.SYNC_SOURCE = " +
                        this.iDHash.ToString() +
                        ") AND B.\"GCRecord\" IS NULL );";

                    // changed and synced
                    string thisHostModifications3 =
                        "SELECT * FROM " +
                        "\"" + tablename + "\"" +
                        " AS A" +
                        " INNER JOIN \"SyncronizableItem\" AS B ON A.OID = B.OID" +
                        " INNER JOIN \"FolderItem\" AS C ON A.OID = C.OID" +
                        " INNER JOIN " +
                        "\"" + fitable + "\"" +
                        " AS D ON A.OID = D.\"Items\"" +
                        " INNER JOIN \"Folder\" AS E ON D.\"Folders\" = E.OID" +
                        " WHERE (A.\"SFLASTEDITDATE\" >= '" + summary.LastRowCount.ToString(sqlDateTimeFormat, germanDateInfo) + "'" +
                        " AND (A.SYNC_SOURCE = " +
                        this.iDHash.ToString() +
                        ") AND B.\"GCRecord\" IS NOT NULL );";

                    // Own changes: rows edited since the stamp under this database's hash, not
                    // deleted, and created no later than the stamp. The last condition keeps fresh
                    // inserts out of this set.
                    fbcom = new FbCommand(thisHostModifications1, fbcon);
                    drdr.Dispose();
                    drdr = fbcom.ExecuteReader();

                    while (drdr.Read())
                    {
                        if (drdr["Owner"].ToString() == actingUser)
                        {
                            summary.ChangedFromHere.Add(new ItemSummary(tablename, drdr["OID"].ToString(), drdr[nameCol].ToString(), true));
                        }
                        else
                        {
                            summary.ChangedFromHere.Add(new ItemSummary(tablename, drdr["OID"].ToString(), drdr[nameCol].ToString(), false));
                        }
                    }

                    // Own additions: rows created since the stamp under this database's hash and
                    // not deleted.
                    fbcom = new FbCommand(thisHostModifications2, fbcon);
                    drdr.Dispose();
                    drdr = fbcom.ExecuteReader();

                    while (drdr.Read())
                    {
                        if (drdr["Owner"].ToString() == actingUser)
                        {
                            summary.AddedFromHere.Add(new ItemSummary(tablename, drdr["OID"].ToString(), drdr[nameCol].ToString(), true));
                        }
                        else
                        {
                            summary.AddedFromHere.Add(new ItemSummary(tablename, drdr["OID"].ToString(), drdr[nameCol].ToString(), false));
                        }
                    }

                    // Own deletions go through the normal folder link table with GCRecord set,
                    // unlike the remote deletion query.
                    fbcom = new FbCommand(thisHostModifications3, fbcon);
                    drdr.Dispose();
                    drdr = fbcom.ExecuteReader();

                    while (drdr.Read())
                    {
                        if (drdr["Owner"].ToString() == actingUser)
                        {
                            summary.DeletedFromHere.Add(new ItemSummary(tablename, drdr["OID"].ToString(), drdr[nameCol].ToString(), true));
                        }
                        else
                        {
                            summary.DeletedFromHere.Add(new ItemSummary(tablename, drdr["OID"].ToString(), drdr[nameCol].ToString(), false));
                        }
                    }

                    // Moving the stored stamp to maxdate means the next call reports only what
                    // came after this one. The stamp is written only after all six queries for the
                    // table succeeded.
                    string updCommand = "UPDATE SYNCSTATS SET " + dbname + " = '" + maxdate.ToString(sqlDateTimeFormat, germanDateInfo) + "' WHERE " +
                        "TABLENAME = '" + tablename + "';";

                    fbcom = new FbCommand(updCommand, fbcon);
                    fbcom.ExecuteNonQuery();

                    fbcon.Close();
                }
                catch (Exception ex)
                {
                    Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                    // A single failing table discards the whole summary and returns null. Tables
                    // processed earlier have already advanced their stamps.
                    return null;
                }
                finally
                {
                    if (fbcon != null)
                    {
                        fbcon.Close();
                    }
                }
            }

            return summary;
        }

        public override DataTable GetContactsByRange(int start, int end)
        {
            FbConnection fbcon = null;

            try
            {
                string connectionString = GetUserConnectionString_UTF8();
                fbcon = new FbConnection(connectionString);

                fbcon.Open();

                // FIRST (end - start) SKIP start is applied after the outer ORDER BY, so start 20
                // and end 40 return the 21st to 40th contact sorted by last and first name. The
                // inner GROUP BY keeps a contact once even when several visible folders link it.
                string selectCommand = "SELECT FIRST " + (end - start) + " SKIP " + start + "* FROM (" +
                    "SELECT OID,Salutation,Lastname,Firstname,Picture FROM (" +
                    "SELECT \"SyncronizableItem\".OID AS OID, \"FolderContactItem\".\"Salutation\" AS Salutation , " +
                    "\"FolderContactItem\".\"Lastname\" AS Lastname, \"FolderContactItem\".\"Firstname\" AS Firstname, " +
                    "\"FolderContactItem\".\"Picture\" AS Picture " +
                    "FROM \"FolderContactItem\" INNER JOIN \"SyncronizableItem\" ON (\"FolderContactItem\".OID = \"SyncronizableItem\".OID) " +
                    "INNER JOIN \"FolderContactItemItems_E07C250E\" ON (\"SyncronizableItem\".OID = \"FolderContactItemItems_E07C250E\".\"Items\") " +
                    "INNER JOIN \"Folder\" ON ( \"FolderContactItemItems_E07C250E\".\"Folders\" = \"Folder\".OID) " +
                    "WHERE (\"SyncronizableItem\".\"GCRecord\" IS NULL AND " +
                    "((\"Folder\".\"IsDefaultFolder\") = 1 OR \"Folder\".\"Owner\" = @owner))) GROUP BY OID,Salutation,Lastname,Firstname,Picture) " +
                    "ORDER BY Lastname, Firstname";

                FbDataAdapter dataAdapter = new FbDataAdapter(selectCommand, fbcon);
                // Visible means in a default folder or in a folder owned by the acting user of the
                // current app session. Deleted items, those with GCRecord set, are excluded.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@owner", BLL.App.Instance.GetActingUser(BLL.App.Instance.GetAppSession()).OidString);
                DataSet dataset = new DataSet();
                dataAdapter.Fill(dataset);

                return dataset.Tables[0];
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                throw;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public override DataTable GetContactsByRangeAndLetter(int start, int end, string letter)
        {
            FbConnection fbcon = null;

            try
            {
                string connectionString = GetUserConnectionString_UTF8();
                fbcon = new FbConnection(connectionString);

                fbcon.Open();

                // Same paged query as GetContactsByRange, narrowed by a LIKE on the upper-cased
                // Lastname.
                string selectCommand = "SELECT FIRST " + (end - start) + " SKIP " + start + "* FROM (" +
                    "SELECT OID,Salutation,Lastname,Firstname,Picture FROM (" +
                    "SELECT \"SyncronizableItem\".OID AS OID, \"FolderContactItem\".\"Salutation\" AS Salutation , " +
                    "\"FolderContactItem\".\"Lastname\" AS Lastname, \"FolderContactItem\".\"Firstname\" AS Firstname, " +
                    "\"FolderContactItem\".\"Picture\" AS Picture " +
                    "FROM \"FolderContactItem\" INNER JOIN \"SyncronizableItem\" ON (\"FolderContactItem\".OID = \"SyncronizableItem\".OID) " +
                    "INNER JOIN \"FolderContactItemItems_E07C250E\" ON (\"SyncronizableItem\".OID = \"FolderContactItemItems_E07C250E\".\"Items\") " +
                    "INNER JOIN \"Folder\" ON ( \"FolderContactItemItems_E07C250E\".\"Folders\" = \"Folder\".OID) " +
                    "WHERE (\"SyncronizableItem\".\"GCRecord\" IS NULL AND " +
                    "((\"Folder\".\"IsDefaultFolder\") = 1 OR \"Folder\".\"Owner\" = @owner)) " +
                    "AND UPPER(\"FolderContactItem\".\"Lastname\") LIKE @letter) GROUP BY OID,Salutation,Lastname,Firstname,Picture) " +
                    "ORDER BY Lastname, Firstname";
                // Prints the query text to the console on every call.
                Console.WriteLine(selectCommand);

                FbDataAdapter dataAdapter = new FbDataAdapter(selectCommand, fbcon);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@owner", BLL.App.Instance.GetActingUser(BLL.App.Instance.GetAppSession()).OidString);
                // The letter is wrapped as %X%, so it matches anywhere in the name: m finds both
                // Mayer and Hamm. An empty letter gives %%, which matches every non-null last
                // name.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@letter", "%" + letter.ToUpper() + "%");
                DataSet dataset = new DataSet();
                dataAdapter.Fill(dataset);

                return dataset.Tables[0];
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                throw;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public override int GetContactItemCount()
        {
            FbConnection fbcon = null;
            
            try
            {
                string connectionString = GetUserConnectionString_UTF8();
                fbcon = new FbConnection(connectionString);

                fbcon.Open();

                // Counts distinct contact OIDs under the same visibility rule as
                // GetContactsByRange, so the total matches what the pages can deliver.
                string selectCommand = "SELECT COUNT (*) FROM (SELECT \"FolderItem\".OID From \"FolderItem\" INNER JOIN \"FolderContactItem\" ON (\"FolderItem\".OID = \"FolderContactItem\".OID) " +
                    "INNER JOIN \"SyncronizableItem\" ON (\"SyncronizableItem\".OID = \"FolderItem\".OID) " +
                    "INNER JOIN \"FolderContactItemItems_E07C250E\" ON (\"SyncronizableItem\".OID = \"FolderContactItemItems_E07C250E\".\"Items\") " +
                    "INNER JOIN \"Folder\" ON ( \"FolderContactItemItems_E07C250E\".\"Folders\" = \"Folder\".OID) WHERE (\"SyncronizableItem\".\"GCRecord\" IS NULL AND" +
                    "((\"Folder\".\"IsDefaultFolder\") = 1 OR \"Folder\".\"Owner\" = @owner)) GROUP BY OID)";

                FbCommand countCommand = new FbCommand(selectCommand, fbcon);
                countCommand.Parameters.AddWithValue("@owner", BLL.App.Instance.GetActingUser(BLL.App.Instance.GetAppSession()).OidString);
                // Convert.ToInt32 narrows the COUNT result, which Firebird returns as a 64-bit
                // integer.
                int count = Convert.ToInt32(countCommand.ExecuteScalar());

                return count;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                throw;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public override int GetContactItemCountLetter(string letter)
        {
            FbConnection fbcon = null;
            
            try
            {
                string connectionString = GetUserConnectionString_UTF8();
                fbcon = new FbConnection(connectionString);

                fbcon.Open();

                // Mirrors the filter of GetContactsByRangeAndLetter without paging or ordering, so
                // it gives that filter's total.
                string selectCommand = "SELECT COUNT (*) FROM (SELECT OID,Salutation,Lastname,Firstname,Picture FROM (" +
                    "SELECT \"SyncronizableItem\".OID AS OID, \"FolderContactItem\".\"Salutation\" AS Salutation , " +
                    "\"FolderContactItem\".\"Lastname\" AS Lastname, \"FolderContactItem\".\"Firstname\" AS Firstname, " +
                    "\"FolderContactItem\".\"Picture\" AS Picture " +
                    "FROM \"FolderContactItem\" INNER JOIN \"SyncronizableItem\" ON (\"FolderContactItem\".OID = \"SyncronizableItem\".OID) " +
                    "INNER JOIN \"FolderContactItemItems_E07C250E\" ON (\"SyncronizableItem\".OID = \"FolderContactItemItems_E07C250E\".\"Items\") " +
                    "INNER JOIN \"Folder\" ON ( \"FolderContactItemItems_E07C250E\".\"Folders\" = \"Folder\".OID) " +
                    "WHERE (\"SyncronizableItem\".\"GCRecord\" IS NULL AND " +
                    "((\"Folder\".\"IsDefaultFolder\") = 1 OR \"Folder\".\"Owner\" = @owner)) " +
                    "AND UPPER(\"FolderContactItem\".\"Lastname\") LIKE @letter) GROUP BY OID,Salutation,Lastname,Firstname,Picture) ";

                FbCommand countCommand = new FbCommand(selectCommand, fbcon);
                countCommand.Parameters.AddWithValue("@owner", BLL.App.Instance.GetActingUser(BLL.App.Instance.GetAppSession()).OidString);
                countCommand.Parameters.AddWithValue("@letter", "%" + letter.ToUpper() + "%");
                int count = Convert.ToInt32(countCommand.ExecuteScalar());

                return count;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                throw;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public override DataTable GetTasksByRange(int start, int end)
        {
            FbConnection fbcon = null;

            try
            {
                string connectionString = GetUserConnectionString_UTF8();
                fbcon = new FbConnection(connectionString);

                fbcon.Open();

                // Pages tasks with FIRST and SKIP, joining the task-folder link table, under the
                // same visibility rule as the contacts.
                string selectCommand = "SELECT FIRST " + (end - start) + " SKIP " + start + " OID,Priority,Deadline,Finished,Subject FROM (" +
                    "SELECT \"FolderTaskItem\".OID AS OID, \"FolderTaskItem\".\"Priority\" AS Priority, \"FolderTaskItem\".\"Deadline\" AS Deadline, " +
                    "\"FolderTaskItem\".\"Finished\" AS Finished, \"FolderItem\".\"Subject\" AS Subject " +
                    "FROM \"FolderTaskItem\" INNER JOIN \"FolderItem\" ON (\"FolderTaskItem\".OID = \"FolderItem\".OID) INNER JOIN \"SyncronizableItem\" ON (\"FolderTaskItem\".OID = \"SyncronizableItem\".OID) " +
                    "INNER JOIN \"TaskFolderFolders_Fold_207F1058\" ON (\"SyncronizableItem\".OID = \"TaskFolderFolders_Fold_207F1058\".\"Items\") " +
                    "INNER JOIN \"Folder\" ON ( \"TaskFolderFolders_Fold_207F1058\".\"Folders\" = \"Folder\".OID) " +
                    "WHERE (\"SyncronizableItem\".\"GCRecord\" IS NULL AND((\"Folder\".\"IsDefaultFolder\") = 1 OR \"Folder\".\"Owner\" = @owner))) " +
                    "GROUP BY OID,Priority,Deadline,Finished,Subject";

                FbDataAdapter dataAdapter = new FbDataAdapter(selectCommand, fbcon);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@owner", BLL.App.Instance.GetActingUser(BLL.App.Instance.GetAppSession()).OidString);
                DataSet dataset = new DataSet();
                dataAdapter.Fill(dataset);

                return dataset.Tables[0];
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                throw;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public override DataTable GetNotesByRange(int start, int end)
        {
            FbConnection fbcon = null;

            try
            {
                string connectionString = GetUserConnectionString_UTF8();
                fbcon = new FbConnection(connectionString);

                fbcon.Open();

                // Pages notes and returns only the OID and the FolderItem description.
                string selectCommand = "SELECT FIRST " + (end - start) + " SKIP " + start + " OID,Description FROM (SELECT \"FolderNoteItem\".OID AS OID, \"FolderItem\".\"Description\" AS Description " +
                    "From \"FolderItem\" INNER JOIN \"FolderNoteItem\" ON (\"FolderItem\".OID = \"FolderNoteItem\".OID) INNER JOIN \"SyncronizableItem\" ON (\"SyncronizableItem\".OID = \"FolderItem\".OID) " +
                    "INNER JOIN \"NoteFolderFolders_Fold_801F169E\" ON (\"SyncronizableItem\".OID = \"NoteFolderFolders_Fold_801F169E\".\"Items\") " +
                    "INNER JOIN \"Folder\" ON ( \"NoteFolderFolders_Fold_801F169E\".\"Folders\" = \"Folder\".OID) WHERE " +
                    "(\"SyncronizableItem\".\"GCRecord\" IS NULL AND ((\"Folder\".\"IsDefaultFolder\") = 1 OR \"Folder\".\"Owner\" = @owner))) " +
                    "GROUP BY OID,Description";

                FbDataAdapter dataAdapter = new FbDataAdapter(selectCommand, fbcon);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@owner", BLL.App.Instance.GetActingUser(BLL.App.Instance.GetAppSession()).OidString);
                DataSet dataset = new DataSet();
                dataAdapter.Fill(dataset);

                return dataset.Tables[0];
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                throw;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public override int GetNoteItemCount()
        {
            FbConnection fbcon = null;

            try
            {
                string connectionString = GetUserConnectionString_UTF8();
                fbcon = new FbConnection(connectionString);

                fbcon.Open();

                // Counts the same distinct notes that GetNotesByRange pages over.
                string selectCommand = "SELECT COUNT (*) FROM (Select \"FolderItem\".OID From \"FolderItem\" INNER JOIN \"FolderNoteItem\" ON (\"FolderItem\".OID = \"FolderNoteItem\".OID) " +
                    "INNER JOIN \"SyncronizableItem\" ON (\"SyncronizableItem\".OID = \"FolderItem\".OID) " +
                    "INNER JOIN \"NoteFolderFolders_Fold_801F169E\" ON (\"SyncronizableItem\".OID = \"NoteFolderFolders_Fold_801F169E\".\"Items\") " +
                    "INNER JOIN \"Folder\" ON ( \"NoteFolderFolders_Fold_801F169E\".\"Folders\" = \"Folder\".OID) WHERE " +
                    "(\"SyncronizableItem\".\"GCRecord\" IS NULL AND ((\"Folder\".\"IsDefaultFolder\") = 1 OR \"Folder\".\"Owner\" = @owner)) GROUP BY OID)";

                FbCommand countCommand = new FbCommand(selectCommand, fbcon);
                countCommand.Parameters.AddWithValue("@owner", BLL.App.Instance.GetActingUser(BLL.App.Instance.GetAppSession()).OidString);
                int count = Convert.ToInt32(countCommand.ExecuteScalar());

                return count;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                throw;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public override DataTable GetSingleApptData(int days)
        {
            FbConnection fbcon = null;

            try
            {
                string connectionString = GetUserConnectionString_UTF8();
                fbcon = new FbConnection(connectionString);

                fbcon.Open();
                // Date only, so the window starts at today's midnight.
                DateTime date = DateTime.Now.Date;

                // Non-recurring appointments, those with RecurPattern null, whose Start lies
                // between two date-only literals. For days = 7 the upper bound is midnight at the
                // start of the seventh day, so appointments later on that day are outside the
                // window.
                string selectCommand =
                    "SELECT OID, Description, Subject, Status, Location, \"Start\" , " +
                    "\"End\", Created, LastModified "+
                    "FROM " +
                    "(SELECT \"FolderItem\".\"Description\" AS Description , \"FolderItem\".\"Subject\" " +
                    "AS Subject , \"FolderRecurItem\".\"Status\" AS Status , \"FolderRecurItem\".\"Location\"  AS Location, \"FolderRecurItem\".\"Start\" AS \"Start\" , " +
                    "\"FolderRecurItem\".OID AS \"OID\", \"FolderRecurItem\".\"End\" AS \"End\", \"SyncronizableItem\".\"Created\" AS Created, \"SyncronizableItem\".\"LastModified\" AS LastModified " +
                    "FROM \"FolderApptItem\" INNER JOIN \"FolderRecurItem\" " +
                    "ON (\"FolderApptItem\".OID = \"FolderRecurItem\".OID) INNER JOIN \"FolderItem\" ON (\"FolderApptItem\".OID = " +
                    "\"FolderItem\".OID) INNER JOIN \"SyncronizableItem\" ON (\"FolderApptItem\".OID = \"SyncronizableItem\".OID) " +
                    "INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\" ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\") " +
                    "INNER JOIN \"Folder\" ON ( \"FolderApptItemItems_Ap_DFF0F5F4\".\"Folders\" = \"Folder\".OID) " +
                    "WHERE (\"SyncronizableItem\".\"GCRecord\" IS NULL AND \"FolderRecurItem\".\"RecurPattern\" IS NULL " +
                    "AND \"FolderRecurItem\".\"Start\" >='" + date.ToString(sqlDateFormat, germanDateInfo) + "' " +
                    "AND \"FolderRecurItem\".\"Start\" <='" + date.AddDays(days).ToString(sqlDateFormat, germanDateInfo) + "' " +
                    "AND ((\"Folder\".\"IsDefaultFolder\") = 1 OR \"Folder\".\"Owner\" = @owner)))" +
                    " GROUP BY OID, Description, Subject, Status, Location, \"Start\", \"End\", Created, LastModified";

                FbDataAdapter dataAdapter = new FbDataAdapter(selectCommand, fbcon);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@owner", BLL.App.Instance.GetActingUser(BLL.App.Instance.GetAppSession()).OidString);
                DataSet dataset = new DataSet();
                dataAdapter.Fill(dataset);

                return dataset.Tables[0];
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                throw;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public override DataTable GetRecApptData(int days)
        {
            FbConnection fbcon = null;

            try
            {
                string connectionString = GetUserConnectionString_UTF8();
                fbcon = new FbConnection(connectionString);

                fbcon.Open();
                // Unlike GetSingleApptData this keeps the time of day, so the window starts now.
                DateTime date = DateTime.Now;


                // Takes every live recurring row except AppointmentType 3 rows whose Start is at
                // or before now, or at or after now plus days. Type 3 rows thus pass only strictly
                // inside the window; other types pass whatever their date.
                string selectCommand =
                    "Select OID,AllDay,AppointmentType,Description,GCRecord,\"End\",Label,Location,RecurPattern, " +
                    "\"Start\",Status,Subject,Created,LastModified " +
                    "FROM " +
                        "(SELECT \"FolderRecurItem\".\"AllDay\" " +
                        "AS AllDay, \"FolderRecurItem\".\"AppointmentType\" AS AppointmentType, \"FolderItem\".\"Description\" AS Description, \"SyncronizableItem\".\"GCRecord\" " +
                        "AS GCRecord, \"FolderRecurItem\".\"End\" AS \"End\", \"FolderItem\".\"Label\" AS Label, \"FolderRecurItem\".OID AS \"OID\", \"FolderRecurItem\".\"Location\" " +
                        "AS Location, \"FolderRecurItem\".\"RecurPattern\" AS RecurPattern, \"FolderRecurItem\".\"Start\" AS \"Start\", \"FolderRecurItem\".\"Status\" AS Status, " +
                        "\"FolderItem\".\"Subject\" AS Subject, \"SyncronizableItem\".\"Created\" AS Created, \"SyncronizableItem\".\"LastModified\" AS LastModified" +
                        " FROM \"FolderRecurItem\" " +
                        "INNER JOIN \"FolderItem\" ON (\"FolderRecurItem\".OID = \"FolderItem\".OID) INNER JOIN \"SyncronizableItem\" " +
                        "ON (\"FolderRecurItem\".OID = \"SyncronizableItem\".OID) " +
                        "INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\" ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\") " +
                        "INNER JOIN \"Folder\" ON ( \"FolderApptItemItems_Ap_DFF0F5F4\".\"Folders\" = \"Folder\".OID) " +
                        "WHERE \"SyncronizableItem\".\"GCRecord\" IS NULL AND \"IsRecurrening\"=1 AND NOT " +
                        "(\"FolderRecurItem\".\"AppointmentType\"=3 AND (\"FolderRecurItem\".\"Start\" <= '" + date.ToString(sqlDateTimeFormat, germanDateInfo) + "' OR \"FolderRecurItem\".\"Start\" >= '" + date.AddDays(days).ToString(sqlDateTimeFormat, germanDateInfo) + "')) " +
                        "AND ((\"Folder\".\"IsDefaultFolder\") = 1 OR \"Folder\".\"Owner\" = @owner)) GROUP BY OID,AllDay,AppointmentType,Description,GCRecord,\"End\",Label,Location,RecurPattern, \"Start\",Status,Subject,Created,LastModified";

                FbDataAdapter dataAdapter = new FbDataAdapter(selectCommand, fbcon);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@owner", BLL.App.Instance.GetActingUser(BLL.App.Instance.GetAppSession()).OidString);
                DataSet dataset = new DataSet();
                dataAdapter.Fill(dataset);

                return dataset.Tables[0];
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                throw;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        #endregion
	
        public override void RegisterXPObjectType(string typeName, string assemblyName)
        {
            FbConnection fbcon = null;
            
            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();
                // Types are matched by name; when one already exists the method returns without
                // touching AssemblyName.
                FbCommand fbcom = new FbCommand("select count(*) from \"XPObjectType\"  where \"XPObjectType\".\"TypeName\" = @typeName", fbcon);
                fbcom.Parameters.AddWithValue("@typeName", typeName);
                int count = Convert.ToInt32(fbcom.ExecuteScalar());

                if (count > 0)
                {
                    return; // already set so exit
                }

                fbcom = new FbCommand("select max(oid) from \"XPObjectType\"", fbcon);
                // On an empty table max(oid) is DBNull, and "0" + DBNull gives "0", so the first
                // type gets OID 1. With a maximum of 7 the text is "07" and the new OID is 8.
                int maxOid = Convert.ToInt32("0" + fbcom.ExecuteScalar());

                fbcom = new FbCommand("Insert into \"XPObjectType\"(OID, \"TypeName\", \"AssemblyName\") values (" + (maxOid + 1) + ", @typeName, @assemblyName)", fbcon);
                fbcom.Parameters.AddWithValue("@typeName", typeName);
                fbcom.Parameters.AddWithValue("@assemblyName", assemblyName);
                fbcom.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the caller cannot tell whether the type was
                // registered.
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }
		
		/// <summary>
		/// get data from logtable
		/// </summary>
		/// <returns></returns>
		public override DataTable GetLogtable()
		{
			FbConnection fbcon = null;
			
			try
			{
				// Returns every LOGTABLE row, or null after a logged error.
				string sqlString = "SELECT * FROM LOGTABLE";
				
				fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();
                
                FbDataAdapter fbda = new FbDataAdapter(sqlString, fbcon);
                DataTable dataset = new DataTable();
                fbda.Fill(dataset);
                
                return dataset;
			}
			catch (Exception ex)
			{
				Tracer.WriteLine("GetLogtable \r\n" + ex.ToString(), Tracer.MessageTypes.Error);
				
				return null;
			}
			finally
			{
				if (fbcon != null)
				{
					fbcon.Close();
				}
			}
		}

        /// <summary>
        /// delete all records in logtable
        /// </summary>
        /// <returns></returns>
		public override bool DeleteLogtable()
		{
			FbConnection fbcon = null;
			
			try
			{
				// Removes every row. True means the statement ran, not that any rows existed.
				string sqlString = "DELETE FROM LOGTABLE";
				
				fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();
                
                FbCommand fbcom = new FbCommand(sqlString, fbcon);
                fbcom.ExecuteNonQuery();
                
                return true;
			}
			catch (Exception ex)
			{
				Tracer.WriteLine("DeleteLogtable \r\n" + ex.ToString(), Tracer.MessageTypes.Error);
				
				return false;
			}
			finally
			{
				if (fbcon != null)
				{
					fbcon.Close();
				}
			}
		}
		
		/// <summary>
		/// switch lock flag on or off
		/// </summary>
		/// <param name="loggingEnable"></param>
		public override void SwitchLogging(bool loggingEnable)
		{
			FbConnection fbcon = null;
			
			try
			{
				string sqlString = "";
				
				// The flag lives in MAXCOUNT.ALLOWLOCKING as 1 or 0 and is set on every row of
				// that table.
				if (loggingEnable == true)
				{
					// on
					sqlString = "UPDATE MAXCOUNT SET ALLOWLOCKING = 1;";
				}
				else
				{
					//off
					sqlString = "UPDATE MAXCOUNT SET ALLOWLOCKING = 0;";
				}
				
				fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();
                
                FbCommand fbcom = new FbCommand(sqlString, fbcon);
                fbcom.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				Tracer.WriteLine("SwitchLogging \r\n" + ex.ToString(), Tracer.MessageTypes.Error);
			}
			finally
			{
				if (fbcon != null)
				{
					fbcon.Close();
				}
			}
		}
		
		/// <summary>
		/// add 1 second to each lasteditdate 
		/// </summary>
		public override bool UpdateAnchorsInServerDB(string database)
		{
			// Reads the catalog and then, only for server databases, gives every row that has
			// SFLASTEDITDATE a new, distinct edit stamp above the current MAXCOUNT counter.
			FbConnection fbcon = new FbConnection(GetRootConnectionString_UTF8(database));
			
			// check if table registeredclients exists
			string selectCommand = "SELECT rdb$relation_name AS TABLENAME FROM rdb$relations";
			
			bool regclientsExist = false;
			
			try
			{
				fbcon.Open();
				
				FbCommand fbcom = new FbCommand(selectCommand, fbcon);
				FbDataReader fbdreader = fbcom.ExecuteReader();
				ArrayList tablenames = new ArrayList();
				ArrayList rowids = new ArrayList();
				Dictionary<string, ArrayList> tableRowIds = new Dictionary<string, ArrayList>();
				
				// While listing every table name, blank padding kept, the loop also notes whether
				// REGISTEREDCLIENTS exists. Only a database with that table is treated as a server
				// database and changed.
				while (fbdreader.Read())
				{
					// set flag
					if (fbdreader["TABLENAME"].ToString().Trim() == "REGISTEREDCLIENTS")
					{
						regclientsExist = true;
					}
					
					tablenames.Add(fbdreader["TABLENAME"].ToString());
				}
				fbdreader.Dispose();
				
				fbcon.Close();
				
				if (regclientsExist)
				{
					// do only on a serverdb
					
					fbcon.Open();
					
					CultureInfo myCI = new CultureInfo("de-DE");
					
					// get database timer
					string cmdSelMaxDate = "SELECT ROWCOUNT FROM MAXCOUNT;";
					fbcom = new FbCommand(cmdSelMaxDate, fbcon);
					// maxdate is the current MAXCOUNT counter that all new stamps count up from.
					DateTime maxdate = (DateTime)fbcom.ExecuteScalar();
					
					string maxTables = "";
					int updated = 0;
					
					// find all column lasteditdate in syncwin database tables
					foreach (string tablename in tablenames)
					{
						// Each table's field list decides whether the table has SFLASTEDITDATE.
						// For those tables all OIDs are collected now and updated later on fresh
						// connections.
						maxTables = "select rdb$field_name from rdb$relation_fields where rdb$relation_name = '" + tablename + "'";
						fbcom = new FbCommand(maxTables, fbcon);
						fbdreader = fbcom.ExecuteReader();
						
						while (fbdreader.Read())
						{
							if (fbdreader["rdb$field_name"].ToString().Trim() == "SFLASTEDITDATE")
							{
								// add table to list and read ids
								string selectIds = "SELECT \"OID\" FROM \"" + tablename.Trim() + "\"";
								
								FbCommand fbcom2 = new FbCommand(selectIds, fbcon);
								FbDataReader fbdreader2 = fbcom2.ExecuteReader();
								rowids = new ArrayList();
								
								while (fbdreader2.Read())
								{
									rowids.Add(fbdreader2["OID"].ToString());
								}
								
								// Trimmed names become the keys, so the update statements quote
								// the exact table name.
								tableRowIds.Add(tablename.Trim(), rowids);
								
								fbdreader2.Dispose();
							}
						}
						fbdreader.Dispose();
					}
					
					fbcon.Close();
					
					// update rows with tablename and rowids by using nested enumeration
					fbcon.Open();
					string maxCmd = "";
					
					// Each table gets a new connection and its own transaction, committed after
					// all of its rows. A later failure leaves earlier tables committed.
					foreach (string tabname in tableRowIds.Keys)
					{
						fbcon.Close();
						fbcon.Dispose();
						fbcon = new FbConnection(GetRootConnectionString_UTF8(database));
						fbcon.Open();
						
						// enumerate ids and update row
						FbTransaction fbta = fbcon.BeginTransaction();
						
						foreach (string id in tableRowIds[tabname])
						{
							// updated counts across all tables, so every row gets its own stamp.
							// With three rows in the first table and two in the next, they receive
							// maxdate plus 1 to 3 seconds and plus 4 to 5 seconds.
							updated++;
							
							// The stamp text uses the default de-DE format of myCI and is cast to
							// TIMESTAMP by the server.
							maxCmd = "Update \"" + tabname.Trim() + "\" SET \"SFLASTEDITDATE\" = CAST('" + maxdate.AddSeconds(updated).ToString(myCI) + "' AS TIMESTAMP) WHERE \"OID\" = '" + id + "';";
						
							fbcom = new FbCommand(maxCmd, fbcon, fbta);
							fbcom.ExecuteNonQuery();
						}
						
						fbta.Commit();
						fbta.Dispose();
					}
					
					// update timestamp				
					string upCmd = "UPDATE MAXCOUNT SET ROWCOUNT = CAST('" + maxdate.AddSeconds(updated).ToString(myCI) + "' AS TIMESTAMP)";
					
					// ROWCOUNT moves to the last stamp handed out, maxdate plus updated seconds,
					// so later stamps start above these.
					fbcom = new FbCommand(upCmd, fbcon);
					fbcom.ExecuteNonQuery();
					
					fbcon.Close();
					
					// True when the server database was restamped; false when no REGISTEREDCLIENTS
					// table was found.
					return regclientsExist;
				}
				else
				{
					return regclientsExist;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (fbcon.State != System.Data.ConnectionState.Closed)
				{
					fbcon.Close();
				}
			}
		}

        /// <summary>
        /// returns the date of the last change (for restore actions)
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        public override string GetDatabaseInfosForRestore(string database)
        {
            FbConnection fbcon = new FbConnection(GetRootConnectionString_UTF8(database));
            
            try
            {
                // Collects, one per line, the newest SFLASTMODIFIED and the counts of live
                // appointments, tasks, contacts and notes.
                string info = "";
                fbcon.Open();

                // find latest datetime
                string selectCommand = "SELECT MAX(SFLASTMODIFIED) FROM \"SyncronizableItem\";";
                FbCommand fbcom = new FbCommand(selectCommand, fbcon);
                info = info + "\r\nLast Change: " + fbcom.ExecuteScalar().ToString();

                // count appointments
                string selectCommand1 = "SELECT COUNT (*) FROM \"FolderApptItem\" AS A INNER JOIN \"SyncronizableItem\" AS B ON A.OID = B.OID WHERE B.\"GCRecord\" IS NULL";
                fbcom = new FbCommand(selectCommand1, fbcon);
                info = info + "\r\nNumber of Appointments: " + fbcom.ExecuteScalar().ToString();

                // count tasks
                string selectCommand2 = "SELECT COUNT (*) FROM \"FolderTaskItem\" AS A INNER JOIN \"SyncronizableItem\" AS B ON A.OID = B.OID WHERE B.\"GCRecord\" IS NULL";
                fbcom = new FbCommand(selectCommand2, fbcon);
                info = info + "\r\nNumber of Tasks: " + fbcom.ExecuteScalar().ToString();

                // count contacts
                string selectCommand3 = "SELECT COUNT (*) FROM \"FolderContactItem\" AS A INNER JOIN \"SyncronizableItem\" AS B ON A.OID = B.OID WHERE B.\"GCRecord\" IS NULL";
                fbcom = new FbCommand(selectCommand3, fbcon);
                info = info  + "\r\nNumber of Contacts: " + fbcom.ExecuteScalar().ToString();

                // count notes
                string selectCommand4 = "SELECT COUNT (*) FROM \"FolderNoteItem\" AS A INNER JOIN \"SyncronizableItem\" AS B ON A.OID = B.OID WHERE B.\"GCRecord\" IS NULL";
                fbcom = new FbCommand(selectCommand4, fbcon);
                info = info + "\r\nNumber of Notes: " + fbcom.ExecuteScalar().ToString();

                fbcon.Close();

                return info;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fbcon.State != System.Data.ConnectionState.Closed)
                {
                    fbcon.Close();
                }
            }
        }
		
		/// <summary>
		/// change guid of database prevents high amount of tomstonemarkers in server database
		/// no tombstone marker happens:
		/// normal client:
		/// whole database is copied into new database
		/// client sends database guid to server database
		/// server use new gui for match and merge
		/// old selec of lasteditdate dont return tombstone markers
		/// 
		/// converted db:
		/// select for changes compares database guid, if guid is different 
		/// the whole data from beginning is sent as tombstone marker
		/// </summary>
		public override void ChangeDatabaseGuid(string database)
		{
			FbConnection fbcon = new FbConnection(GetRootConnectionString_UTF8(database));
			
			try
			{
				Guid newGuid = Guid.NewGuid();
				fbcon.Open();
				
				// GUIDHASH receives GetHashCode of the new GUID, the value getIdHash loads and
				// GetSyncStats compares with SYNC_SOURCE. Every METAGUID row is updated, while an
				// instance that has already cached iDHash keeps the old value.
				string cmdChangeGuid = "UPDATE METAGUID SET GUIDMETA = '" +
					newGuid.ToString() +
					"', GUIDHASH = '" +
					newGuid.GetHashCode() +
					"'";
				
				FbCommand fbcom = new FbCommand(cmdChangeGuid, fbcon);
				fbcom.ExecuteNonQuery();
				
				fbcon.Close();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (fbcon.State != System.Data.ConnectionState.Closed)
				{
					fbcon.Close();
				}
			}
		}
		
		/// <summary>
		/// convert standalone to serverdb
		/// </summary>
		public override void ConvertStandAloneToServer(string database)
		{
			FbConnection fbcon = new FbConnection(GetRootConnectionString_UTF8(database));
			
			// Starts from the sync table list and swaps the six long link-table names for the six
			// short names below, which the drop statements use.
			ArrayList tableList = GetSyncTableList();
			
			// remove if exist
			tableList.Remove("FolderApptItemItems_Ap_DFF0F5F4");
			tableList.Remove("FolderContactItemConta_FE4F38FC");
			tableList.Remove("FolderItemFolderItems__0D3753B0");
			tableList.Remove("NoteFolderFolders_Fold_801F169E");
			tableList.Remove("TaskFolderFolders_Fold_207F1058");
			tableList.Remove("FolderContactItemItems_E07C250E");
			
			// add new one
			tableList.Add("ADFF0F5F4");
			tableList.Add("AFE4F38FC");
			tableList.Add("A0D3753B0");
			tableList.Add("A801F169E");
			tableList.Add("A207F1058");
			tableList.Add("AE07C250E");
			
			try
			{
				fbcon.Open();
				
				string cmdDelSp1 = "";
				FbCommand fbcom = null;
				int insCounter = 0;
				
				// For each name, drops eight SP_ procedures, a DELETE_ trigger and one numbered
				// LASTEDITDATE_INSERT trigger. A missing object makes its statement throw, which
				// stops the whole conversion.
				foreach (string tablename in tableList)
				{
					cmdDelSp1 = "DROP PROCEDURE SP_CONDEL_" + tablename;
					fbcom = new FbCommand(cmdDelSp1, fbcon);
					fbcom.ExecuteNonQuery();
					
					cmdDelSp1 = "DROP PROCEDURE SP_CONUPD_" + tablename;
					fbcom = new FbCommand(cmdDelSp1, fbcon);
					fbcom.ExecuteNonQuery();
					
					cmdDelSp1 = "DROP PROCEDURE SP_DELETE_" + tablename;
					fbcom = new FbCommand(cmdDelSp1, fbcon);
					fbcom.ExecuteNonQuery();
					
					cmdDelSp1 = "DROP PROCEDURE SP_INCDEL_" + tablename;
					fbcom = new FbCommand(cmdDelSp1, fbcon);
					fbcom.ExecuteNonQuery();
					
					cmdDelSp1 = "DROP PROCEDURE SP_INCINS_" + tablename;
					fbcom = new FbCommand(cmdDelSp1, fbcon);
					fbcom.ExecuteNonQuery();
					
					cmdDelSp1 = "DROP PROCEDURE SP_INCUPD_" + tablename;
					fbcom = new FbCommand(cmdDelSp1, fbcon);
					fbcom.ExecuteNonQuery();
					
					cmdDelSp1 = "DROP PROCEDURE SP_INSERT_" + tablename;
					fbcom = new FbCommand(cmdDelSp1, fbcon);
					fbcom.ExecuteNonQuery();
					
					cmdDelSp1 = "DROP PROCEDURE SP_UPDATE_" + tablename;
					fbcom = new FbCommand(cmdDelSp1, fbcon);
					fbcom.ExecuteNonQuery();
					
					cmdDelSp1 = "DROP TRIGGER DELETE_" + tablename;
					fbcom = new FbCommand(cmdDelSp1, fbcon);
					fbcom.ExecuteNonQuery();
					
					// The counter runs 1, 2, 3 and so on by position. With as many entries as the
					// original list, the drops cover the same numbers
					// MakeDbSyncFrameworkCompatible passed to AddNewTrigger.
					insCounter++;
					cmdDelSp1 = "DROP TRIGGER LASTEDITDATE_INSERT" + insCounter;
					fbcom = new FbCommand(cmdDelSp1, fbcon);
					fbcom.ExecuteNonQuery();
				}
				
				// get maxanchor and drop
				cmdDelSp1 = "DROP PROCEDURE SP_GETNEWBATCHANCHOR";
				fbcom = new FbCommand(cmdDelSp1, fbcon);
				fbcom.ExecuteNonQuery();
				
				
				if (fbcon.State == System.Data.ConnectionState.Open)
				{
					fbcon.Close();
				}
				
				Dictionary<string, ArrayList> foldersAndParents = new Dictionary<string, ArrayList>();
				
				string connectionString = GetRootConnectionString_UTF8(database);
				
				// The rebuild uses the unmodified table list, in server mode, on a root
				// connection.
				ArrayList tList = GetSyncTableList();
				
				foldersAndParents.Add("FolderItem", new ArrayList(new string[] { "LocalOutlookEntryId" }));
				
				int i = 0;
				
				SFConvert.FirebirdToSyncFramework fbsfc = new SFConvert.FirebirdToSyncFramework(false);
				fbsfc.OpenDatabase(connectionString);
				
				// Only the server-side objects are rebuilt: license table, triggers, procedures
				// and the anchor procedure. Tombstones, columns and the change counter stay as
				// they are.
				fbsfc.AddRegisteredLicenseTable();
				
				foreach (string tablename in tList)
				{
					i++;
					fbsfc.AddNewTrigger(tablename, i);
					
					// hardcoded orderns
					if (tablename == "Folder" || tablename == "Category")
					{
						if (foldersAndParents.ContainsKey(tablename))
						{
							fbsfc.AddProcedures(tablename, true, foldersAndParents[tablename]);
						}
						else
						{
							fbsfc.AddProcedures(tablename, true, null);
						}
					}
					else
					{
						if (foldersAndParents.ContainsKey(tablename))
						{
							fbsfc.AddProcedures(tablename, false, foldersAndParents[tablename]);
						}
						else
						{
							fbsfc.AddProcedures(tablename, false, null);
						}
					}
				}
				
				fbsfc.AddProcedureGetAnchor();
				fbsfc.CloseDatabase();
				
				fbcon.Open();
				// Finally every table and procedure is granted to PIMEROROLE. GrantAllTo uses
				// UserDatabase instead of database when one is set.
				GrantAllTo("PIMEROROLE", database);
				
				if (fbcon.State == System.Data.ConnectionState.Open)
				{
					fbcon.Close();
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (fbcon.State != System.Data.ConnectionState.Closed)
				{
					fbcon.Close();
				}
			}
		}
		
		/// <summary>
		/// gets a matrix with three dimensions
		/// 1st access level 0=read 1=create 2=write 3=remove
		/// 2nd list with ids with access
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		public override Dictionary<int, List<string>> GetFolderAccessMatrix(string userId)
		{
			// Keys 0 to 3 stand for read, create, write and remove. Each holds the OIDs of live
			// folders the user may use in that way.
			Dictionary<int, List<string>> accessMatrix = new Dictionary<int, List<string>>(4);
			FbConnection fbcon = null;
			
			try
			{
				fbcon = new FbConnection(GetUserConnectionString_UTF8());
				
				fbcon.Open();
				
				// create sql selects
				string selectUserOwnedReadFolders =
					"select A.OID " +
					"from (" + 
				      	"SELECT \"Folder\".OID " +  
				      	"FROM \"Folder\" " +  
				      	"WHERE \"Folder\".\"Owner\" is null OR \"Folder\".\"Owner\" = @user1 OR \"Folder\".\"AllUsersCanRead\" = 1 " +
						"UNION " + 
				      	"select \"FolderRight\".\"Folder\" " +
				      	"from \"UserUsers_GroupGroups\", \"Group\", \"GroupRight\", \"FolderRight\" " + 
				      	"where \"UserUsers_GroupGroups\".\"Users\" = @user2 and \"Group\".OID = \"UserUsers_GroupGroups\".\"Groups\" " + 
				      							"and \"GroupRight\".\"Group\" = \"Group\".OID and " + 
				      							"\"FolderRight\".OID = \"GroupRight\".OID and \"FolderRight\".\"Read\" = 1 " +
						"UNION " + 
				      	"select \"FolderRight\".\"Folder\" " +
				      	"from \"UserRight\", \"FolderRight\" " + 
				      	"where \"FolderRight\".OID = \"UserRight\".OID and " + 
				      						"\"FolderRight\".\"Read\" = 1 and \"UserRight\".\"User\" = @user3) " +
				      "as A, \"SyncronizableItem\" " +
				    "WHERE \"SyncronizableItem\".OID=A.OID "+
				    "AND \"SyncronizableItem\".\"GCRecord\" is null";
				
				// All four queries share one shape. Folders with no owner, owned by the user, or
				// open to all users for that right are united with folders granted through the
				// user's groups and through direct user rights. UNION removes duplicates, and the
				// outer join keeps only folders whose SyncronizableItem has no GCRecord.
				string selectUserOwnedCreateFolders =
					"select A.OID " +
					"from (" + 
				      	"SELECT \"Folder\".OID " +  
				      	"FROM \"Folder\" " +  
				      	"WHERE \"Folder\".\"Owner\" is null OR \"Folder\".\"Owner\" = @user1 OR \"Folder\".\"AllUsersCanCreate\" = 1 " +
						"UNION " + 
				      	"select \"FolderRight\".\"Folder\" " +
				      	"from \"UserUsers_GroupGroups\", \"Group\", \"GroupRight\", \"FolderRight\" " + 
				      	"where \"UserUsers_GroupGroups\".\"Users\" = @user2 and \"Group\".OID = \"UserUsers_GroupGroups\".\"Groups\" " + 
				      		"and \"GroupRight\".\"Group\" = \"Group\".OID and " + 
				      		"\"FolderRight\".OID = \"GroupRight\".OID and \"FolderRight\".\"Create\" = 1 " +
						"UNION " + 
				      	"select \"FolderRight\".\"Folder\" " +
				      	"from \"UserRight\", \"FolderRight\" " + 
				      	"where \"FolderRight\".OID = \"UserRight\".OID and " + 
				      		"\"FolderRight\".\"Create\" = 1 and \"UserRight\".\"User\" = @user3) " +
				      "as A, \"SyncronizableItem\" " +
				    "WHERE \"SyncronizableItem\".OID=A.OID "+
				    "AND \"SyncronizableItem\".\"GCRecord\" is null";
				
				// Write rights test AllUsersCanWrite and the Write flags in the same union.
				string selectUserOwnedWriteFolders =
					"select A.OID " +
					"from (" + 
				      	"SELECT \"Folder\".OID " +  
				      	"FROM \"Folder\" " +  
				      	"WHERE \"Folder\".\"Owner\" is null OR \"Folder\".\"Owner\" = @user1 OR \"Folder\".\"AllUsersCanWrite\" = 1 " +
						"UNION " + 
				      	"select \"FolderRight\".\"Folder\" " +
				      	"from \"UserUsers_GroupGroups\", \"Group\", \"GroupRight\", \"FolderRight\" " + 
				      	"where \"UserUsers_GroupGroups\".\"Users\" = @user2 and \"Group\".OID = \"UserUsers_GroupGroups\".\"Groups\" " + 
				      	"and \"GroupRight\".\"Group\" = \"Group\".OID and " + 
				      		"\"FolderRight\".OID = \"GroupRight\".OID and \"FolderRight\".\"Write\" = 1 " +
						"UNION " + 
				      	"select \"FolderRight\".\"Folder\" " +
				      	"from \"UserRight\", \"FolderRight\" " + 
				      	"where \"FolderRight\".OID = \"UserRight\".OID and " + 
				      		"\"FolderRight\".\"Write\" = 1 and \"UserRight\".\"User\" = @user3) " +
				      "as A, \"SyncronizableItem\" " +
				    "WHERE \"SyncronizableItem\".OID=A.OID "+
				    "AND \"SyncronizableItem\".\"GCRecord\" is null";
				
				// Remove rights test AllUsersCanRemove and the Remove flags in the same union.
				string selectUserOwnedRemoveFolders =
					"select A.OID " +
					"from (" + 
				      	"SELECT \"Folder\".OID " +  
				      	"FROM \"Folder\" " +  
				      	"WHERE \"Folder\".\"Owner\" is null OR \"Folder\".\"Owner\" = @user1 OR \"Folder\".\"AllUsersCanRemove\" = 1 " +
						"UNION " + 
				      	"select \"FolderRight\".\"Folder\" " +
				      	"from \"UserUsers_GroupGroups\", \"Group\", \"GroupRight\", \"FolderRight\" " + 
				      	"where \"UserUsers_GroupGroups\".\"Users\" = @user2 and \"Group\".OID = \"UserUsers_GroupGroups\".\"Groups\" " + 
				      	"and \"GroupRight\".\"Group\" = \"Group\".OID and " + 
				      		"\"FolderRight\".OID = \"GroupRight\".OID and \"FolderRight\".\"Remove\" = 1 " +
						"UNION " + 
				      	"select \"FolderRight\".\"Folder\" " +
				      	"from \"UserRight\", \"FolderRight\" " + 
				      	"where \"FolderRight\".OID = \"UserRight\".OID and " + 
				      		"\"FolderRight\".\"Remove\" = 1 and \"UserRight\".\"User\" = @user3) " +
				      "as A, \"SyncronizableItem\" " +
				    "WHERE \"SyncronizableItem\".OID=A.OID "+
				    "AND \"SyncronizableItem\".\"GCRecord\" is null";
				
				// execute sql selects
				FbCommand fbcom = new FbCommand(selectUserOwnedReadFolders, fbcon);
				// The same user id is bound three times because each placeholder in the union is
				// its own parameter.
				fbcom.Parameters.AddWithValue("@user1", userId);
				fbcom.Parameters.AddWithValue("@user2", userId);
				fbcom.Parameters.AddWithValue("@user3", userId);
				FbDataReader dreader = fbcom.ExecuteReader();
				
				List<string> matrixDimension =  new List<string>();
				
				while (dreader.Read())
				{
					matrixDimension.Add(dreader[0].ToString());
				}
				
				// A new list is created for each key, so the four lists do not share entries.
				accessMatrix[0] = matrixDimension;
				
				fbcom = new FbCommand(selectUserOwnedCreateFolders, fbcon);
				fbcom.Parameters.AddWithValue("@user1", userId);
				fbcom.Parameters.AddWithValue("@user2", userId);
				fbcom.Parameters.AddWithValue("@user3", userId);
				dreader = fbcom.ExecuteReader();
				
				matrixDimension =  new List<string>();
				
				while (dreader.Read())
				{
					matrixDimension.Add(dreader[0].ToString());
				}
				
				accessMatrix[1] = matrixDimension;
				
				fbcom = new FbCommand(selectUserOwnedWriteFolders, fbcon);
				fbcom.Parameters.AddWithValue("@user1", userId);
				fbcom.Parameters.AddWithValue("@user2", userId);
				fbcom.Parameters.AddWithValue("@user3", userId);
				dreader = fbcom.ExecuteReader();
				
				matrixDimension =  new List<string>();
				
				while (dreader.Read())
				{
					matrixDimension.Add(dreader[0].ToString());
				}
				
				accessMatrix[2] = matrixDimension;
				
				fbcom = new FbCommand(selectUserOwnedRemoveFolders, fbcon);
				fbcom.Parameters.AddWithValue("@user1", userId);
				fbcom.Parameters.AddWithValue("@user2", userId);
				fbcom.Parameters.AddWithValue("@user3", userId);
				dreader = fbcom.ExecuteReader();
				
				matrixDimension =  new List<string>();
				
				while (dreader.Read())
				{
					matrixDimension.Add(dreader[0].ToString());
				}
				
				accessMatrix[3] = matrixDimension;
			}
			catch (Exception ex)
			{
				// After an error the matrix is returned holding only the keys filled so far,
				// possibly none.
				Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
			}
			finally
			{
				if (fbcon != null)
				{
					fbcon.Close();
				}
			}
			
			return accessMatrix;
		}
		
		public override bool GetDatabaseInfos(string database,out int syncItemCount, out DateTime sfLastModified)
		{
			// The outputs start at MinValue and 0, so a failure or an empty table still leaves
			// defined values.
			sfLastModified = DateTime.MinValue;
			syncItemCount = 0;
			
			// For MDB files this asks for a password and returns null when the dialog is
			// cancelled. Open then throws and the method returns false.
			IDbConnection conn = GetImportDbConnection(database);
			
			try
			{
				conn.Open();
				
				string selectCommand = "SELECT MAX(\"LastModified\") FROM \"SyncronizableItem\";";
				
				// clarify if MDB or FDB
				if (conn is OleDbConnection)
				{
					// Jet needs bracketed names, while Firebird needs the quoted mixed-case
					// identifiers, so each query has two spellings.
					selectCommand = "SELECT MAX([LastModified]) FROM [SyncronizableItem];";
				}
				
				// find latest datetime
				IDbCommand iDBCommand = conn.CreateCommand();
				iDBCommand.CommandText = selectCommand;
				
				object result = iDBCommand.ExecuteScalar();
				
				// MAX over no rows is DBNull, which leaves sfLastModified at MinValue.
				if (result != DBNull.Value)
				{
					sfLastModified = (DateTime)result;
				}
				
				string selectCommand1 = "SELECT COUNT (*) FROM \"SyncronizableItem\" WHERE \"GCRecord\" IS NULL";
				
				// clarify if MDB or FDB
				if (conn is OleDbConnection)
				{
					selectCommand1 = "SELECT COUNT (*) FROM [SyncronizableItem] WHERE [GCRecord] IS NULL";
				}
				
				// count all items which are not removed
				iDBCommand.CommandText = selectCommand1;
				syncItemCount = Convert.ToInt32(iDBCommand.ExecuteScalar());
				
				return true;
			}
			catch(Exception)
			{
				return false;
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
				}
			}
		}
		
		/// <summary>
		/// Per-table progress of ImportDatabase. The maximum is the table count and the value is
		/// the number of tables done.
		/// </summary>
		public event EventHandler<ProgressEventArgs> ImportProgressChanged;
		
		/// <summary>
		/// Per-row progress within one table, raised on every tenth row.
		/// </summary>
		public event EventHandler<ProgressEventArgs> ImportRowProgressChanged;
		
		/// <summary>
		/// OIDs of import-side UserReminder rows whose Reminder is null or empty. ImportTable skips
		/// these OIDs in all three reminder tables.
		/// </summary>
		private HashSet<string> EmptyUserReminders;
		
		/// <summary>
		/// Import database's XPObjectType OID mapped to its type name, filled by ReadObjectTypes.
		/// </summary>
		private Dictionary<int, string> ImportObjectTypes;
		
		/// <summary>
		/// Server type name mapped to server OID. ImportRow chains the two maps to translate
		/// ObjectType values.
		/// </summary>
		private Dictionary<string, int> ServerObjectTypes;
		
		/// <summary>
		/// OID mapped to the LastModified date, or Created when that is null, taken from a table
		/// with a LastModified column. Later tables without their own date column compare against
		/// it.
		/// </summary>
		private Dictionary<string, DateTime> preSyncFrameworkLastMods;
		
		// maintain spcecial treatment for sync framework reminders
		private Dictionary<string, string> preSyncFrameworkReminders;
		
		public string ImportDatabase(string serverDb, string importDb)
		{
			// Both maps are reset for each import, so nothing carries over between runs.
			preSyncFrameworkLastMods = new Dictionary<string, DateTime>();
			preSyncFrameworkReminders = new Dictionary<string, string>();
			
			FbConnection firebirdConServer = null;
			IDbConnection importConnection = null;
			FbTransaction serverTrans = null;
			
			try
			{
				firebirdConServer = new FbConnection(GetRootConnectionString_UTF8(serverDb));
				firebirdConServer.Open();
				
				// One transaction spans the whole import, and Commit is called only after every
				// table has been processed.
				serverTrans = firebirdConServer.BeginTransaction();
				
				importConnection = GetImportDbConnection(importDb);
				
				// connection aborted by user
				if (importConnection == null)
				{
					// A cancelled MDB password dialog ends the import with this message before
					// anything is read.
					return "Import cancelled.";
				}
				
				importConnection.Open();

				// The type maps must exist before the first table, because ImportRow translates
				// ObjectType through them.
				ReadObjectTypes(firebirdConServer, serverTrans, importConnection);
				
				// Must also run before the tables, because ImportTable consults EmptyUserReminders
				// for every reminder row.
				ReadEmptyUserReminders(importConnection);
				
				// Sets of OIDs, so a row that shows up in several tables sharing its OID is
				// counted once in the summary.
				HashSet<String> newRows = new HashSet<String>();
				HashSet<String> overwritten = new HashSet<String>();
				int importRow = 0;
				
				ArrayList tablenamelist = GetSyncTableList();
				
				if (ImportProgressChanged != null) ImportProgressChanged(this, new ProgressEventArgs(0, tablenamelist.Count, 0, BLL.Resources.Strings.DB_IMPORTING));
				
				foreach (string tablename in tablenamelist)
				{
					ImportTable(serverTrans, firebirdConServer, importConnection, tablename, ref newRows, ref overwritten);
					
					importRow++;
					if (ImportProgressChanged != null) ImportProgressChanged(this, new ProgressEventArgs(0, tablenamelist.Count, importRow, BLL.Resources.Strings.DB_IMPORTING_TABLE + " " + (importRow+1) + " / " + tablenamelist.Count));
				}
				
				if (ImportProgressChanged != null) ImportProgressChanged(this, new ProgressEventArgs(0, tablenamelist.Count, importRow, BLL.Resources.Strings.DB_IMPORT_FIN));
				
				serverTrans.Commit();
				
				// IMPORT_SUMMARY receives the number of distinct new OIDs and of distinct
				// overwritten OIDs.
				string summary = String.Format(BLL.Resources.Strings.IMPORT_SUMMARY, newRows.Count, overwritten.Count);
				
				return summary;
			}
			catch (Exception ex)
			{
				Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
				// On error the returned string is the exception text instead of the summary, and
				// the transaction is never committed.
				return ex.ToString();
			}
			finally
			{
				if (firebirdConServer != null) firebirdConServer.Close();
				if (importConnection != null) importConnection.Close();
			}
		}
		
		private IDbConnection GetImportDbConnection(string importDb)
		{
			IDbConnection fbconImport = null;
			
			// import from MDB file
			if (importDb.ToUpper().EndsWith(".MDB"))
			{
				// A name ending in .MDB, in any letter case, is opened through Jet OLE DB after
				// asking for a password. Cancelling the dialog returns null.
				PasswordDlg dlg = new PasswordDlg();
				if (dlg.ShowDialog() != DialogResult.OK)
				{
					return null;
				}
				string adminpwEnc = dlg.Password;
				
				// The entered text goes through EncryptionUtils.EncryptAdminPassword with false
				// before it is used as the Jet database password.
				string adminpwDec = LowLevelTools.EncryptionUtils.EncryptAdminPassword(adminpwEnc, false);
				
				string connectionStringMDB =
					string.Format("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source={0};" + "Jet OLEDB:Database Password={1};",
					              importDb,
					              adminpwDec
					             );
				
				fbconImport = new OleDbConnection(connectionStringMDB);
			}
			// import from FDB file
			else
			{
				// GetDbVersion returns null when METAGUID has no DBVERSION column or cannot be
				// read. Such files are opened with ISO8859_1, all others with UTF8.
				string dbVersion = GetDbVersion(importDb);
				
				if (dbVersion == null)
				{
					fbconImport = new FbConnection(GetRootConnectionString_ISO8859_1(importDb));
				}
				else
				{
					fbconImport = new FbConnection(GetRootConnectionString_UTF8(importDb));
				}
			}
			
			return fbconImport;
		}
		
		// maintain special treatment for sync framework reminders
		private void ReadEmptyUserReminders(IDbConnection fbconImport)
		{
			EmptyUserReminders = new HashSet<string>();
			
			IDbCommand fbcomImport = fbconImport.CreateCommand();
            if (fbconImport is FbConnection)
            {
                fbcomImport.CommandText = "select * from \"UserReminder\" where \"UserReminder\".\"Reminder\" IS NULL OR \"UserReminder\".\"Reminder\" = ''";
            }
            else
            {
                fbcomImport.CommandText = "select * from UserReminder where UserReminder.Reminder IS NULL OR UserReminder.Reminder = ''";
            }

            IDataReader dr = fbcomImport.ExecuteReader();
            while (dr.Read())
            {
                // OIDs are trimmed because CHAR columns come back blank-padded, and ImportTable
                // compares trimmed values too.
                string oid = dr["OID"].ToString().Trim();
                EmptyUserReminders.Add(oid);
            }
		}
		
		private void ReadObjectTypes(FbConnection fbconServer, FbTransaction serverTranse, IDbConnection fbconImport)
		{
			string commandText = "SELECT * FROM \"XPObjectType\"";
			// Server types are read inside the import transaction.
			FbCommand fbcomServer = new FbCommand(commandText, fbconServer, serverTranse);
			FbDataReader drServer = fbcomServer.ExecuteReader();
			ServerObjectTypes = new Dictionary<string, int>();
			
			while (drServer.Read())
			{
				// Add throws on a repeated TypeName, which aborts the import. The casts require
				// TypeName to be a string and OID an int.
				ServerObjectTypes.Add((string)drServer["TypeName"], (int)drServer["OID"]);
			}
			
            IDbCommand fbcomImport = fbconImport.CreateCommand();

            if (fbconImport is FbConnection)
            {
                fbcomImport.CommandText = "SELECT * FROM \"XPObjectType\"";
            }
            else
            {
                fbcomImport.CommandText = "SELECT * FROM XPObjectType";
            }

            IDataReader dr = fbcomImport.ExecuteReader();
			ImportObjectTypes = new Dictionary<int, string>();
			
			while (dr.Read())
			{
				ImportObjectTypes.Add((int)dr["OID"], (string)dr["TypeName"]);
			}
		}
		
		private void ImportTable(FbTransaction serverTranse, FbConnection fbconServer, IDbConnection fbconImport, string tablename, ref HashSet<String> importedNewRows, ref HashSet<String> importedOverwrittenRows)
		{
			try
			{
				// skip object types - they are different.
				if (tablename == "XPObjectType")
				{
					// XPObjectType rows are not copied, because type ids differ between databases;
					// ImportRow maps them by name instead.
					return;
				}
				
				// get the server database
				FbDataAdapter fbdaServer = new FbDataAdapter();
				// Loads the whole server table. The FbCommandBuilder attached to the adapter
				// supplies the insert and update statements that Update runs later.
				fbdaServer.SelectCommand = new FbCommand("SELECT * FROM \"" + tablename + "\"", fbconServer, serverTranse);
				
				new FbCommandBuilder(fbdaServer);
				DataSet dsServer = new DataSet();
				fbdaServer.Fill(dsServer);
				// Renamed so that Update(dsServer, tablename) finds this table.
				dsServer.Tables[0].TableName = tablename;
				string importCommand = "";

                if (fbconImport is FbConnection)
                {
                    importCommand = "SELECT * FROM \"" + tablename + "\"";
                }
                else
                {
                    // Jet files use the long link-table names, which MapPreSyncTableName restores.
                    importCommand = "SELECT * FROM [" + MapPreSyncTableName(tablename) + "]";
                }
                
                IDataAdapter daImport = null;
				DataSet dsImport = new DataSet();
				
				if (fbconImport is FbConnection)
				{
					DataTable tables = ((FbConnection)fbconImport).GetSchema("Tables", null);
					// A table missing from the import file is skipped without error.
					DataRow[] rows = tables.Select("TABLE_NAME='" + tablename + "'");
					if (rows.Length == 0)
					{
						// the table does not exist
						return;
					}

                    daImport = new FbDataAdapter(importCommand, ((FbConnection)fbconImport));
                    ((FbDataAdapter)daImport).Fill(dsImport, tablename);
                }
                else if (fbconImport is OleDbConnection)
                {
                    // special handling: get schema
                    DataTable tables = ((OleDbConnection)fbconImport).GetOleDbSchemaTable(OleDbSchemaGuid.Tables_Info, null);
                    DataRow[] rows = tables.Select("TABLE_NAME='" + MapPreSyncTableName(tablename) + "'");
                    if (rows.Length == 0)
                    {
                        // the table does not exist
                        return;
                    }

                    daImport = new OleDbDataAdapter(importCommand, (OleDbConnection)fbconImport);
                    ((OleDbDataAdapter)daImport).Fill(dsImport, tablename);
                }
                else
                {
                    throw new Exception("Unsupported Database.");
                }
				
				// check if version 1 schema - create col
				if (dsServer.Tables[0].Columns.Contains("ORDERCOL"))
				{
					// When the server table has ORDERCOL, every import row gets its depth in the
					// Parent tree and rows are visited sorted by ORDERCOL, so parents come before
					// their children.
					CheckRepairOrderColValues(dsImport);
					dsImport.Tables[0].DefaultView.Sort = "ORDERCOL";
				}
				
				bool cudNew = false;
				bool cudOverwritten = false;
				
				int caringCounter = 0;
				
				foreach (DataRowView viewRow in dsImport.Tables[0].DefaultView)
				{
                    DataRow importRow = viewRow.Row;

                    try
					{
						cudNew = false;
						cudOverwritten = false;
						
						// import all data from older versions
						string serverCurrentRowID = importRow["OID"].ToString().Trim();
						
						// NOTE maintain special treatment for sync framework reminders
						if (tablename == "UserReminder" || tablename == "UserApptReminder" || tablename == "UserTaskReminder")
						{
							// skip empty reminders
							if (EmptyUserReminders.Contains(serverCurrentRowID)) continue;
						}
						
						// lastMod comes from SFLASTMODIFIED when present. Otherwise it is taken
						// from LastModified, or Created when that is null, and remembered for the
						// OID. Failing both, an earlier table's remembered value is used; if none
						// exists it stays MinValue and never beats a server row.
						DateTime lastMod = DateTime.MinValue;
						if (importRow.Table.Columns.Contains("SFLASTMODIFIED"))
						{
							lastMod = (DateTime)importRow["SFLASTMODIFIED"];
						}
						else if (importRow.Table.Columns.Contains("LastModified"))
						{
							if (importRow["LastModified"] == DBNull.Value)
							{
								lastMod = (DateTime)importRow["Created"];
							}
							else
							{
								lastMod = (DateTime)importRow["LastModified"];
							}
							
							if (!preSyncFrameworkLastMods.ContainsKey(serverCurrentRowID))
							{
								preSyncFrameworkLastMods.Add(serverCurrentRowID, lastMod);
							}
						}
						else if (preSyncFrameworkLastMods.ContainsKey(serverCurrentRowID))
						{
							lastMod = preSyncFrameworkLastMods[serverCurrentRowID];
						}
						
						// Looked up by OID in the server table loaded at the start. Rows added
						// earlier in this loop are found as well.
						DataRow[] existingRows = dsServer.Tables[0].Select("OID='" + serverCurrentRowID + "'");
						if (existingRows.Length < 1)
						{
							// new row
							DataRow newRow = dsServer.Tables[0].NewRow();
							if (ImportRow(tablename, newRow, importRow))
							{
								dsServer.Tables[0].Rows.Add(newRow);
								cudNew = true;
								
								if (!importedNewRows.Contains(serverCurrentRowID)) importedNewRows.Add(serverCurrentRowID);
							}
						}
						else
						{
							// updated row
							DateTime lastServerModified = (DateTime)existingRows[0]["SFLASTMODIFIED"];
							// An existing row is overwritten only when the import date is strictly
							// newer than the server's SFLASTMODIFIED.
							if (lastMod > lastServerModified)
							{
								if (ImportRow(tablename, existingRows[0], importRow))
								{
									cudOverwritten = true;
									
									if (!importedOverwrittenRows.Contains(serverCurrentRowID)) importedOverwrittenRows.Add(serverCurrentRowID);
								}
							}
						}

						if (cudNew || cudOverwritten)
						{
							// Each changed row is written at once through the adapter.
							fbdaServer.Update(dsServer, tablename);
						}

                        caringCounter ++;
						// Progress is raised every tenth row, with the import table's row count as
						// the maximum.
						if (caringCounter % 10 == 0 && ImportRowProgressChanged != null)
						{
							ImportRowProgressChanged(this, new ProgressEventArgs(0, dsImport.Tables[0].Rows.Count, caringCounter, ""));
						}
					}
					catch(Exception ex)
					{
						Tracer.WriteLine("---> ERROR, Table: " + tablename + ", New: " + cudNew + ", Update: " + cudOverwritten + DumpRow(importRow), Tracer.MessageTypes.Error);
						Tracer.WriteLine("Import Row Error (" + ex.Message + "). Leaving out row.", Tracer.MessageTypes.Error);
						// RejectChanges drops the failed row's pending change so the next Update
						// does not retry it; the loop then moves on.
						dsServer.Tables[0].RejectChanges();
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
				// Errors outside the row loop are logged and rethrown, so ImportDatabase stops and
				// never commits.
				throw ex;
			}
		}
		
		/// <summary>
		/// prepares a REdB table to be imported w/o ORDERCOL
		/// </summary>
		/// <param name="importSet"></param>
		public static void CheckRepairOrderColValues(DataSet importSet)
		{
			DataTable table = importSet.Tables[0];
				
			if (!table.Columns.Contains("ORDERCOL"))
			{
				// ORDERCOL is added as text when the import table lacks it; every row's value is
				// overwritten in the loop below.
				table.Columns.Add("ORDERCOL", typeof(string));
			}
			
			foreach (DataRow row in table.Rows)
			{
				int depth = 0;
				// depth counts ancestors: a folder without a parent gets 0, its child 1 and a
				// grandchild 2.
				GetOrderColDepth(table, row, ref depth);
				row["ORDERCOL"] = depth;
			}
		}
		
		private static void GetOrderColDepth(DataTable table, DataRow row, ref int depth)
		{
			// A null Parent produces the filter OID='', which matches no row and ends the walk.
			// Each parent found adds one and the walk continues from it.
			DataRow[] rows = table.Select("OID='" + row["Parent"] + "'");
			
			if (rows.Length > 0)
			{
				depth++;
				GetOrderColDepth(table, rows[0], ref depth);
			}
		}
		
		private string MapPreSyncTableName(string tablename)
		{
			// Maps the shortened link-table names used on the server to the full names found in
			// Jet import files. Any other name is returned unchanged.
			if (tablename == "FolderApptItemItems_Ap_DFF0F5F4") return "FolderApptItemItems_ApptFolderFolders";
			if (tablename == "FolderContactItemConta_FE4F38FC") return "FolderContactItemContacts_FolderApptItemAppointments";
			if (tablename == "FolderContactItemItems_E07C250E") return "FolderContactItemItems_ContactFolderFolders";
			if (tablename == "FolderItemFolderItems__0D3753B0") return "FolderItemFolderItems_CategoryCategories";
			if (tablename == "NoteFolderFolders_Fold_801F169E") return "NoteFolderFolders_FolderNoteItemItems";
			if (tablename == "TaskFolderFolders_Fold_207F1058") return "TaskFolderFolders_FolderTaskItemItems";
			
			return tablename;
		}
		
		public static string DumpRow(DataRow importRow)
		{
			string needed = "";
			
			foreach (DataColumn dc in importRow.Table.Columns)
			{
				// Produces text such as [OID] = '…', [Subject] = '…', for the error log; DBNull
				// prints as empty.
				needed = needed + "[" + dc.ColumnName + "] = '" + importRow[dc] + "', ";
			}
			
			return needed;
		}
		
		/// <summary>
		/// import a physical row from a database to a virtual row in the current database
		/// </summary>
		/// <param name="serverNewRow"></param>
		/// <param name="importRow"></param>
		private bool ImportRow(string tablename, DataRow serverNewRow, DataRow importRow)
		{
            // Walks the server table's columns. Import columns the server lacks are ignored, and
            // server columns missing from the import keep their defaults.
            foreach (DataColumn importCol in serverNewRow.Table.Columns)
            {
                // NOTE the older database used a client side integer counter for the object type
                // the database server now knows a set of tables and their id by typename
                // connect and convert
                if (tablename == "SyncronizableItem" || tablename == "UserReminder")
                {
                    if (importCol.ColumnName == "ObjectType")
                    {
                        // The import id is turned into a type name and then into the server's id
                        // for that name. A name the server does not know makes the method return
                        // false, so the row is not imported.
                        int importObjectType = (int)importRow["ObjectType"];
                        string objectTypeName = ImportObjectTypes[importObjectType];

                        if (ServerObjectTypes.ContainsKey(objectTypeName))
                        {
                            int objectTypeId = ServerObjectTypes[objectTypeName];
                            {
                                serverNewRow["ObjectType"] = objectTypeId;
                            }
                        }
                        else
                        {
                            return false;
                        }
                        continue;
                    }
                }

                // NOTE convert between pre-sync framework and post-sync framework reminders
                if (tablename == "UserReminder" || tablename == "UserApptReminder" || tablename == "UserTaskReminder")
                {
                    if (importCol.ColumnName == "OID")
                    {
                        string importedReminderOid = "" + importRow["OID"];
                        // A 36-character GUID string is kept. Shorter, older ids get a new GUID,
                        // remembered so that the same old id receives the same new OID in all
                        // three reminder tables.
                        if (importedReminderOid.Length >= 36)
                        {
                            serverNewRow["OID"] = importRow["OID"];
                        }
                        else
                        {
                            string newReminderOid;
                            if (preSyncFrameworkReminders.ContainsKey(importedReminderOid))
                            {
                                newReminderOid = preSyncFrameworkReminders[importedReminderOid];
                            }
                            else
                            {
                                newReminderOid = System.Guid.NewGuid().ToString();
                                preSyncFrameworkReminders.Add(importedReminderOid, newReminderOid);
                            }
                            serverNewRow["OID"] = newReminderOid;
                        }
                        continue;
                    }
                }

                // import sql2003 BOOL value as integer 1 or 0
                if (importRow.Table.Columns.Contains(importCol.ColumnName) && importRow[importCol.ColumnName].GetType() == typeof(bool))
                {
                    // Jet boolean values arrive as bool and are stored as 1 or 0.
                    serverNewRow[importCol] = (bool)importRow[importCol.ColumnName] ? 1 : 0;
                }
                else if (importRow.Table.Columns.Contains(importCol.ColumnName))
                {
                    serverNewRow[importCol] = importRow[importCol.ColumnName];
                }
            }

            // update originator id is null for old clients
            if (serverNewRow["UPDATE_ORIGINATOR_ID"] == DBNull.Value)
            {
                // The server table must have an UPDATE_ORIGINATOR_ID column; a null value there is
                // replaced by 0.
                serverNewRow["UPDATE_ORIGINATOR_ID"] = 0;
            }

            return true;
		}
        
        /// <summary>
        /// create database version column, for converting old databases
        /// </summary>
        internal void CreateVersionColumn()
        {
            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();
                // Adds DBVERSION to METAGUID. When the column already exists the error is only
                // logged. GetDbVersion and SetDbVersion use this column.
                FbCommand fbcom = new FbCommand("ALTER TABLE METAGUID ADD DBVERSION VARCHAR(5) CHARACTER SET UTF8 COLLATE UTF8", fbcon);
                fbcom.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        internal void CreateNotifyTable()
        {
            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();
                // Creates the NOTIFICATION table that GetNotificationSet, SaveNotificationSet and
                // GetNotificationCount use. Failures, an existing table for instance, are only
                // logged.
                string cmd =
                    @"CREATE TABLE NOTIFICATION (
                            NID CHAR(36) NOT NULL,
                            TEXT VARCHAR(255),
                            CREATED TIMESTAMP,
                            USERID CHAR(36),
                            ITEMID CHAR(36),
                            ITEM_TYPE INTEGER)";
                FbCommand fbcom = new FbCommand(cmd, fbcon);
                fbcom.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        internal void CreateSyncServiceTables()
        {
            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();
                // SYNCRES_APPT and SYNCRES_CONTACT get identical columns. The first failing
                // statement skips all later ones, so a partly existing setup is not completed.
                string cmd =
                    @"CREATE TABLE SYNCRES_APPT (
                            RESID INTEGER NOT NULL,
                            RID VARCHAR(80),
                            LID VARCHAR(40),
                            HASHVAL CHAR(32),
                            CONFIRMED SMALLINT NOT NULL,
                            RHOST VARCHAR(160) NOT NULL,
                            RTYPE VARCHAR(20) NOT NULL,
                            FOLDEROID CHAR(36) NOT NULL)";
                FbCommand fbcom = new FbCommand(cmd, fbcon);
                fbcom.ExecuteNonQuery();

                cmd = "alter table SYNCRES_APPT add constraint PK_SYNCRES_APPT primary key (RESID)";
                fbcom = new FbCommand(cmd, fbcon);
                fbcom.ExecuteNonQuery();

                cmd = "CREATE SEQUENCE GEN_SYNCRES_APPT_ID";
                fbcom = new FbCommand(cmd, fbcon);
                fbcom.ExecuteNonQuery();
 
                // The before-insert trigger takes RESID from the sequence only when the insert
                // leaves it null, so explicit ids are kept.
                cmd = "create trigger syncres_appt_bi for syncres_appt active " +
                    "before insert position 0 " +
                    "as begin   if (new.resid is null) then     new.resid = gen_id(gen_syncres_appt_id,1); end;";
                fbcom = new FbCommand(cmd, fbcon);
                fbcom.ExecuteNonQuery();

                cmd =
                    @"CREATE TABLE SYNCRES_CONTACT (
                            RESID INTEGER NOT NULL,
                            RID VARCHAR(80),
                            LID VARCHAR(40),
                            HASHVAL CHAR(32),
                            CONFIRMED SMALLINT NOT NULL,
                            RHOST VARCHAR(160) NOT NULL,
                            RTYPE VARCHAR(20) NOT NULL,
                            FOLDEROID CHAR(36) NOT NULL)";
                fbcom = new FbCommand(cmd, fbcon);
                fbcom.ExecuteNonQuery();

                cmd = "alter table SYNCRES_CONTACT add constraint PK_SYNCRES_CONTACT primary key (RESID)";
                fbcom = new FbCommand(cmd, fbcon);
                fbcom.ExecuteNonQuery();

                cmd = "CREATE SEQUENCE GEN_SYNCRES_CONTACT_ID";
                fbcom = new FbCommand(cmd, fbcon);
                fbcom.ExecuteNonQuery();

                cmd = "create trigger syncres_contact_bi for syncres_contact active " +
                    "before insert position 0 " +
                    "as begin  if (new.resid is null) then     new.resid = gen_id(gen_syncres_contact_id,1); end;";
                fbcom = new FbCommand(cmd, fbcon);
                fbcom.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        /// <summary>
        /// write database version
        /// </summary>
        internal void SetDbVersion(string shortVersion)
        {
            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();
                // No WHERE clause, so every METAGUID row receives the version.
                FbCommand fbcom = new FbCommand("UPDATE metaguid set metaguid.dbversion=@version", fbcon);
                fbcom.Parameters.AddWithValue("@version", shortVersion);
                fbcom.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        /// <summary>
        /// read database version. Return version string or null.
        /// </summary>
        /// <returns></returns>
        internal string GetDbVersion(string database)
        {
            FbConnection fbcon = null;
            
            try
            {
                fbcon = new FbConnection(GetRootConnectionString_UTF8(database));
                fbcon.Open();
                FbCommand fbcom = new FbCommand("SELECT dbversion from METAGUID", fbcon);
                // A NULL value becomes an empty string rather than null. Null is returned only
                // when the query fails, for instance when DBVERSION does not exist.
                string dbversion = "" + fbcom.ExecuteScalar();
                return dbversion;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Warning);
                Tracer.WriteLine("Column DBVERSION exists from version 5.1 on. No column means older version.", Tracer.MessageTypes.Warning);
                return null;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public bool CheckDbColumnExists(string database, string table, string column)
        {
            FbConnection fbcon = null;

            try
            {
                fbcon = new FbConnection(GetRootConnectionString_UTF8(database));
                fbcon.Open();
                // Existence is probed by selecting the column. A missing table or column makes the
                // query fail and the method return false, and no rows are needed.
                FbCommand fbcom = new FbCommand("SELECT \"" + column + "\" FROM \"" + table + "\"", fbcon);
                FbDataReader fbread = fbcom.ExecuteReader();
                return fbread.FieldCount > 0;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Warning);
                return false;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        /// <summary>
        /// try a connection. Returns true if connection is ok. false on error.
        /// </summary>
        /// <param name="connStr"></param>
        /// <returns></returns>
        internal static bool TryConnect(string connStr)
        {
            FbConnection fbcon = null;
            
            // test that db is still online and online db's user credentials match
            try
            {
                // Only opening the connection is tested; finally closes it again.
                fbcon = new FbConnection(connStr);
                fbcon.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                    fbcon = null;
                }
            }
        }

        /// <summary>
        /// returns a datatable with recurring data from the server database layer
        /// </summary>
        /// <returns></returns>
        public DataTable GetSeriesTable_PublicOwning(string ownerId)
        {
            FbConnection fbcon = null;

            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();

                // Live appointments of AppointmentType 1 in folders that have no owner or are
                // owned by ownerId.
                string cmd =
                    "SELECT \"FolderItem\".\"Description\" AS Description , \"FolderItem\".\"Subject\" AS Subject, \"FolderRecurItem\".\"Status\" AS Status , \"FolderRecurItem\".\"Location\"  AS Location, " +
                    "\"FolderRecurItem\".\"Start\" AS \"Start\" , \"FolderRecurItem\".OID AS \"OID\", \"FolderRecurItem\".\"End\" AS \"End\", " +
                    "\"FolderRecurItem\".\"AllDay\" AS \"AllDay\", \"FolderRecurItem\".\"RecurPattern\" AS \"RecurPattern\" " +
                    "FROM \"FolderApptItem\" INNER JOIN \"FolderRecurItem\" ON (\"FolderApptItem\".OID = \"FolderRecurItem\".OID) " +
                    "INNER JOIN \"FolderItem\" ON (\"FolderApptItem\".OID = \"FolderItem\".OID) " +
                    "INNER JOIN \"SyncronizableItem\" ON (\"FolderApptItem\".OID = \"SyncronizableItem\".OID) " +
                    "INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\" ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\") " +
                    "INNER JOIN \"Folder\" ON ( \"FolderApptItemItems_Ap_DFF0F5F4\".\"Folders\" = \"Folder\".OID) " +
                    "WHERE \"SyncronizableItem\".\"GCRecord\" IS NULL AND \"FolderRecurItem\".\"AppointmentType\" = 1" +
                    " AND (\"Folder\".\"Owner\" is null OR \"Folder\".\"Owner\" = @ownerId)";

                FbDataAdapter dataAdapter = new FbDataAdapter(cmd, fbcon);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@ownerId", ownerId);

                DataSet dataset = new DataSet();
                dataAdapter.Fill(dataset);
                return dataset.Tables[0];
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return null;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        /// <summary>
        /// returns a datatable with recurring data from the server database layer
        /// </summary>
        /// <returns></returns>
        public DataTable GetExceptionTable_PublicOwning(string ownerId)
        {
            FbConnection fbcon = null;

            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();

                // The literal columns ID and INSTANCE are placeholders that the loop below fills
                // per row. The rows selected have AppointmentType 3 or 4.
                string cmd =
                    "SELECT '' AS ID, 0 AS INSTANCE, \"FolderItem\".\"Description\" AS Description , \"FolderItem\".\"Subject\" AS Subject, \"FolderRecurItem\".\"Status\" AS Status , " +
                    "\"FolderRecurItem\".\"Location\"  AS Location, \"FolderRecurItem\".\"Start\" AS \"Start\" , \"FolderRecurItem\".OID AS \"OID\", \"FolderRecurItem\".\"End\" AS \"End\", " +
                    "\"FolderRecurItem\".\"RecurPattern\" AS \"RecurPattern\", \"FolderRecurItem\".\"AllDay\" AS \"AllDay\", \"FolderRecurItem\".\"AppointmentType\" AS \"AppointmentType\" " +
                    "FROM \"FolderApptItem\" INNER JOIN \"FolderRecurItem\" ON (\"FolderApptItem\".OID = \"FolderRecurItem\".OID) " +
                    "INNER JOIN \"FolderItem\" ON (\"FolderApptItem\".OID = \"FolderItem\".OID) " +
                    "INNER JOIN \"SyncronizableItem\" ON (\"FolderApptItem\".OID = \"SyncronizableItem\".OID) " +
                    "INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\" ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\") " +
                    "INNER JOIN \"Folder\" ON ( \"FolderApptItemItems_Ap_DFF0F5F4\".\"Folders\" = \"Folder\".OID) " +
                    "WHERE \"SyncronizableItem\".\"GCRecord\" IS NULL AND (\"FolderRecurItem\".\"AppointmentType\" = 3 OR \"FolderRecurItem\".\"AppointmentType\" = 4) " +
                    "AND (\"Folder\".\"Owner\" is null OR \"Folder\".\"Owner\" = @ownerId)";

                // execute SQL query
                FbDataAdapter dataAdapter = new FbDataAdapter(cmd, fbcon);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@ownerId", ownerId);
                DataSet dataset = new DataSet();
                dataAdapter.Fill(dataset);
                // filter duplicate entries which are caused by double synced exceptions
                HashSet<string> seeInstances = new HashSet<string>();
                foreach (DataRow excRow in dataset.Tables[0].Rows)
                {
                    // Id and Index are read from RecurPattern with RecurrenceHelper and joined
                    // into the key excKey.
                    string excId = RecurrenceHelper.FindValueString("Id", null, (string)excRow["RecurPattern"]);
                    int excInstance = RecurrenceHelper.FindValueInt("Index", 0, (string)excRow["RecurPattern"]);
                    string excKey = excId + ":" + excInstance;
                    // The first row for an id:index pair keeps that pair; later rows with the same
                    // pair are deleted. Two rows with Index 2 of the same Id leave only the first.
                    if (!seeInstances.Contains(excKey))
                    {
                        excRow["ID"] = excId;
                        excRow["INSTANCE"] = excInstance;
                        seeInstances.Add(excKey);
                    }
                    else
                    {
                        excRow.Delete();
                    }
                }
                // ID and INSTANCE become the primary key, so callers can find an exception by
                // series id and occurrence index.
                dataset.Tables[0].PrimaryKey = new DataColumn[] { dataset.Tables[0].Columns["ID"], dataset.Tables[0].Columns["INSTANCE"] };
                return dataset.Tables[0];
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return null;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        /// <summary>
        /// returns a datatable with recurring data from the server database layer
        /// </summary>
        /// <returns></returns>
        public DataTable GetNonRecurringTable_PublicOwning(string ownerId, DateTime start, DateTime end)
        {
            FbConnection fbcon = null;

            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();

                // Live appointments with IsRecurrening 0 whose Start lies between start and end,
                // both bounds inclusive at minute precision.
                string cmd =
                    "SELECT \"FolderItem\".\"Description\" AS Description , \"FolderItem\".\"Subject\" AS Subject, \"FolderRecurItem\".\"Status\" AS Status , \"FolderRecurItem\".\"Location\"  AS Location, " +
                    "\"FolderRecurItem\".\"Start\" AS \"Start\" , \"FolderRecurItem\".OID AS \"OID\", \"FolderRecurItem\".\"End\" AS \"End\", " +
                    "\"FolderRecurItem\".\"AllDay\" AS \"AllDay\", \"FolderRecurItem\".\"RecurPattern\" AS \"RecurPattern\" " +
                    "FROM \"FolderApptItem\" INNER JOIN \"FolderRecurItem\" ON (\"FolderApptItem\".OID = \"FolderRecurItem\".OID) INNER JOIN " +
                    "\"FolderItem\" ON (\"FolderApptItem\".OID = \"FolderItem\".OID) INNER JOIN \"SyncronizableItem\" ON (\"FolderApptItem\".OID = \"SyncronizableItem\".OID) " +
                    "INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\" ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\") " +
                    "INNER JOIN \"Folder\" ON ( \"FolderApptItemItems_Ap_DFF0F5F4\".\"Folders\" = \"Folder\".OID) " +
                    "WHERE \"SyncronizableItem\".\"GCRecord\" IS NULL AND (\"FolderRecurItem\".\"Start\" >= '" + start.ToString(sqlDateTimeFormat, germanDateInfo) + "' " +
                    " AND \"FolderRecurItem\".\"Start\" <= '" + end.ToString(sqlDateTimeFormat, germanDateInfo) + "') " +
                    "AND \"FolderRecurItem\".\"IsRecurrening\" = 0 AND (\"Folder\".\"Owner\" is null OR \"Folder\".\"Owner\" = @ownerId)";

                FbDataAdapter dataAdapter = new FbDataAdapter(cmd, fbcon);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@ownerId", ownerId);

                DataSet dataset = new DataSet();
                dataAdapter.Fill(dataset);
                return dataset.Tables[0];
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return null;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public DataSet GetApptPushReminders()
        {
            FbConnection fbcon = null;

            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();

                // Joins reminders to their appointments, subjects and users. Only reminders with
                // PushReminder 1, not deleted, with non-empty text, whose user's PushMethod equals
                // the literal in the query, are returned.
                string cmd =
                    "SELECT U.OID, U.\"UserId\", U.\"Reminder\", U.\"PushReminderSent\", A.\"Appt\", F.\"Start\", F.\"End\", F.\"AppointmentType\", FI.\"Subject\", US.\"MobileToken\" " +
                    "FROM \"UserReminder\" U, \"UserApptReminder\" A, \"FolderRecurItem\" F, \"FolderItem\" FI, \"User\" US " +
                    "WHERE U.OID=A.OID AND A.\"Appt\"=F.OID AND F.OID=FI.OID AND US.oid=U.\"UserId\" " +
                    "AND U.\"PushReminder\"=1 AND U.\"GCRecord\" is null " +
                    "AND U.\"Reminder\" is not null AND U.\"Reminder\" <> '' " +
                    "AND US.\"PushMethod\"='apple_push'";

                FbDataAdapter fbda = new FbDataAdapter(cmd, fbcon);

                DataSet dsetRem = new DataSet();
                fbda.Fill(dsetRem);
                // Returns the whole DataSet, or null after a logged error.
                return dsetRem;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return null;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        internal DataSet GetTaskPushReminders()
        {
            FbConnection fbcon = null;

            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();

                // Same filter for task reminders; this query also returns PushMethod.
                string cmd =
                    "SELECT US.\"PushMethod\", U.OID, U.\"UserId\", U.\"Reminder\", U.\"PushReminderSent\", UTR.\"Task\", F.\"Start\", F.\"End\", FI.\"Subject\", US.\"MobileToken\" " +
                    "FROM \"UserReminder\" U, \"UserTaskReminder\" UTR, \"FolderRecurItem\" F, \"FolderItem\" FI, \"User\" US " +
                    "WHERE U.OID=UTR.OID AND UTR.\"Task\"=F.OID AND F.OID=FI.OID AND US.oid=U.\"UserId\" " +
                    "AND U.\"PushReminder\"=1 AND U.\"GCRecord\" is null " +
                    "AND U.\"Reminder\" is not null AND U.\"Reminder\" <> '' "+
                    "AND US.\"PushMethod\"='apple_push'";

                FbDataAdapter fbda = new FbDataAdapter(cmd, fbcon);

                DataSet dsetRem = new DataSet();
                fbda.Fill(dsetRem);
                return dsetRem;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return null;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        internal DataSet GetNotificationSet(string p_strUserId)
        {
            FbConnection fbcon = null;

            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();

                // Returns every notification stored for that user id.
                string cmd = "SELECT * FROM NOTIFICATION WHERE USERID = @userId";

                FbDataAdapter fbda = new FbDataAdapter(cmd, fbcon);
                fbda.SelectCommand.Parameters.AddWithValue("@userId", p_strUserId);

                DataSet dsetNot = new DataSet();
                fbda.Fill(dsetNot);

                return dsetNot;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return null;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        internal void SaveNotificationSet(DataSet dsNotification)
        {
            FbConnection fbcon = null;

            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();

                string cmd = "SELECT * FROM NOTIFICATION WHERE NID='-1'";

                FbDataAdapter fbda = new FbDataAdapter(cmd, fbcon);

                // Fill ties the adapter to NOTIFICATION through its query. The command builder
                // derives its statements from that query, and Update writes the added, changed and
                // deleted rows of the set's first table.
                fbda.Fill(dsNotification, dsNotification.Tables[0].TableName);
                new FbCommandBuilder(fbda);
                fbda.Update(dsNotification, dsNotification.Tables[0].TableName);

            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        internal DataSet GetNotificationCount()
        {
            FbConnection fbcon = null;

            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();

                // One row per user with stored notifications: the user id, the IPimeroSupport
                // column and the count as BATCH.
                string cmd =
                    "SELECT N.USERID, U.\"IPimeroSupport\", Count(*) as BATCH " +
                    "FROM notification N, \"User\" U WHERE U.OID=N.userid " + 
                    "GROUP BY N.USERID, U.\"IPimeroSupport\"";

                FbDataAdapter fbda = new FbDataAdapter(cmd, fbcon);

                DataSet dsetNot = new DataSet();
                fbda.Fill(dsetNot);

                return dsetNot;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return null;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public DataTable GetPhonePartnerhips(string p_strRTYPE)
        {
            FbConnection fbcon = null;

            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();

                // Lists the distinct host and folder pairs from both SYNCRES tables for one RTYPE.
                // The LEFT JOINs keep pairs whose folder or owner is gone, with null names, and
                // UNION removes pairs present in both tables.
                string cmd =
                    "SELECT * FROM ( " +
                    "SELECT DISTINCT S.RHOST, S.FOLDEROID, F.\"Name\" as FOLDERNAME, U.\"LastName\" || ', ' || U.\"FirstName\" as USERNAME "+
                    "FROM SYNCRES_APPT S LEFT JOIN \"Folder\" F ON (S.FOLDEROID = F.OID) LEFT JOIN \"User\" U ON (F.\"Owner\"=U.OID) WHERE RTYPE=@rtype1 " +
                    "UNION "+
                    "SELECT DISTINCT S.RHOST, S.FOLDEROID, F.\"Name\" as FOLDERNAME, U.\"LastName\" || ', ' || U.\"FirstName\" as USERNAME " +
                    "FROM SYNCRES_CONTACT S LEFT JOIN \"Folder\" F ON (S.FOLDEROID = F.OID) LEFT JOIN \"User\" U ON (F.\"Owner\"=U.OID) WHERE RTYPE=@rtype2 " +
                    ") " +
                    "ORDER BY rhost, USERNAME, FOLDERNAME";

                FbDataAdapter fbda = new FbDataAdapter(cmd, fbcon);
                fbda.SelectCommand.Parameters.AddWithValue("@rtype1", p_strRTYPE);
                fbda.SelectCommand.Parameters.AddWithValue("@rtype2", p_strRTYPE);

                DataSet dsetPP = new DataSet();
                fbda.Fill(dsetPP);

                return dsetPP.Tables[0];
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return null;
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        public void DeletePhonePartnership(string rhost, string folderoid)
        {
            FbConnection fbcon = null;

            try
            {
                fbcon = new FbConnection(GetUserConnectionString_UTF8());
                fbcon.Open();

                // Removes the pair from both tables on one connection without a transaction. An
                // error after the first delete leaves the contact rows in place.
                string cmd ="DELETE FROM SYNCRES_APPT WHERE RHOST=@rhost AND FOLDEROID=@folderoid";
                FbCommand fbcom = new FbCommand(cmd, fbcon);
                fbcom.Parameters.AddWithValue("@rhost", rhost);
                fbcom.Parameters.AddWithValue("@folderoid", folderoid);
                fbcom.ExecuteNonQuery();

                cmd = "DELETE FROM SYNCRES_CONTACT WHERE RHOST=@rhost AND FOLDEROID=@folderoid";
                fbcom = new FbCommand(cmd, fbcon);
                fbcom.Parameters.AddWithValue("@rhost", rhost);
                fbcom.Parameters.AddWithValue("@folderoid", folderoid);
                fbcom.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
            finally
            {
                if (fbcon != null)
                {
                    fbcon.Close();
                }
            }
        }

        /// <summary>
        /// resets a named SQL generator for the self defined ordercol to the last number used
        /// 
        /// useful after import and in repair/setup functions
        /// </summary>
        /// <param name="tableName"></param>
        public static void SetCorrectGenerator(
            FbConnection fbcon,
            FbTransaction transe,
            string tableName,
            string col,
            string generatorName)
        {
            try
            {
                // read max oid
                string sqlMax =
                    "SELECT MAX(\"" + tableName + "\"." + col + ") AS GEN_MAX FROM \"" + tableName + "\"";
                // Runs on the caller's connection and transaction.
                FbCommand mcom = fbcon.CreateCommand();
                mcom.Transaction = transe;
                mcom.CommandText = sqlMax;
                // On an empty table MAX returns DBNull and the generator is left unchanged.
                object maxObj = mcom.ExecuteScalar();

                // convert 
                if (maxObj != DBNull.Value && maxObj != null)
                {
                    // insert new max id
                    string sqlGenInc = "SET GENERATOR \"" + generatorName + "\" TO " + maxObj;
                    // The generator is set to the current maximum, so the next gen_id(..., 1)
                    // returns one more: a maximum of 41 makes the next value 42.
                    mcom = fbcon.CreateCommand();
                    mcom.Transaction = transe;
                    mcom.CommandText = sqlGenInc;
                    mcom.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                // Rethrown so the caller can roll back its transaction.
                throw;
            }
        }
    }
}
