namespace ImportExport.ADE_ServerProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ADE_Server_FunctionalityClient : System.ServiceModel.ClientBase<IADE_Server_Functionality>, IADE_Server_Functionality {

        private BeginOperationDelegate onBeginGetListForDownloadDelegate;

        private EndOperationDelegate onEndGetListForDownloadDelegate;

        private System.Threading.SendOrPostCallback onGetListForDownloadCompletedDelegate;

        private BeginOperationDelegate onBeginUploadPackageInfoDelegate;

        private EndOperationDelegate onEndUploadPackageInfoDelegate;

        private System.Threading.SendOrPostCallback onUploadPackageInfoCompletedDelegate;

        private BeginOperationDelegate onBeginUploadPackageDataDelegate;

        private EndOperationDelegate onEndUploadPackageDataDelegate;

        private System.Threading.SendOrPostCallback onUploadPackageDataCompletedDelegate;

        private BeginOperationDelegate onBeginDownloadPackageInfoDelegate;

        private EndOperationDelegate onEndDownloadPackageInfoDelegate;

        private System.Threading.SendOrPostCallback onDownloadPackageInfoCompletedDelegate;

        private BeginOperationDelegate onBeginDownloadPackageDataDelegate;

        private EndOperationDelegate onEndDownloadPackageDataDelegate;

        private System.Threading.SendOrPostCallback onDownloadPackageDataCompletedDelegate;

        private BeginOperationDelegate onBeginCheckIfPackagesAreUploadDelegate;

        private EndOperationDelegate onEndCheckIfPackagesAreUploadDelegate;

        private System.Threading.SendOrPostCallback onCheckIfPackagesAreUploadCompletedDelegate;

        private BeginOperationDelegate onBeginPingDelegate;

        private EndOperationDelegate onEndPingDelegate;

        private System.Threading.SendOrPostCallback onPingCompletedDelegate;

        public event System.EventHandler<GetListForDownloadCompletedEventArgs> GetListForDownloadCompleted;

        public event System.EventHandler<UploadPackageInfoCompletedEventArgs> UploadPackageInfoCompleted;

        public event System.EventHandler<UploadPackageDataCompletedEventArgs> UploadPackageDataCompleted;

        public event System.EventHandler<DownloadPackageInfoCompletedEventArgs> DownloadPackageInfoCompleted;

        public event System.EventHandler<DownloadPackageDataCompletedEventArgs> DownloadPackageDataCompleted;

        public event System.EventHandler<CheckIfPackagesAreUploadCompletedEventArgs> CheckIfPackagesAreUploadCompleted;

        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;

        public ADE_Server_FunctionalityClient() {
        }

