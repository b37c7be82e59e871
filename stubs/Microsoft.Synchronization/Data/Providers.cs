// Stand-in for Microsoft Sync Services for ADO.NET (Microsoft.Synchronization.Data): the client and
// server provider contracts the agent drives, and the proxy that reaches a server provider through
// a service client (a WCF proxy) with the same four operations.
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Reflection;

namespace Microsoft.Synchronization.Data
{
    public abstract class ClientSyncProvider : IDisposable
    {
        public abstract Guid ClientId { get; set; }
        public abstract SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession);
        public abstract SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession);
        public abstract void CreateSchema(SyncTable syncTable, SyncSchema syncSchema);
        public abstract SyncAnchor GetTableReceivedAnchor(string tableName);
        public abstract SyncAnchor GetTableSentAnchor(string tableName);
        public abstract void SetTableReceivedAnchor(string tableName, SyncAnchor anchor);
        public abstract void SetTableSentAnchor(string tableName, SyncAnchor anchor);
        public abstract void BeginTransaction(SyncSession syncSession);
        public abstract void EndTransaction(bool commit, SyncSession syncSession);
        public abstract void Dispose();
    }

    public abstract class ServerSyncProvider : IDisposable
    {
        public abstract SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession);
        public abstract SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession);
        public abstract SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession);
        public abstract SyncServerInfo GetServerInfo(SyncSession syncSession);

        public virtual void Dispose()
        {
        }
    }

    /// <summary>A server provider behind a service client: each call goes to the client's method of the same name.</summary>
    public class ServerSyncProviderProxy : ServerSyncProvider
    {
        private readonly object serviceProxy;

        public ServerSyncProviderProxy(object serviceProxy)
        {
            this.serviceProxy = serviceProxy;
        }

        public object ServiceProxy
        {
            get { return serviceProxy; }
        }

        public override SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession)
        {
            return (SyncContext)Call("ApplyChanges", groupMetadata, dataSet, syncSession);
        }

        public override SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession)
        {
            return (SyncContext)Call("GetChanges", groupMetadata, syncSession);
        }

        public override SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession)
        {
            MethodInfo method = serviceProxy.GetType().GetMethod("GetSchema");
            object names = method.GetParameters()[0].ParameterType == typeof(string[]) ? (object)new System.Collections.Generic.List<string>(tableNames).ToArray() : tableNames;
            return (SyncSchema)Call("GetSchema", names, syncSession);
        }

        public override SyncServerInfo GetServerInfo(SyncSession syncSession)
        {
            return (SyncServerInfo)Call("GetServerInfo", syncSession);
        }

        private object Call(string name, params object[] args)
        {
            try
            {
                return serviceProxy.GetType().GetMethod(name).Invoke(serviceProxy, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }
    }
}
