namespace ImportExport.ADE_ServerProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ADE_ServerProxy.IADE_Server_Functionality")]
    public interface IADE_Server_Functionality {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IADE_Server_Functionality/GetListForDownload", ReplyAction="http://tempuri.org/IADE_Server_Functionality/GetListForDownloadResponse")]
        ServerAnswer_ListForDownload GetListForDownload(ClientMessage_ListForDownload message);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IADE_Server_Functionality/GetListForDownload", ReplyAction="http://tempuri.org/IADE_Server_Functionality/GetListForDownloadResponse")]
        System.IAsyncResult BeginGetListForDownload(ClientMessage_ListForDownload message, System.AsyncCallback callback, object asyncState);
        
        ServerAnswer_ListForDownload EndGetListForDownload(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IADE_Server_Functionality/UploadPackageInfo", ReplyAction="http://tempuri.org/IADE_Server_Functionality/UploadPackageInfoResponse")]
        ServerAnswer_UploadPackageInfo UploadPackageInfo(ClientMessage_UploadedPackageInfo message);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IADE_Server_Functionality/UploadPackageInfo", ReplyAction="http://tempuri.org/IADE_Server_Functionality/UploadPackageInfoResponse")]
        System.IAsyncResult BeginUploadPackageInfo(ClientMessage_UploadedPackageInfo message, System.AsyncCallback callback, object asyncState);
        
        ServerAnswer_UploadPackageInfo EndUploadPackageInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IADE_Server_Functionality/UploadPackageData", ReplyAction="http://tempuri.org/IADE_Server_Functionality/UploadPackageDataResponse")]
        bool UploadPackageData(ClientMessage_UploadedPackageData message);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IADE_Server_Functionality/UploadPackageData", ReplyAction="http://tempuri.org/IADE_Server_Functionality/UploadPackageDataResponse")]
        System.IAsyncResult BeginUploadPackageData(ClientMessage_UploadedPackageData message, System.AsyncCallback callback, object asyncState);
        
        bool EndUploadPackageData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IADE_Server_Functionality/DownloadPackageInfo", ReplyAction="http://tempuri.org/IADE_Server_Functionality/DownloadPackageInfoResponse")]
        ServerAnswer_DownloadedPackageInfo DownloadPackageInfo(ClientMessage_DownloadedPackageInfo message);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IADE_Server_Functionality/DownloadPackageInfo", ReplyAction="http://tempuri.org/IADE_Server_Functionality/DownloadPackageInfoResponse")]
        System.IAsyncResult BeginDownloadPackageInfo(ClientMessage_DownloadedPackageInfo message, System.AsyncCallback callback, object asyncState);
        
        ServerAnswer_DownloadedPackageInfo EndDownloadPackageInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IADE_Server_Functionality/DownloadPackageData", ReplyAction="http://tempuri.org/IADE_Server_Functionality/DownloadPackageDataResponse")]
        byte[] DownloadPackageData(ClientMessage_DownloadedPackageData message);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IADE_Server_Functionality/DownloadPackageData", ReplyAction="http://tempuri.org/IADE_Server_Functionality/DownloadPackageDataResponse")]
        System.IAsyncResult BeginDownloadPackageData(ClientMessage_DownloadedPackageData message, System.AsyncCallback callback, object asyncState);
        
        byte[] EndDownloadPackageData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IADE_Server_Functionality/CheckIfPackagesAreUpload", ReplyAction="http://tempuri.org/IADE_Server_Functionality/CheckIfPackagesAreUploadResponse")]
        ServerAnswer_AvailableForUploadPackages CheckIfPackagesAreUpload(ClientMessage_AvailableForUploadPackages message);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IADE_Server_Functionality/CheckIfPackagesAreUpload", ReplyAction="http://tempuri.org/IADE_Server_Functionality/CheckIfPackagesAreUploadResponse")]
        System.IAsyncResult BeginCheckIfPackagesAreUpload(ClientMessage_AvailableForUploadPackages message, System.AsyncCallback callback, object asyncState);
        
        ServerAnswer_AvailableForUploadPackages EndCheckIfPackagesAreUpload(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IADE_Server_Functionality/Ping", ReplyAction="http://tempuri.org/IADE_Server_Functionality/PingResponse")]
        string Ping(ClientMessage_Ping message);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IADE_Server_Functionality/Ping", ReplyAction="http://tempuri.org/IADE_Server_Functionality/PingResponse")]
        System.IAsyncResult BeginPing(ClientMessage_Ping message, System.AsyncCallback callback, object asyncState);
        
        string EndPing(System.IAsyncResult result);
    }
}
