// Stand-in for the data layer of DevExpress XPO (DevExpress.Xpo.DB) on Firebird 3 through
// FirebirdSql.Data.FirebirdClient: it opens the project's XPO connection strings (the
// XpoProvider key is dropped, the rest are FirebirdClient keys), creates the database and the
// tables as AutoCreateOption allows, keeps XPObjectType, and runs the object store's SQL.
// See Metadata.cs and Helpers.cs for the table layout; README.md, "Stand-ins in stubs/".
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DevExpress.Xpo.DB.Exceptions;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;
using FirebirdSql.Data.FirebirdClient;

namespace DevExpress.Xpo.DB
{
    public enum AutoCreateOption { DatabaseAndSchema, SchemaOnly, None, SchemaAlreadyExists }

    public enum SortingDirection { Ascending, Descending }

    internal class FirebirdStore : IDataLayer
    {
        public const string ObjectTypeTable = "XPObjectType";
        private readonly string connectionString;
        private readonly AutoCreateOption option;
        private readonly object sync = new object();
        private readonly HashSet<string> checkedTables = new HashSet<string>();
        private readonly Dictionary<string, HashSet<string>> tableColumns = new Dictionary<string, HashSet<string>>();
        private Dictionary<string, int> typeIds;
        private Dictionary<int, string> typeNames;
        private bool databaseChecked;

        public FirebirdStore(string xpoConnectionString, AutoCreateOption option)
        {
            connectionString = ToFirebirdConnectionString(xpoConnectionString);
            this.option = option;
        }

        public AutoCreateOption AutoCreateOption { get { return option; } }

        public string ConnectionString { get { return connectionString; } }

