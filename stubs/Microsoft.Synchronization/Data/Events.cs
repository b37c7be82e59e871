// Stand-in for Microsoft Sync Services for ADO.NET (Microsoft.Synchronization.Data): the events a
// provider raises while it selects and applies changes, and how a conflict is settled.
using System;
using System.Data;

namespace Microsoft.Synchronization.Data
{
    public enum ApplyAction
    {
        /// <summary>Leave the row as the applying side has it.</summary>
        Continue,
        /// <summary>Apply the row again once.</summary>
        RetryApplyingRow,
        /// <summary>Apply the row again with @sync_force_write set.</summary>
        RetryWithForceWrite
    }

    /// <summary>A change that could not be applied: the incoming row and the row the applying side holds.</summary>
    public class SyncConflict
    {
        public DataTable ClientChange { get; set; }
        public DataTable ServerChange { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class ApplyChangeFailedEventArgs : EventArgs
    {
        public ApplyChangeFailedEventArgs(SyncConflict conflict, Exception error, IDbConnection connection, IDbTransaction transaction)
        {
            Conflict = conflict;
            Error = error;
            Connection = connection;
            Transaction = transaction;
            Action = ApplyAction.Continue;
        }

        public SyncConflict Conflict { get; private set; }
        public Exception Error { get; private set; }
        public IDbConnection Connection { get; private set; }
        public IDbTransaction Transaction { get; private set; }
        public ApplyAction Action { get; set; }
    }

    public class ApplyingChangesEventArgs : EventArgs
    {
        public ApplyingChangesEventArgs(SyncGroupMetadata groupMetadata, DataSet changes, SyncContext context, IDbConnection connection)
        {
            GroupMetadata = groupMetadata;
            Changes = changes;
            Context = context;
            Connection = connection;
        }

        public SyncGroupMetadata GroupMetadata { get; private set; }
        public DataSet Changes { get; private set; }
        public SyncContext Context { get; private set; }
        public IDbConnection Connection { get; private set; }

        /// <summary>A handler may hand in the transaction to apply in; its owner then commits it.</summary>
        public IDbTransaction Transaction { get; set; }
    }

    public class ChangesAppliedEventArgs : EventArgs
    {
        public ChangesAppliedEventArgs(SyncGroupMetadata groupMetadata, SyncContext context)
        {
            GroupMetadata = groupMetadata;
            Context = context;
        }

        public SyncGroupMetadata GroupMetadata { get; private set; }
        public SyncContext Context { get; private set; }
    }

    public class ChangesSelectedEventArgs : EventArgs
    {
        public ChangesSelectedEventArgs(SyncGroupMetadata groupMetadata, SyncContext context)
        {
            GroupMetadata = groupMetadata;
            Context = context;
        }

        public SyncGroupMetadata GroupMetadata { get; private set; }
        public SyncContext Context { get; private set; }
    }

    public enum SyncStage
    {
        ReadingMetadata,
        SelectingChanges,
        ApplyingInserts,
        ApplyingUpdates,
        ApplyingDeletes
    }

    public enum SyncSource
    {
        Client,
        Server
    }

    /// <summary>A command asks for a session variable (@sync_…) that is not known.</summary>
    public class SessionVariableException : Exception
    {
        public SessionVariableException(IDataParameter parameter, SyncStage stage, SyncSource source)
            : base("Unknown session variable " + parameter.ParameterName)
        {
            Parameter = parameter;
            SyncStage = stage;
            SyncSource = source;
        }

        public IDataParameter Parameter { get; private set; }
        public SyncStage SyncStage { get; private set; }
        public SyncSource SyncSource { get; private set; }
    }
}
