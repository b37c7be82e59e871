/*
 * Typed WCF proxy for the IService1 contract. Every constructor passes its arguments to
 * ClientBase, and every method forwards the call unchanged through base.Channel, so the behavior
 * of each call is decided by the service. Client uses the binding-and-address constructor with a
 * net.tcp binding it builds itself. The four synchronization methods carry the sync framework's
 * metadata, session and data set objects, and the four check methods return the server's answer
 * for the login name Client builds.
 */
namespace EvvaBex.WCFTest {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Service1Client : System.ServiceModel.ClientBase<EvvaBex.WCFTest.IService1>, EvvaBex.WCFTest.IService1 {
        
        public Service1Client() {
        }
        
        public Service1Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Service1Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service1Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Used by Client with a binding and an address built in code, so it needs no endpoint
        /// entries in the configuration file.
        /// </summary>
        public Service1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Microsoft.Synchronization.Data.SyncContext ApplyChanges(Microsoft.Synchronization.Data.SyncGroupMetadata groupMetadata, System.Data.DataSet dataSet, Microsoft.Synchronization.Data.SyncSession syncSession) {
            return base.Channel.ApplyChanges(groupMetadata, dataSet, syncSession);
        }
        
        public Microsoft.Synchronization.Data.SyncContext GetChanges(Microsoft.Synchronization.Data.SyncGroupMetadata groupMetadata, Microsoft.Synchronization.Data.SyncSession syncSession) {
            return base.Channel.GetChanges(groupMetadata, syncSession);
        }
        
        public Microsoft.Synchronization.Data.SyncSchema GetSchema(string[] tableNames, Microsoft.Synchronization.Data.SyncSession syncSession) {
            return base.Channel.GetSchema(tableNames, syncSession);
        }
        
        public Microsoft.Synchronization.Data.SyncServerInfo GetServerInfo(Microsoft.Synchronization.Data.SyncSession syncSession) {
            return base.Channel.GetServerInfo(syncSession);
        }
        
        /// <summary>
        /// Returns the server's verdict; Client treats false as FailureInvalidCredentials.
        /// </summary>
        public bool WCFLogin(string userInformation, string netzwerkPasswort) {
            return base.Channel.WCFLogin(userInformation, netzwerkPasswort);
        }
        
        public bool CheckSyncProtocoll(string userInformation, int protocollNumber) {
            return base.Channel.CheckSyncProtocoll(userInformation, protocollNumber);
        }
        
        public bool CheckLicense(string userInformation, string clientId) {
            return base.Channel.CheckLicense(userInformation, clientId);
        }
        
        /// <summary>
        /// Returns the server's GUID, which Client compares with the value stored in its local
        /// METAGUID table.
        /// </summary>
        public string CheckServerGuid(string userInformation) {
            return base.Channel.CheckServerGuid(userInformation);
        }
    }
}
