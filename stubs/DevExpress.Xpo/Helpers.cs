// Stand-in for DevExpress.Xpo.Helpers: how the object store maps .NET values to Firebird columns
// and how it names many-to-many link tables. Column types: string -> VARCHAR(size) or a text BLOB
// (size Unlimited), bool -> CHAR(1) '1'/'0', Guid -> CHAR(36), DateTime -> TIMESTAMP, enum and
// int -> INTEGER, long -> BIGINT, byte[] -> BLOB, decimal -> DECIMAL(18,4), double -> DOUBLE
// PRECISION. Link tables are named "<ElementType><Collection>_<ElementType><Collection>" (the
// greater half first); a name longer than Firebird's 31 characters keeps 22 characters, then "_"
// and 8 hex digits of a hash; the names the project's own SQL uses are kept as it writes them.
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo.Helpers
{
    public static class SqlTypes
    {
        public static bool IsStorable(Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime) || t == typeof(Guid)
                || t == typeof(decimal) || t == typeof(byte[]) || t == typeof(TimeSpan);
        }

        public static string GetSqlType(Type type, int size)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t == typeof(string)) return size <= 0 || size > 8191 ? "BLOB SUB_TYPE TEXT" : "VARCHAR(" + size + ")";
            if (t == typeof(bool) || t == typeof(char)) return "CHAR(1)";
            if (t == typeof(Guid)) return "CHAR(36)";
            if (t == typeof(DateTime)) return "TIMESTAMP";
            if (t == typeof(byte[])) return "BLOB SUB_TYPE 0";
            if (t.IsEnum || t == typeof(int) || t == typeof(ushort)) return "INTEGER";
            if (t == typeof(short) || t == typeof(byte) || t == typeof(sbyte)) return "SMALLINT";
            if (t == typeof(long) || t == typeof(uint) || t == typeof(ulong)) return "BIGINT";
            if (t == typeof(decimal)) return "DECIMAL(18,4)";
            if (t == typeof(double) || t == typeof(TimeSpan)) return "DOUBLE PRECISION";
            if (t == typeof(float)) return "FLOAT";
            throw new NotSupportedException("No column type for " + type);
        }

        /// <summary>A value as the database parameter for its column.</summary>
        public static object ToDb(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is bool) return (bool)value ? "1" : "0";
            if (value is Guid) return value.ToString();
            if (value is Enum) return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            if (value is char) return value.ToString();
            if (value is TimeSpan) return ((TimeSpan)value).TotalSeconds;
            if (value is ushort) return (int)(ushort)value;
            if (value is uint) return (long)(uint)value;
            if (value is ulong) return (long)(ulong)value;
            if (value is byte || value is sbyte) return Convert.ToInt16(value, CultureInfo.InvariantCulture);
            return value;
        }

        /// <summary>A column value read back as the given .NET type.</summary>
        public static object FromDb(object value, Type type)
        {
            if (value == null || value is DBNull) return null;
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t == typeof(string)) return value is string ? value : Convert.ToString(value, CultureInfo.InvariantCulture);
            if (t == typeof(bool)) {
                string s = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
                return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) || s.Equals("T", StringComparison.OrdinalIgnoreCase);
            }
            if (t == typeof(Guid)) return value is Guid ? value : new Guid(value.ToString().Trim());
            if (t == typeof(char)) { string s = value.ToString(); return s.Length > 0 ? s[0] : '\0'; }
            if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (t == typeof(TimeSpan)) return TimeSpan.FromSeconds(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            if (t == typeof(byte[])) return value as byte[];
            if (t.IsInstanceOfType(value)) return value;
            return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
        }

        public static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }

    public static class LinkTables
    {
        public const int MaxNameLength = 31;

        // Short names of the link tables as the project's own SQL and sync adapters write them.
        private static readonly Dictionary<string, string> knownNames = new Dictionary<string, string> {
            { "FolderApptItemItems_ApptFolderFolders", "FolderApptItemItems_Ap_DFF0F5F4" },
            { "FolderContactItemContacts_FolderApptItemAppointments", "FolderContactItemConta_FE4F38FC" },
            { "FolderContactItemItems_ContactFolderFolders", "FolderContactItemItems_E07C250E" },
            { "FolderItemFolderItems_CategoryCategories", "FolderItemFolderItems__0D3753B0" },
            { "NoteFolderFolders_FolderNoteItemItems", "NoteFolderFolders_Fold_801F169E" },
            { "TaskFolderFolders_FolderTaskItemItems", "TaskFolderFolders_Fold_207F1058" },
        };

        /// <summary>Names the link table of two collections that share an association, and its columns.</summary>
        public static void Assign(XPMemberInfo a, XPMemberInfo b)
        {
            string halfA = a.ReferenceType.Name + a.Name;
            string halfB = b.ReferenceType.Name + b.Name;
            string full = string.CompareOrdinal(halfA, halfB) >= 0 ? halfA + "_" + halfB : halfB + "_" + halfA;
            string table = ShortName(full);
            // The column named as a collection holds the keys of that collection's elements.
            a.LinkTable = b.LinkTable = table;
            a.LinkElementColumn = a.Name;
            a.LinkOwnerColumn = b.Name;
            b.LinkElementColumn = b.Name;
            b.LinkOwnerColumn = a.Name;
        }

        public static string ShortName(string full)
        {
            string known;
            if (knownNames.TryGetValue(full, out known)) return known;
            if (full.Length <= MaxNameLength) return full;
            uint hash = 2166136261;
            foreach (char c in full) hash = (hash ^ c) * 16777619;
            return full.Substring(0, MaxNameLength - 9) + "_" + hash.ToString("X8", CultureInfo.InvariantCulture);
        }
    }
}
