using System;

namespace EvvaBex
{
    /// <summary>
    /// Progress of a sync: the table whose changes are being applied, within the batch and the
    /// tables of that batch.
    /// </summary>
    public class SyncProgressEventArgs : EventArgs
    {
        public SyncProgressEventArgs(string tableName, int batchNumber, int batchCount, int tableNumber, int tableCount)
        {
            TableName = tableName;
            BatchNumber = batchNumber;
            BatchCount = batchCount;
            TableNumber = tableNumber;
            TableCount = tableCount;
        }

        public string TableName { get; private set; }
        public int BatchNumber { get; private set; }
        public int BatchCount { get; private set; }
        public int TableNumber { get; private set; }
        public int TableCount { get; private set; }
    }
}
