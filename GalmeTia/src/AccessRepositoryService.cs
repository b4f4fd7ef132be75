using System.Xml.Serialization;
using System;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.ComponentModel;

namespace GalmeTia {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AccessRepositorySoapBinding", Namespace="http://localhost:8080/axis/services/AccessRepository")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(NameValue))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BundleComment))]
    public class AccessRepositoryService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback QueryForWndProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryForWebProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddCommentToProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadBundleOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBundleByIdOperationCompleted;

        public AccessRepositoryService() {
            this.Url = "http://localhost:8080/axis/services/AccessRepository";
        }

        public AccessRepositoryService(string sUrl) {
            this.Url = sUrl;
        }

        public event QueryForWndProfileCompletedEventHandler QueryForWndProfileCompleted;
        
        public event QueryForWebProfileCompletedEventHandler QueryForWebProfileCompleted;
        
        public event AddCommentToProfileCompletedEventHandler AddCommentToProfileCompleted;
        
        public event UploadBundleCompletedEventHandler UploadBundleCompleted;
        
        public event GetBundleByIdCompletedEventHandler GetBundleByIdCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://esso.ibm.com", ResponseNamespace="http://localhost:8080/axis/services/AccessRepository")]
        [return: System.Xml.Serialization.SoapElementAttribute("QueryForWndProfileReturn")]
        public QueryReturnContainer QueryForWndProfile(WndAppDescriptor wndAppDesc) {
            object[] results = this.Invoke("QueryForWndProfile", new object[] {
                        wndAppDesc});
            return ((QueryReturnContainer)(results[0]));
        }
        