        public ADE_Server_FunctionalityClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public ADE_Server_FunctionalityClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public ADE_Server_FunctionalityClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public ADE_Server_FunctionalityClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public ServerAnswer_ListForDownload GetListForDownload(ClientMessage_ListForDownload message) {
            return base.Channel.GetListForDownload(message);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetListForDownload(ClientMessage_ListForDownload message, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetListForDownload(message, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerAnswer_ListForDownload EndGetListForDownload(System.IAsyncResult result) {
            return base.Channel.EndGetListForDownload(result);
        }

        private System.IAsyncResult OnBeginGetListForDownload(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ClientMessage_ListForDownload message = ((ClientMessage_ListForDownload)(inValues[0]));
            return this.BeginGetListForDownload(message, callback, asyncState);
        }

        private object[] OnEndGetListForDownload(System.IAsyncResult result) {
            ServerAnswer_ListForDownload retVal = this.EndGetListForDownload(result);
            return new object[] {
                    retVal};
        }

        private void OnGetListForDownloadCompleted(object state) {
            if ((this.GetListForDownloadCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetListForDownloadCompleted(this, new GetListForDownloadCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetListForDownloadAsync(ClientMessage_ListForDownload message) {
            this.GetListForDownloadAsync(message, null);
        }

        public void GetListForDownloadAsync(ClientMessage_ListForDownload message, object userState) {
            if ((this.onBeginGetListForDownloadDelegate == null)) {
                this.onBeginGetListForDownloadDelegate = new BeginOperationDelegate(this.OnBeginGetListForDownload);
            }
            if ((this.onEndGetListForDownloadDelegate == null)) {
                this.onEndGetListForDownloadDelegate = new EndOperationDelegate(this.OnEndGetListForDownload);
            }
            if ((this.onGetListForDownloadCompletedDelegate == null)) {
                this.onGetListForDownloadCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetListForDownloadCompleted);
            }
            base.InvokeAsync(this.onBeginGetListForDownloadDelegate, new object[] {
                        message}, this.onEndGetListForDownloadDelegate, this.onGetListForDownloadCompletedDelegate, userState);
        }

        public ServerAnswer_UploadPackageInfo UploadPackageInfo(ClientMessage_UploadedPackageInfo message) {
            return base.Channel.UploadPackageInfo(message);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUploadPackageInfo(ClientMessage_UploadedPackageInfo message, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUploadPackageInfo(message, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerAnswer_UploadPackageInfo EndUploadPackageInfo(System.IAsyncResult result) {
            return base.Channel.EndUploadPackageInfo(result);
        }

        private System.IAsyncResult OnBeginUploadPackageInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ClientMessage_UploadedPackageInfo message = ((ClientMessage_UploadedPackageInfo)(inValues[0]));
            return this.BeginUploadPackageInfo(message, callback, asyncState);
        }

        private object[] OnEndUploadPackageInfo(System.IAsyncResult result) {
            ServerAnswer_UploadPackageInfo retVal = this.EndUploadPackageInfo(result);
            return new object[] {
                    retVal};
        }

        private void OnUploadPackageInfoCompleted(object state) {
            if ((this.UploadPackageInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UploadPackageInfoCompleted(this, new UploadPackageInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void UploadPackageInfoAsync(ClientMessage_UploadedPackageInfo message) {
            this.UploadPackageInfoAsync(message, null);
        }

        public void UploadPackageInfoAsync(ClientMessage_UploadedPackageInfo message, object userState) {
            if ((this.onBeginUploadPackageInfoDelegate == null)) {
                this.onBeginUploadPackageInfoDelegate = new BeginOperationDelegate(this.OnBeginUploadPackageInfo);
            }
            if ((this.onEndUploadPackageInfoDelegate == null)) {
                this.onEndUploadPackageInfoDelegate = new EndOperationDelegate(this.OnEndUploadPackageInfo);
            }
            if ((this.onUploadPackageInfoCompletedDelegate == null)) {
                this.onUploadPackageInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUploadPackageInfoCompleted);
            }
            base.InvokeAsync(this.onBeginUploadPackageInfoDelegate, new object[] {
                        message}, this.onEndUploadPackageInfoDelegate, this.onUploadPackageInfoCompletedDelegate, userState);
        }

        public bool UploadPackageData(ClientMessage_UploadedPackageData message) {
            return base.Channel.UploadPackageData(message);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUploadPackageData(ClientMessage_UploadedPackageData message, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUploadPackageData(message, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndUploadPackageData(System.IAsyncResult result) {
            return base.Channel.EndUploadPackageData(result);
        }

        private System.IAsyncResult OnBeginUploadPackageData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ClientMessage_UploadedPackageData message = ((ClientMessage_UploadedPackageData)(inValues[0]));
            return this.BeginUploadPackageData(message, callback, asyncState);
        }

        private object[] OnEndUploadPackageData(System.IAsyncResult result) {
            bool retVal = this.EndUploadPackageData(result);
            return new object[] {
                    retVal};
        }

        private void OnUploadPackageDataCompleted(object state) {
            if ((this.UploadPackageDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UploadPackageDataCompleted(this, new UploadPackageDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void UploadPackageDataAsync(ClientMessage_UploadedPackageData message) {
            this.UploadPackageDataAsync(message, null);
        }

        public void UploadPackageDataAsync(ClientMessage_UploadedPackageData message, object userState) {
            if ((this.onBeginUploadPackageDataDelegate == null)) {
                this.onBeginUploadPackageDataDelegate = new BeginOperationDelegate(this.OnBeginUploadPackageData);
            }
            if ((this.onEndUploadPackageDataDelegate == null)) {
                this.onEndUploadPackageDataDelegate = new EndOperationDelegate(this.OnEndUploadPackageData);
            }
            if ((this.onUploadPackageDataCompletedDelegate == null)) {
                this.onUploadPackageDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUploadPackageDataCompleted);
            }
            base.InvokeAsync(this.onBeginUploadPackageDataDelegate, new object[] {
                        message}, this.onEndUploadPackageDataDelegate, this.onUploadPackageDataCompletedDelegate, userState);
        }

        public ServerAnswer_DownloadedPackageInfo DownloadPackageInfo(ClientMessage_DownloadedPackageInfo message) {
            return base.Channel.DownloadPackageInfo(message);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDownloadPackageInfo(ClientMessage_DownloadedPackageInfo message, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownloadPackageInfo(message, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerAnswer_DownloadedPackageInfo EndDownloadPackageInfo(System.IAsyncResult result) {
            return base.Channel.EndDownloadPackageInfo(result);
        }

        private System.IAsyncResult OnBeginDownloadPackageInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ClientMessage_DownloadedPackageInfo message = ((ClientMessage_DownloadedPackageInfo)(inValues[0]));
            return this.BeginDownloadPackageInfo(message, callback, asyncState);
        }

        private object[] OnEndDownloadPackageInfo(System.IAsyncResult result) {
            ServerAnswer_DownloadedPackageInfo retVal = this.EndDownloadPackageInfo(result);
            return new object[] {
                    retVal};
        }

        private void OnDownloadPackageInfoCompleted(object state) {
            if ((this.DownloadPackageInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DownloadPackageInfoCompleted(this, new DownloadPackageInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DownloadPackageInfoAsync(ClientMessage_DownloadedPackageInfo message) {
            this.DownloadPackageInfoAsync(message, null);
        }

        public void DownloadPackageInfoAsync(ClientMessage_DownloadedPackageInfo message, object userState) {
            if ((this.onBeginDownloadPackageInfoDelegate == null)) {
                this.onBeginDownloadPackageInfoDelegate = new BeginOperationDelegate(this.OnBeginDownloadPackageInfo);
            }
            if ((this.onEndDownloadPackageInfoDelegate == null)) {
                this.onEndDownloadPackageInfoDelegate = new EndOperationDelegate(this.OnEndDownloadPackageInfo);
            }
            if ((this.onDownloadPackageInfoCompletedDelegate == null)) {
                this.onDownloadPackageInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownloadPackageInfoCompleted);
            }
            base.InvokeAsync(this.onBeginDownloadPackageInfoDelegate, new object[] {
                        message}, this.onEndDownloadPackageInfoDelegate, this.onDownloadPackageInfoCompletedDelegate, userState);
        }

        public byte[] DownloadPackageData(ClientMessage_DownloadedPackageData message) {
            return base.Channel.DownloadPackageData(message);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDownloadPackageData(ClientMessage_DownloadedPackageData message, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownloadPackageData(message, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public byte[] EndDownloadPackageData(System.IAsyncResult result) {
            return base.Channel.EndDownloadPackageData(result);
        }

        private System.IAsyncResult OnBeginDownloadPackageData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ClientMessage_DownloadedPackageData message = ((ClientMessage_DownloadedPackageData)(inValues[0]));
            return this.BeginDownloadPackageData(message, callback, asyncState);
        }

        private object[] OnEndDownloadPackageData(System.IAsyncResult result) {
            byte[] retVal = this.EndDownloadPackageData(result);
            return new object[] {
                    retVal};
        }

        private void OnDownloadPackageDataCompleted(object state) {
            if ((this.DownloadPackageDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DownloadPackageDataCompleted(this, new DownloadPackageDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DownloadPackageDataAsync(ClientMessage_DownloadedPackageData message) {
            this.DownloadPackageDataAsync(message, null);
        }

        public void DownloadPackageDataAsync(ClientMessage_DownloadedPackageData message, object userState) {
            if ((this.onBeginDownloadPackageDataDelegate == null)) {
                this.onBeginDownloadPackageDataDelegate = new BeginOperationDelegate(this.OnBeginDownloadPackageData);
            }
            if ((this.onEndDownloadPackageDataDelegate == null)) {
                this.onEndDownloadPackageDataDelegate = new EndOperationDelegate(this.OnEndDownloadPackageData);
            }
            if ((this.onDownloadPackageDataCompletedDelegate == null)) {
                this.onDownloadPackageDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownloadPackageDataCompleted);
            }
            base.InvokeAsync(this.onBeginDownloadPackageDataDelegate, new object[] {
                        message}, this.onEndDownloadPackageDataDelegate, this.onDownloadPackageDataCompletedDelegate, userState);
        }

        public ServerAnswer_AvailableForUploadPackages CheckIfPackagesAreUpload(ClientMessage_AvailableForUploadPackages message) {
            return base.Channel.CheckIfPackagesAreUpload(message);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCheckIfPackagesAreUpload(ClientMessage_AvailableForUploadPackages message, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckIfPackagesAreUpload(message, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerAnswer_AvailableForUploadPackages EndCheckIfPackagesAreUpload(System.IAsyncResult result) {
            return base.Channel.EndCheckIfPackagesAreUpload(result);
        }

        private System.IAsyncResult OnBeginCheckIfPackagesAreUpload(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ClientMessage_AvailableForUploadPackages message = ((ClientMessage_AvailableForUploadPackages)(inValues[0]));
            return this.BeginCheckIfPackagesAreUpload(message, callback, asyncState);
        }

        private object[] OnEndCheckIfPackagesAreUpload(System.IAsyncResult result) {
            ServerAnswer_AvailableForUploadPackages retVal = this.EndCheckIfPackagesAreUpload(result);
            return new object[] {
                    retVal};
        }

        private void OnCheckIfPackagesAreUploadCompleted(object state) {
            if ((this.CheckIfPackagesAreUploadCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CheckIfPackagesAreUploadCompleted(this, new CheckIfPackagesAreUploadCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CheckIfPackagesAreUploadAsync(ClientMessage_AvailableForUploadPackages message) {
            this.CheckIfPackagesAreUploadAsync(message, null);
        }

        public void CheckIfPackagesAreUploadAsync(ClientMessage_AvailableForUploadPackages message, object userState) {
            if ((this.onBeginCheckIfPackagesAreUploadDelegate == null)) {
                this.onBeginCheckIfPackagesAreUploadDelegate = new BeginOperationDelegate(this.OnBeginCheckIfPackagesAreUpload);
            }
            if ((this.onEndCheckIfPackagesAreUploadDelegate == null)) {
                this.onEndCheckIfPackagesAreUploadDelegate = new EndOperationDelegate(this.OnEndCheckIfPackagesAreUpload);
            }
            if ((this.onCheckIfPackagesAreUploadCompletedDelegate == null)) {
                this.onCheckIfPackagesAreUploadCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckIfPackagesAreUploadCompleted);
            }
            base.InvokeAsync(this.onBeginCheckIfPackagesAreUploadDelegate, new object[] {
                        message}, this.onEndCheckIfPackagesAreUploadDelegate, this.onCheckIfPackagesAreUploadCompletedDelegate, userState);
        }

        public string Ping(ClientMessage_Ping message) {
            return base.Channel.Ping(message);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPing(ClientMessage_Ping message, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPing(message, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }

        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ClientMessage_Ping message = ((ClientMessage_Ping)(inValues[0]));
            return this.BeginPing(message, callback, asyncState);
        }

        private object[] OnEndPing(System.IAsyncResult result) {
            string retVal = this.EndPing(result);
            return new object[] {
                    retVal};
        }

        private void OnPingCompleted(object state) {
            if ((this.PingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.PingCompleted(this, new PingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void PingAsync(ClientMessage_Ping message) {
            this.PingAsync(message, null);
        }

        public void PingAsync(ClientMessage_Ping message, object userState) {
            if ((this.onBeginPingDelegate == null)) {
                this.onBeginPingDelegate = new BeginOperationDelegate(this.OnBeginPing);
            }
            if ((this.onEndPingDelegate == null)) {
                this.onEndPingDelegate = new EndOperationDelegate(this.OnEndPing);
            }
            if ((this.onPingCompletedDelegate == null)) {
                this.onPingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPingCompleted);
            }
            base.InvokeAsync(this.onBeginPingDelegate, new object[] {
                        message}, this.onEndPingDelegate, this.onPingCompletedDelegate, userState);
        }
    }
}