        public static string ToFirebirdConnectionString(string xpoConnectionString)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string part in (xpoConnectionString ?? "").Split(';')) {
                string p = part.Trim();
                if (p.Length == 0 || p.StartsWith("XpoProvider", StringComparison.OrdinalIgnoreCase)) continue;
                sb.Append(p).Append(';');
            }
            return sb.ToString();
        }

        public void Dispose() { }

        public FbConnection Open()
        {
            FbConnection con = new FbConnection(connectionString);
            try {
                con.Open();
            } catch (FbException e) {
                con.Dispose();
                if (option != AutoCreateOption.DatabaseAndSchema || databaseChecked) throw new UnableToOpenDatabaseException(connectionString, e);
                databaseChecked = true;
                try { FbConnection.CreateDatabase(connectionString, overwrite: false); } catch (FbException) { throw new UnableToOpenDatabaseException(connectionString, e); }
                con = new FbConnection(connectionString);
                con.Open();
            }
            databaseChecked = true;
            return con;
        }

        public static FbCommand Command(FbConnection con, FbTransaction tx, string sql, params object[] args)
        {
            FbCommand cmd = new FbCommand(sql, con, tx);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, SqlTypes.ToDb(args[i]));
            return cmd;
        }

        private bool CanCreateSchema { get { return option == AutoCreateOption.DatabaseAndSchema || option == AutoCreateOption.SchemaOnly; } }

        // ---- schema ----

        /// <summary>Makes sure the tables of the class (its chain and its link tables) exist, as far as the option allows.</summary>
        public void EnsureClass(XPClassInfo info)
        {
            foreach (XPClassInfo tc in info.TableChain) EnsureTable(tc);
            foreach (XPMemberInfo m in info.Members.Values) if (m.IsManyToMany) EnsureLinkTable(m);
        }

        public bool HasObjectType(XPClassInfo root)
        {
            EnsureTable(root);
            HashSet<string> cols;
            lock (sync) return tableColumns.TryGetValue(root.TableName, out cols) && cols != null && cols.Contains("ObjectType");
        }

        public bool TableExists(XPClassInfo tc)
        {
            EnsureTable(tc);
            lock (sync) return tableColumns[tc.TableName] != null;
        }

        private static bool RootNeedsObjectType(XPClassInfo root)
        {
            foreach (Type t in XPDictionary.GetKnownTypes())
                if (t != root.ClassType && root.ClassType.IsAssignableFrom(t)) return true;
            return false;
        }

        private void EnsureTable(XPClassInfo tc)
        {
            List<KeyValuePair<string, string>> columns = new List<KeyValuePair<string, string>>();
            XPMemberInfo key = tc.KeyProperty;
            columns.Add(new KeyValuePair<string, string>(key.MappingField, SqlTypes.GetSqlType(key.StorageType, key.Size)));
            if (tc.Root == tc) {
                if (tc.HasOptimisticLocking) columns.Add(new KeyValuePair<string, string>("OptimisticLockField", "INTEGER"));
                if (tc.HasDeferredDeletion) columns.Add(new KeyValuePair<string, string>("GCRecord", "INTEGER"));
            }
            foreach (XPMemberInfo m in tc.OwnColumns) columns.Add(new KeyValuePair<string, string>(m.MappingField, SqlTypes.GetSqlType(m.StorageType, m.Size)));
            bool autoNumber = tc.Root == tc && key.IsAutoGenerate && key.StorageType != typeof(Guid);
            EnsureTable(tc.TableName, key.MappingField, columns, autoNumber ? "sq_" + tc.TableName : null, tc.Root == tc ? tc : null);
        }

        public void EnsureLinkTable(XPMemberInfo m)
        {
            Type ownerKey = XPDictionary.GetClassInfo(m.Owner.ClassType).KeyProperty.StorageType;
            Type elementKey = XPDictionary.GetClassInfo(m.ReferenceType).KeyProperty.StorageType;
            List<KeyValuePair<string, string>> columns = new List<KeyValuePair<string, string>> {
                new KeyValuePair<string, string>("OID", "CHAR(36)"),
                new KeyValuePair<string, string>(m.LinkElementColumn, SqlTypes.GetSqlType(elementKey, 0)),
                new KeyValuePair<string, string>(m.LinkOwnerColumn, SqlTypes.GetSqlType(ownerKey, 0)),
                new KeyValuePair<string, string>("OptimisticLockField", "INTEGER"),
            };
            EnsureTable(m.LinkTable, "OID", columns, null, null);
        }

        private void EnsureObjectTypeTable()
        {
            EnsureTable(ObjectTypeTable, "OID", new List<KeyValuePair<string, string>> {
                new KeyValuePair<string, string>("OID", "INTEGER"),
                new KeyValuePair<string, string>("TypeName", "VARCHAR(254)"),
                new KeyValuePair<string, string>("AssemblyName", "VARCHAR(254)"),
            }, null, null);
        }

        private void EnsureTable(string table, string keyColumn, List<KeyValuePair<string, string>> columns, string sequence, XPClassInfo root)
        {
            lock (sync) {
                if (checkedTables.Contains(table)) return;
                using (FbConnection con = Open()) {
                    HashSet<string> existing = ReadColumns(con, table);
                    List<string> ddl = new List<string>();
                    // Schema work happens only under DatabaseAndSchema or SchemaOnly. Under None
                    // or SchemaAlreadyExists a missing table is just recorded as null in
                    // tableColumns and missing columns are ignored, with no exception. By
                    // contrast, XPO under AutoCreateOption.None throws
                    // SchemaCorrectionNeededException when the schema does not match, and under
                    // SchemaAlreadyExists it skips reading the schema at all. Here the column list
                    // is still read over a connection for every table.
                    if (existing == null && CanCreateSchema) {
                        StringBuilder sb = new StringBuilder("CREATE TABLE " + SqlTypes.Quote(table) + " (");
                        foreach (KeyValuePair<string, string> c in columns) {
                            sb.Append(SqlTypes.Quote(c.Key)).Append(' ').Append(c.Value);
                            if (c.Key == keyColumn) sb.Append(" NOT NULL");
                            sb.Append(", ");
                        }
                        if (root != null && RootNeedsObjectType(root)) sb.Append("\"ObjectType\" INTEGER, ");
                        sb.Append("PRIMARY KEY (" + SqlTypes.Quote(keyColumn) + "))");
                        ddl.Add(sb.ToString());
                    } else if (existing != null && CanCreateSchema) {
                        foreach (KeyValuePair<string, string> c in columns)
                            if (!existing.Contains(c.Key)) ddl.Add("ALTER TABLE " + SqlTypes.Quote(table) + " ADD " + SqlTypes.Quote(c.Key) + " " + c.Value);
                        if (root != null && !existing.Contains("ObjectType") && RootNeedsObjectType(root))
                            ddl.Add("ALTER TABLE " + SqlTypes.Quote(table) + " ADD \"ObjectType\" INTEGER");
                    }
                    if (sequence != null && CanCreateSchema) {
                        object n = Command(con, null, "SELECT COUNT(*) FROM RDB$GENERATORS WHERE RDB$GENERATOR_NAME = @p0", sequence).ExecuteScalar();
                        if (Convert.ToInt32(n) == 0) ddl.Add("CREATE SEQUENCE " + SqlTypes.Quote(sequence));
                    }
                    foreach (string sql in ddl) {
                        using (FbTransaction tx = con.BeginTransaction()) {
                            Command(con, tx, sql).ExecuteNonQuery();
                            tx.Commit();
                        }
                    }
                    if (ddl.Count > 0) existing = ReadColumns(con, table);
                    tableColumns[table] = existing;
                }
                checkedTables.Add(table);
            }
            if (table != ObjectTypeTable && root != null) EnsureObjectTypeTable();
        }

        private static HashSet<string> ReadColumns(FbConnection con, string table)
        {
            HashSet<string> cols = new HashSet<string>();
            using (FbCommand cmd = Command(con, null, "SELECT TRIM(RDB$FIELD_NAME) FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = @p0", table))
            using (FbDataReader r = cmd.ExecuteReader()) {
                while (r.Read()) cols.Add(r.GetString(0));
            }
            return cols.Count == 0 ? null : cols;
        }

        /// <summary>Forgets what is known of the schema, so that it is read again.</summary>
        public void ResetSchemaCache()
        {
            lock (sync) {
                checkedTables.Clear();
                tableColumns.Clear();
                typeIds = null;
                typeNames = null;
            }
        }

        // ---- XPObjectType ----

        private void LoadTypes(FbConnection con)
        {
            Dictionary<string, int> ids = new Dictionary<string, int>();
            Dictionary<int, string> names = new Dictionary<int, string>();
            using (FbCommand cmd = Command(con, null, "SELECT \"OID\", \"TypeName\" FROM \"XPObjectType\""))
            using (FbDataReader r = cmd.ExecuteReader()) {
                while (r.Read()) {
                    int id = r.GetInt32(0);
                    string name = r.IsDBNull(1) ? "" : r.GetString(1);
                    names[id] = name;
                    if (!ids.ContainsKey(name)) ids[name] = id;
                }
            }
            typeIds = ids;
            typeNames = names;
        }

        /// <summary>The XPObjectType.OID of a class, registering the class when it has none yet.</summary>
        public int GetTypeId(Type type)
        {
            EnsureObjectTypeTable();
            lock (sync) {
                int id;
                if (typeIds != null && typeIds.TryGetValue(type.FullName, out id)) return id;
                using (FbConnection con = Open()) {
                    LoadTypes(con);
                    if (typeIds.TryGetValue(type.FullName, out id)) return id;
                    using (FbTransaction tx = con.BeginTransaction()) {
                        object max = Command(con, tx, "SELECT MAX(\"OID\") FROM \"XPObjectType\"").ExecuteScalar();
                        id = (max == null || max is DBNull ? 0 : Convert.ToInt32(max)) + 1;
                        Command(con, tx, "INSERT INTO \"XPObjectType\" (\"OID\", \"TypeName\", \"AssemblyName\") VALUES (@p0, @p1, @p2)",
                            id, type.FullName, type.Assembly.GetName().Name).ExecuteNonQuery();
                        tx.Commit();
                    }
                    typeIds[type.FullName] = id;
                    typeNames[id] = type.FullName;
                    return id;
                }
            }
        }

        /// <summary>The classes (with their XPObjectType ids) of the rows of the class's chain that fit the condition.</summary>
        public List<KeyValuePair<Type, int>> GetStoredTypes(XPClassInfo info, string condition, object[] args)
        {
            List<int> ids = new List<int>();
            using (FbConnection con = Open())
            using (FbCommand cmd = Command(con, null, "SELECT DISTINCT t0.\"ObjectType\" FROM " + FromClause(info.TableChain) + " WHERE " + condition, args))
            using (FbDataReader r = cmd.ExecuteReader()) {
                while (r.Read()) if (!r.IsDBNull(0)) ids.Add(r.GetInt32(0));
            }
            List<KeyValuePair<Type, int>> result = new List<KeyValuePair<Type, int>>();
            if (ids.Count == 0) return result;
            EnsureObjectTypeTable();
            lock (sync) {
                if (typeNames == null || ids.Exists(id => !typeNames.ContainsKey(id)))
                    using (FbConnection con = Open()) LoadTypes(con);
                List<Type> known = XPDictionary.GetKnownTypes();
                foreach (int id in ids) {
                    string name;
                    if (!typeNames.TryGetValue(id, out name)) continue;
                    Type t = known.Find(k => k.FullName == name);
                    if (t != null && !t.IsAbstract && info.ClassType.IsAssignableFrom(t)) result.Add(new KeyValuePair<Type, int>(t, id));
                }
            }
            return result;
        }

        // ---- SQL of the object store ----

        public static string Alias(int index) { return "t" + index; }

        public static string FromClause(List<XPClassInfo> chain)
        {
            StringBuilder sb = new StringBuilder(SqlTypes.Quote(chain[0].TableName) + " " + Alias(0));
            string key = SqlTypes.Quote(chain[0].KeyProperty.MappingField);
            for (int i = 1; i < chain.Count; i++)
                sb.Append(" INNER JOIN ").Append(SqlTypes.Quote(chain[i].TableName)).Append(' ').Append(Alias(i))
                  .Append(" ON ").Append(Alias(i)).Append('.').Append(key).Append(" = ").Append(Alias(0)).Append('.').Append(key);
            return sb.ToString();
        }

        /// <summary>The column of a member, qualified with the alias of its table in the chain.</summary>
        public static string ColumnRef(List<XPClassInfo> chain, XPMemberInfo m)
        {
            if (m.IsKey) return Alias(0) + "." + SqlTypes.Quote(m.MappingField);
            for (int i = 0; i < chain.Count; i++)
                if (chain[i] == m.TableOwner) return Alias(i) + "." + SqlTypes.Quote(m.MappingField);
            throw new InvalidOperationException(m + " is not stored in " + chain[chain.Count - 1]);
        }
    }
}