        public System.IAsyncResult BeginQueryForWndProfile(WndAppDescriptor wndAppDesc, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryForWndProfile", new object[] {
                        wndAppDesc}, callback, asyncState);
        }
        
        public QueryReturnContainer EndQueryForWndProfile(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((QueryReturnContainer)(results[0]));
        }

        public void QueryForWndProfileAsync(WndAppDescriptor wndAppDesc) {
            this.QueryForWndProfileAsync(wndAppDesc, null);
        }
        
        public void QueryForWndProfileAsync(WndAppDescriptor wndAppDesc, object userState) {
            if ((this.QueryForWndProfileOperationCompleted == null)) {
                this.QueryForWndProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryForWndProfileOperationCompleted);
            }
            this.InvokeAsync("QueryForWndProfile", new object[] {
                        wndAppDesc}, this.QueryForWndProfileOperationCompleted, userState);
        }
        
        private void OnQueryForWndProfileOperationCompleted(object arg) {
            if ((this.QueryForWndProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryForWndProfileCompleted(this, new QueryForWndProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://esso.ibm.com", ResponseNamespace="http://localhost:8080/axis/services/AccessRepository")]
        [return: System.Xml.Serialization.SoapElementAttribute("QueryForWebProfileReturn")]
        public QueryReturnContainer QueryForWebProfile(WebDescriptor webDesc) {
            object[] results = this.Invoke("QueryForWebProfile", new object[] {
                        webDesc});
            return ((QueryReturnContainer)(results[0]));
        }
        
        public System.IAsyncResult BeginQueryForWebProfile(WebDescriptor webDesc, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryForWebProfile", new object[] {
                        webDesc}, callback, asyncState);
        }
        
        public QueryReturnContainer EndQueryForWebProfile(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((QueryReturnContainer)(results[0]));
        }
        
        public void QueryForWebProfileAsync(WebDescriptor webDesc) {
            this.QueryForWebProfileAsync(webDesc, null);
        }

        public void QueryForWebProfileAsync(WebDescriptor webDesc, object userState) {
            if ((this.QueryForWebProfileOperationCompleted == null)) {
                this.QueryForWebProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryForWebProfileOperationCompleted);
            }
            this.InvokeAsync("QueryForWebProfile", new object[] {
                        webDesc}, this.QueryForWebProfileOperationCompleted, userState);
        }
        
        private void OnQueryForWebProfileOperationCompleted(object arg) {
            if ((this.QueryForWebProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryForWebProfileCompleted(this, new QueryForWebProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://esso.ibm.com", ResponseNamespace="http://localhost:8080/axis/services/AccessRepository")]
        [return: System.Xml.Serialization.SoapElementAttribute("AddCommentToProfileReturn")]
        public RepositoryError AddCommentToProfile(string bundleUID, string commentBody, string commentAuthor) {
            object[] results = this.Invoke("AddCommentToProfile", new object[] {
                        bundleUID,
                        commentBody,
                        commentAuthor});
            return ((RepositoryError)(results[0]));
        }
        
        public System.IAsyncResult BeginAddCommentToProfile(string bundleUID, string commentBody, string commentAuthor, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddCommentToProfile", new object[] {
                        bundleUID,
                        commentBody,
                        commentAuthor}, callback, asyncState);
        }
        
        public RepositoryError EndAddCommentToProfile(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((RepositoryError)(results[0]));
        }
        
        public void AddCommentToProfileAsync(string bundleUID, string commentBody, string commentAuthor) {
            this.AddCommentToProfileAsync(bundleUID, commentBody, commentAuthor, null);
        }
        
        public void AddCommentToProfileAsync(string bundleUID, string commentBody, string commentAuthor, object userState) {
            if ((this.AddCommentToProfileOperationCompleted == null)) {
                this.AddCommentToProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddCommentToProfileOperationCompleted);
            }
            this.InvokeAsync("AddCommentToProfile", new object[] {
                        bundleUID,
                        commentBody,
                        commentAuthor}, this.AddCommentToProfileOperationCompleted, userState);
        }
        
        private void OnAddCommentToProfileOperationCompleted(object arg) {
            if ((this.AddCommentToProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddCommentToProfileCompleted(this, new AddCommentToProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://esso.ibm.com", ResponseNamespace="http://localhost:8080/axis/services/AccessRepository")]
        [return: System.Xml.Serialization.SoapElementAttribute("UploadBundleReturn")]
        public UploadBundleReturnContainer UploadBundle(string bundleXML, string preferredName, string aaVersion, string[] supportedLanguages, NameValue[] metadata) {
            object[] results = this.Invoke("UploadBundle", new object[] {
                        bundleXML,
                        preferredName,
                        aaVersion,
                        supportedLanguages,
                        metadata});
            return ((UploadBundleReturnContainer)(results[0]));
        }
        
        public System.IAsyncResult BeginUploadBundle(string bundleXML, string preferredName, string aaVersion, string[] supportedLanguages, NameValue[] metadata, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadBundle", new object[] {
                        bundleXML,
                        preferredName,
                        aaVersion,
                        supportedLanguages,
                        metadata}, callback, asyncState);
        }
        
        public UploadBundleReturnContainer EndUploadBundle(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((UploadBundleReturnContainer)(results[0]));
        }
        
        public void UploadBundleAsync(string bundleXML, string preferredName, string aaVersion, string[] supportedLanguages, NameValue[] metadata) {
            this.UploadBundleAsync(bundleXML, preferredName, aaVersion, supportedLanguages, metadata, null);
        }
        
        public void UploadBundleAsync(string bundleXML, string preferredName, string aaVersion, string[] supportedLanguages, NameValue[] metadata, object userState) {
            if ((this.UploadBundleOperationCompleted == null)) {
                this.UploadBundleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadBundleOperationCompleted);
            }
            this.InvokeAsync("UploadBundle", new object[] {
                        bundleXML,
                        preferredName,
                        aaVersion,
                        supportedLanguages,
                        metadata}, this.UploadBundleOperationCompleted, userState);
        }
        
        private void OnUploadBundleOperationCompleted(object arg) {
            if ((this.UploadBundleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadBundleCompleted(this, new UploadBundleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://esso.ibm.com", ResponseNamespace="http://localhost:8080/axis/services/AccessRepository")]
        [return: System.Xml.Serialization.SoapElementAttribute("GetBundleByIdReturn")]
        public BundleContainer GetBundleById(string uID) {
            object[] results = this.Invoke("GetBundleById", new object[] {
                        uID});
            return ((BundleContainer)(results[0]));
        }
        
        public System.IAsyncResult BeginGetBundleById(string uID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBundleById", new object[] {
                        uID}, callback, asyncState);
        }
        
        public BundleContainer EndGetBundleById(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((BundleContainer)(results[0]));
        }
        
        public void GetBundleByIdAsync(string uID) {
            this.GetBundleByIdAsync(uID, null);
        }
        
        public void GetBundleByIdAsync(string uID, object userState) {
            if ((this.GetBundleByIdOperationCompleted == null)) {
                this.GetBundleByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBundleByIdOperationCompleted);
            }
            this.InvokeAsync("GetBundleById", new object[] {
                        uID}, this.GetBundleByIdOperationCompleted, userState);
        }
        
        private void OnGetBundleByIdOperationCompleted(object arg) {
            if ((this.GetBundleByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBundleByIdCompleted(this, new GetBundleByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        new public void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
