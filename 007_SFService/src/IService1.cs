/*
 * Declares the WCF service contract that clients call: four sync operations that exchange Sync
 * Framework group metadata, datasets, schema and server info within a SyncSession, and four checks
 * that take the client's identity string and verify the network password, sync protocol number and
 * license, or fetch the server id.
 */
using System.Data;
using System.ServiceModel;
using System.Data.Common;

using Microsoft.Synchronization.Data;
using System.Collections.ObjectModel;

namespace SFService
{
    [ServiceContract]
    public interface IService1
    {
        [OperationContract]
        SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession);

        [OperationContract]
        SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession);

        [OperationContract]
        SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession);

        [OperationContract]
        SyncServerInfo GetServerInfo(SyncSession syncSession);

        [OperationContract]
        bool WCFLogin(string userInformation, string netzwerkPasswort);

        [OperationContract]
        bool CheckSyncProtocoll(string userInformation, int protocollNumber);

        [OperationContract]
        bool CheckLicense(string userInformation, string clientId);

        /// <summary>
        /// Returns the server's id as text, or null when it cannot be read.
        /// </summary>
        [OperationContract]
        string CheckServerGuid(string userInformation);

    }

}
