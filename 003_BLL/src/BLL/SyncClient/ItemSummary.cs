using System;

namespace BLL.SyncClient
{
    /// <summary>
    /// One item a sync added, changed or deleted: its table (= class name), id and display name,
    /// and whether it belongs to the acting user.
    /// </summary>
    public class ItemSummary
    {
        public string TableName;
        public string Oid;
        public string Name;
        public bool ForActingUser;

        public ItemSummary(string tableName, string oid, string name, bool forActingUser)
        {
            TableName = tableName;
            Oid = oid;
            Name = name;
            ForActingUser = forActingUser;
        }

        /// <summary>
        /// The model class the table holds, or null for other tables.
        /// </summary>
        public Type Type
        {
            get { return string.IsNullOrEmpty(TableName) ? null : typeof(ItemSummary).Assembly.GetType("BLL." + TableName); }
        }

        public string NameString
        {
            get { return string.IsNullOrEmpty(Name) ? "(" + Oid + ")" : Name; }
        }
    }
}
