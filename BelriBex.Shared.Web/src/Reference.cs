namespace BelriBex.Shared.Web {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="realtimeSoapBinding", Namespace="urn:realtime")]
    public class RealtimeService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback getPayorRequestProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback submitEncodedRequestOperationCompleted;
        
        private System.Threading.SendOrPostCallback submitRealtimeRequestOperationCompleted;
        
        private System.Threading.SendOrPostCallback submitRealtimeResponseOperationCompleted;
        
        private System.Threading.SendOrPostCallback pullEncodedResponseOperationCompleted;
        
        private System.Threading.SendOrPostCallback pullRealtimeResponseOperationCompleted;
        
        private System.Threading.SendOrPostCallback pullSubmitterResponsesOperationCompleted;
        
        private System.Threading.SendOrPostCallback pullUserResponsesOperationCompleted;
        
        private System.Threading.SendOrPostCallback pullBillerResponsesOperationCompleted;
        
        private System.Threading.SendOrPostCallback registerPrescriberOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPayorListingOperationCompleted;

        /// <remarks/>
        public RealtimeService() {
            this.Url = "https://eligibility.transactions.example/Realtime/services/realtime?";
        }
        
        /// <remarks/>
        public event getPayorRequestProfileCompletedEventHandler getPayorRequestProfileCompleted;
        
        /// <remarks/>
        public event submitEncodedRequestCompletedEventHandler submitEncodedRequestCompleted;
        
        /// <remarks/>
        public event submitRealtimeRequestCompletedEventHandler submitRealtimeRequestCompleted;
        
        /// <remarks/>
        public event submitRealtimeResponseCompletedEventHandler submitRealtimeResponseCompleted;
        
        /// <remarks/>
        public event pullEncodedResponseCompletedEventHandler pullEncodedResponseCompleted;
        
        /// <remarks/>
        public event pullRealtimeResponseCompletedEventHandler pullRealtimeResponseCompleted;
        
        /// <remarks/>
        public event pullSubmitterResponsesCompletedEventHandler pullSubmitterResponsesCompleted;
        
        /// <remarks/>
        public event pullUserResponsesCompletedEventHandler pullUserResponsesCompleted;
        
        /// <remarks/>
        public event pullBillerResponsesCompletedEventHandler pullBillerResponsesCompleted;
        
        /// <remarks/>
        public event registerPrescriberCompletedEventHandler registerPrescriberCompleted;
        
        /// <remarks/>
        public event getPayorListingCompletedEventHandler getPayorListingCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:realtime", ResponseNamespace="urn:realtime")]
        [return: System.Xml.Serialization.SoapElementAttribute("getPayorRequestProfileReturn")]
        public string getPayorRequestProfile(string payorID) {
            object[] results = this.Invoke("getPayorRequestProfile", new object[] {
                        payorID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetPayorRequestProfile(string payorID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getPayorRequestProfile", new object[] {
                        payorID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndgetPayorRequestProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getPayorRequestProfileAsync(string payorID) {
            this.getPayorRequestProfileAsync(payorID, null);
        }
        
        /// <remarks/>
        public void getPayorRequestProfileAsync(string payorID, object userState) {
            if ((this.getPayorRequestProfileOperationCompleted == null)) {
                this.getPayorRequestProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPayorRequestProfileOperationCompleted);
            }
            this.InvokeAsync("getPayorRequestProfile", new object[] {
                        payorID}, this.getPayorRequestProfileOperationCompleted, userState);
        }
        
        private void OngetPayorRequestProfileOperationCompleted(object arg) {
            if ((this.getPayorRequestProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPayorRequestProfileCompleted(this, new getPayorRequestProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:realtime", ResponseNamespace="urn:realtime")]
        [return: System.Xml.Serialization.SoapElementAttribute("submitEncodedRequestReturn")]
        public SubmitRequestAck submitEncodedRequest(string request) {
            object[] results = this.Invoke("submitEncodedRequest", new object[] {
                        request});
            return ((SubmitRequestAck)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginsubmitEncodedRequest(string request, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("submitEncodedRequest", new object[] {
                        request}, callback, asyncState);
        }
        
        /// <remarks/>
        public SubmitRequestAck EndsubmitEncodedRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SubmitRequestAck)(results[0]));
        }
        
        /// <remarks/>
        public void submitEncodedRequestAsync(string request) {
            this.submitEncodedRequestAsync(request, null);
        }
        
        /// <remarks/>
        public void submitEncodedRequestAsync(string request, object userState) {
            if ((this.submitEncodedRequestOperationCompleted == null)) {
                this.submitEncodedRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsubmitEncodedRequestOperationCompleted);
            }
            this.InvokeAsync("submitEncodedRequest", new object[] {
                        request}, this.submitEncodedRequestOperationCompleted, userState);
        }
        
        private void OnsubmitEncodedRequestOperationCompleted(object arg) {
            if ((this.submitEncodedRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.submitEncodedRequestCompleted(this, new submitEncodedRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:realtime", ResponseNamespace="urn:realtime")]
        [return: System.Xml.Serialization.SoapElementAttribute("submitRealtimeRequestReturn")]
        public SubmitRequestAck submitRealtimeRequest(string request) {
            object[] results = this.Invoke("submitRealtimeRequest", new object[] {
                        request});
            return ((SubmitRequestAck)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginsubmitRealtimeRequest(string request, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("submitRealtimeRequest", new object[] {
                        request}, callback, asyncState);
        }
        
        /// <remarks/>
        public SubmitRequestAck EndsubmitRealtimeRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SubmitRequestAck)(results[0]));
        }
        
        /// <remarks/>
        public void submitRealtimeRequestAsync(string request) {
            this.submitRealtimeRequestAsync(request, null);
        }
        
        /// <remarks/>
        public void submitRealtimeRequestAsync(string request, object userState) {
            if ((this.submitRealtimeRequestOperationCompleted == null)) {
                this.submitRealtimeRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsubmitRealtimeRequestOperationCompleted);
            }
            this.InvokeAsync("submitRealtimeRequest", new object[] {
                        request}, this.submitRealtimeRequestOperationCompleted, userState);
        }
        
        private void OnsubmitRealtimeRequestOperationCompleted(object arg) {
            if ((this.submitRealtimeRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.submitRealtimeRequestCompleted(this, new submitRealtimeRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:realtime", ResponseNamespace="urn:realtime")]
        [return: System.Xml.Serialization.SoapElementAttribute("submitRealtimeResponseReturn")]
        public SubmitResponseAck submitRealtimeResponse(string internalTraceId, string response) {
            object[] results = this.Invoke("submitRealtimeResponse", new object[] {
                        internalTraceId,
                        response});
            return ((SubmitResponseAck)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginsubmitRealtimeResponse(string internalTraceId, string response, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("submitRealtimeResponse", new object[] {
                        internalTraceId,
                        response}, callback, asyncState);
        }
        
        /// <remarks/>
        public SubmitResponseAck EndsubmitRealtimeResponse(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SubmitResponseAck)(results[0]));
        }
        
        /// <remarks/>
        public void submitRealtimeResponseAsync(string internalTraceId, string response) {
            this.submitRealtimeResponseAsync(internalTraceId, response, null);
        }
        
        /// <remarks/>
        public void submitRealtimeResponseAsync(string internalTraceId, string response, object userState) {
            if ((this.submitRealtimeResponseOperationCompleted == null)) {
                this.submitRealtimeResponseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsubmitRealtimeResponseOperationCompleted);
            }
            this.InvokeAsync("submitRealtimeResponse", new object[] {
                        internalTraceId,
                        response}, this.submitRealtimeResponseOperationCompleted, userState);
        }
        
        private void OnsubmitRealtimeResponseOperationCompleted(object arg) {
            if ((this.submitRealtimeResponseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.submitRealtimeResponseCompleted(this, new submitRealtimeResponseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:realtime", ResponseNamespace="urn:realtime")]
        [return: System.Xml.Serialization.SoapElementAttribute("pullEncodedResponseReturn")]
        public Response pullEncodedResponse(string internalTraceID) {
            object[] results = this.Invoke("pullEncodedResponse", new object[] {
                        internalTraceID});
            return ((Response)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginpullEncodedResponse(string internalTraceID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("pullEncodedResponse", new object[] {
                        internalTraceID}, callback, asyncState);
        }
        
        /// <remarks/>
        public Response EndpullEncodedResponse(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        /// <remarks/>
        public void pullEncodedResponseAsync(string internalTraceID) {
            this.pullEncodedResponseAsync(internalTraceID, null);
        }
        
        /// <remarks/>
        public void pullEncodedResponseAsync(string internalTraceID, object userState) {
            if ((this.pullEncodedResponseOperationCompleted == null)) {
                this.pullEncodedResponseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnpullEncodedResponseOperationCompleted);
            }
            this.InvokeAsync("pullEncodedResponse", new object[] {
                        internalTraceID}, this.pullEncodedResponseOperationCompleted, userState);
        }
        
        private void OnpullEncodedResponseOperationCompleted(object arg) {
            if ((this.pullEncodedResponseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.pullEncodedResponseCompleted(this, new pullEncodedResponseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:realtime", ResponseNamespace="urn:realtime")]
        [return: System.Xml.Serialization.SoapElementAttribute("pullRealtimeResponseReturn")]
        public Response pullRealtimeResponse(string internalTraceId) {
            object[] results = this.Invoke("pullRealtimeResponse", new object[] {
                        internalTraceId});
            return ((Response)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginpullRealtimeResponse(string internalTraceId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("pullRealtimeResponse", new object[] {
                        internalTraceId}, callback, asyncState);
        }
        
        /// <remarks/>
        public Response EndpullRealtimeResponse(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        /// <remarks/>
        public void pullRealtimeResponseAsync(string internalTraceId) {
            this.pullRealtimeResponseAsync(internalTraceId, null);
        }
        
        /// <remarks/>
        public void pullRealtimeResponseAsync(string internalTraceId, object userState) {
            if ((this.pullRealtimeResponseOperationCompleted == null)) {
                this.pullRealtimeResponseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnpullRealtimeResponseOperationCompleted);
            }
            this.InvokeAsync("pullRealtimeResponse", new object[] {
                        internalTraceId}, this.pullRealtimeResponseOperationCompleted, userState);
        }
        
        private void OnpullRealtimeResponseOperationCompleted(object arg) {
            if ((this.pullRealtimeResponseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.pullRealtimeResponseCompleted(this, new pullRealtimeResponseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:realtime", ResponseNamespace="urn:realtime")]
        [return: System.Xml.Serialization.SoapElementAttribute("pullSubmitterResponsesReturn")]
        public MultiResponse pullSubmitterResponses() {
            object[] results = this.Invoke("pullSubmitterResponses", new object[0]);
            return ((MultiResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginpullSubmitterResponses(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("pullSubmitterResponses", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public MultiResponse EndpullSubmitterResponses(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MultiResponse)(results[0]));
        }
        
        /// <remarks/>
        public void pullSubmitterResponsesAsync() {
            this.pullSubmitterResponsesAsync(null);
        }
        
        /// <remarks/>
        public void pullSubmitterResponsesAsync(object userState) {
            if ((this.pullSubmitterResponsesOperationCompleted == null)) {
                this.pullSubmitterResponsesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnpullSubmitterResponsesOperationCompleted);
            }
            this.InvokeAsync("pullSubmitterResponses", new object[0], this.pullSubmitterResponsesOperationCompleted, userState);
        }
        
        private void OnpullSubmitterResponsesOperationCompleted(object arg) {
            if ((this.pullSubmitterResponsesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.pullSubmitterResponsesCompleted(this, new pullSubmitterResponsesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:realtime", ResponseNamespace="urn:realtime")]
        [return: System.Xml.Serialization.SoapElementAttribute("pullUserResponsesReturn")]
        public MultiResponse pullUserResponses(string userId) {
            object[] results = this.Invoke("pullUserResponses", new object[] {
                        userId});
            return ((MultiResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginpullUserResponses(string userId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("pullUserResponses", new object[] {
                        userId}, callback, asyncState);
        }
        
        /// <remarks/>
        public MultiResponse EndpullUserResponses(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MultiResponse)(results[0]));
        }
        
        /// <remarks/>
        public void pullUserResponsesAsync(string userId) {
            this.pullUserResponsesAsync(userId, null);
        }
        
        /// <remarks/>
        public void pullUserResponsesAsync(string userId, object userState) {
            if ((this.pullUserResponsesOperationCompleted == null)) {
                this.pullUserResponsesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnpullUserResponsesOperationCompleted);
            }
            this.InvokeAsync("pullUserResponses", new object[] {
                        userId}, this.pullUserResponsesOperationCompleted, userState);
        }
        
        private void OnpullUserResponsesOperationCompleted(object arg) {
            if ((this.pullUserResponsesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.pullUserResponsesCompleted(this, new pullUserResponsesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:realtime", ResponseNamespace="urn:realtime")]
        [return: System.Xml.Serialization.SoapElementAttribute("pullBillerResponsesReturn")]
        public MultiResponse pullBillerResponses() {
            object[] results = this.Invoke("pullBillerResponses", new object[0]);
            return ((MultiResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginpullBillerResponses(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("pullBillerResponses", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public MultiResponse EndpullBillerResponses(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MultiResponse)(results[0]));
        }
        
        /// <remarks/>
        public void pullBillerResponsesAsync() {
            this.pullBillerResponsesAsync(null);
        }
        
        /// <remarks/>
        public void pullBillerResponsesAsync(object userState) {
            if ((this.pullBillerResponsesOperationCompleted == null)) {
                this.pullBillerResponsesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnpullBillerResponsesOperationCompleted);
            }
            this.InvokeAsync("pullBillerResponses", new object[0], this.pullBillerResponsesOperationCompleted, userState);
        }
        
        private void OnpullBillerResponsesOperationCompleted(object arg) {
            if ((this.pullBillerResponsesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.pullBillerResponsesCompleted(this, new pullBillerResponsesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:realtime", ResponseNamespace="urn:realtime")]
        [return: System.Xml.Serialization.SoapElementAttribute("registerPrescriberReturn")]
        public string registerPrescriber(string inTransaction) {
            object[] results = this.Invoke("registerPrescriber", new object[] {
                        inTransaction});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginregisterPrescriber(string inTransaction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("registerPrescriber", new object[] {
                        inTransaction}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndregisterPrescriber(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void registerPrescriberAsync(string inTransaction) {
            this.registerPrescriberAsync(inTransaction, null);
        }
        
        /// <remarks/>
        public void registerPrescriberAsync(string inTransaction, object userState) {
            if ((this.registerPrescriberOperationCompleted == null)) {
                this.registerPrescriberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnregisterPrescriberOperationCompleted);
            }
            this.InvokeAsync("registerPrescriber", new object[] {
                        inTransaction}, this.registerPrescriberOperationCompleted, userState);
        }
        
        private void OnregisterPrescriberOperationCompleted(object arg) {
            if ((this.registerPrescriberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.registerPrescriberCompleted(this, new registerPrescriberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:realtime", ResponseNamespace="urn:realtime")]
        [return: System.Xml.Serialization.SoapElementAttribute("getPayorListingReturn")]
        public string getPayorListing() {
            object[] results = this.Invoke("getPayorListing", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetPayorListing(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getPayorListing", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndgetPayorListing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getPayorListingAsync() {
            this.getPayorListingAsync(null);
        }
        
        /// <remarks/>
        public void getPayorListingAsync(object userState) {
            if ((this.getPayorListingOperationCompleted == null)) {
                this.getPayorListingOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPayorListingOperationCompleted);
            }
            this.InvokeAsync("getPayorListing", new object[0], this.getPayorListingOperationCompleted, userState);
        }
        
        private void OngetPayorListingOperationCompleted(object arg) {
            if ((this.getPayorListingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPayorListingCompleted(this, new getPayorListingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:realtime")]
    public class SubmitRequestAck {
        
        private string ackField;
        
        private string errField;
        
        private string idField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string ack {
            get {
                return this.ackField;
            }
            set {
                this.ackField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string err {
            get {
                return this.errField;
            }
            set {
                this.errField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:realtime")]
    public class MultiResponse {
        
        private string ackField;
        
        private string errField;
        
        private string[] transactionsField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string ack {
            get {
                return this.ackField;
            }
            set {
                this.ackField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string err {
            get {
                return this.errField;
            }
            set {
                this.errField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string[] transactions {
            get {
                return this.transactionsField;
            }
            set {
                this.transactionsField = value;
            }
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:realtime")]
    public class Response {
        
        private string ackField;
        
        private string errField;
        
        private string transactionField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string ack {
            get {
                return this.ackField;
            }
            set {
                this.ackField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string err {
            get {
                return this.errField;
            }
            set {
                this.errField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string transaction {
            get {
                return this.transactionField;
            }
            set {
                this.transactionField = value;
            }
        }
    }
}
