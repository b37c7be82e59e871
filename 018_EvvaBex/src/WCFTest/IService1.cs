namespace EvvaBex.WCFTest {
    using System.Data;
    using System.ServiceModel;
    using Microsoft.Synchronization.Data;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WCFTest.IService1")]
    public interface IService1 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ApplyChanges", ReplyAction="http://tempuri.org/IService1/ApplyChangesResponse")]
        Microsoft.Synchronization.Data.SyncContext ApplyChanges(Microsoft.Synchronization.Data.SyncGroupMetadata groupMetadata, System.Data.DataSet dataSet, Microsoft.Synchronization.Data.SyncSession syncSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetChanges", ReplyAction="http://tempuri.org/IService1/GetChangesResponse")]
        Microsoft.Synchronization.Data.SyncContext GetChanges(Microsoft.Synchronization.Data.SyncGroupMetadata groupMetadata, Microsoft.Synchronization.Data.SyncSession syncSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSchema", ReplyAction="http://tempuri.org/IService1/GetSchemaResponse")]
        Microsoft.Synchronization.Data.SyncSchema GetSchema(string[] tableNames, Microsoft.Synchronization.Data.SyncSession syncSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetServerInfo", ReplyAction="http://tempuri.org/IService1/GetServerInfoResponse")]
        Microsoft.Synchronization.Data.SyncServerInfo GetServerInfo(Microsoft.Synchronization.Data.SyncSession syncSession);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/WCFLogin", ReplyAction = "http://tempuri.org/IService1/WCFLoginResponse")]
        bool WCFLogin(string userInformation, string netzwerkPasswort);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/CheckSyncProtocoll", ReplyAction = "http://tempuri.org/IService1/CheckSyncProtocollResponse")]
        bool CheckSyncProtocoll(string userInformation, int protocollNumber);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/CheckLicense", ReplyAction = "http://tempuri.org/IService1/CheckLicenseResponse")]
        bool CheckLicense(string userInformation, string clientId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/CheckServerGuid", ReplyAction = "http://tempuri.org/IService1/CheckServerGuidResponse")]
        string CheckServerGuid(string userInformation);        
    }
}
