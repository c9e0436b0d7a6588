#pragma warning disable 1591

namespace BrareTo {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MaxExchWebServiceTransportSoap", Namespace="BrareTo")]
    public partial class MaxExchWebServiceTransport : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback HelloWorldOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBytesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFilesInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteOutBoxFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback LockOutBoxDirOperationCompleted;
        
        private System.Threading.SendOrPostCallback LockInBoxDirOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnLockOutBoxDirOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnLockInBoxDirOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServerDateTimeOperationCompleted;
        
        public MaxExchWebServiceTransport() {
            this.Url = "http://localhost:3963/MaxExchWebServiceTransport/Service.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("BrareTo/HelloWorld", RequestNamespace="BrareTo", ResponseNamespace="BrareTo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string HelloWorld() {
            object[] results = this.Invoke("HelloWorld", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginHelloWorld(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HelloWorld", new object[0], callback, asyncState);
        }
        
        public string EndHelloWorld(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void HelloWorldAsync(object userState) {
            if ((this.HelloWorldOperationCompleted == null)) {
                this.HelloWorldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHelloWorldOperationCompleted);
            }
            this.InvokeAsync("HelloWorld", new object[0], this.HelloWorldOperationCompleted, userState);
        }
        
        private void OnHelloWorldOperationCompleted(object arg) {
            if ((this.HelloWorldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HelloWorldCompleted(this, new HelloWorldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public void HelloWorldAsync() {
            this.HelloWorldAsync(null);
        }
        
        public System.IAsyncResult BeginValidateLogin(string strLoginId, string strPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ValidateLogin", new object[] {
                        strLoginId,
                        strPassword}, callback, asyncState);
        }
        
        public void ValidateLoginAsync(string strLoginId, string strPassword, object userState) {
            if ((this.ValidateLoginOperationCompleted == null)) {
                this.ValidateLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateLoginOperationCompleted);
            }
            this.InvokeAsync("ValidateLogin", new object[] {
                        strLoginId,
                        strPassword}, this.ValidateLoginOperationCompleted, userState);
        }
        
        private void OnValidateLoginOperationCompleted(object arg) {
            if ((this.ValidateLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateLoginCompleted(this, new ValidateLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public void ValidateLoginAsync(string strLoginId, string strPassword) {
            this.ValidateLoginAsync(strLoginId, strPassword, null);
        }
        
        public System.IAsyncResult BeginGetBytes(string strLoginId, string strPassword, long lBytes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBytes", new object[] {
                        strLoginId,
                        strPassword,
                        lBytes}, callback, asyncState);
        }
        
        public void GetBytesAsync(string strLoginId, string strPassword, long lBytes, object userState) {
            if ((this.GetBytesOperationCompleted == null)) {
                this.GetBytesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBytesOperationCompleted);
            }
            this.InvokeAsync("GetBytes", new object[] {
                        strLoginId,
                        strPassword,
                        lBytes}, this.GetBytesOperationCompleted, userState);
        }
        
        private void OnGetBytesOperationCompleted(object arg) {
            if ((this.GetBytesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBytesCompleted(this, new GetBytesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public void GetBytesAsync(string strLoginId, string strPassword, long lBytes) {
            this.GetBytesAsync(strLoginId, strPassword, lBytes, null);
        }
        
        public System.IAsyncResult BeginGetFilesInfo(string strLoginId, string strPassword, string strDir, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFilesInfo", new object[] {
                        strLoginId,
                        strPassword,
                        strDir}, callback, asyncState);
        }
        
        public void GetFilesInfoAsync(string strLoginId, string strPassword, string strDir, object userState) {
            if ((this.GetFilesInfoOperationCompleted == null)) {
                this.GetFilesInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFilesInfoOperationCompleted);
            }
            this.InvokeAsync("GetFilesInfo", new object[] {
                        strLoginId,
                        strPassword,
                        strDir}, this.GetFilesInfoOperationCompleted, userState);
        }
        
        private void OnGetFilesInfoOperationCompleted(object arg) {
            if ((this.GetFilesInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFilesInfoCompleted(this, new GetFilesInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public void GetFilesInfoAsync(string strLoginId, string strPassword, string strDir) {
            this.GetFilesInfoAsync(strLoginId, strPassword, strDir, null);
        }
        
        public System.IAsyncResult BeginGetFile(string strLoginId, string strPassword, string strDir, string strFileName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFile", new object[] {
                        strLoginId,
                        strPassword,
                        strDir,
                        strFileName}, callback, asyncState);
        }
        
        public void GetFileAsync(string strLoginId, string strPassword, string strDir, string strFileName, object userState) {
            if ((this.GetFileOperationCompleted == null)) {
                this.GetFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileOperationCompleted);
            }
            this.InvokeAsync("GetFile", new object[] {
                        strLoginId,
                        strPassword,
                        strDir,
                        strFileName}, this.GetFileOperationCompleted, userState);
        }
        
        private void OnGetFileOperationCompleted(object arg) {
            if ((this.GetFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileCompleted(this, new GetFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public void GetFileAsync(string strLoginId, string strPassword, string strDir, string strFileName) {
            this.GetFileAsync(strLoginId, strPassword, strDir, strFileName, null);
        }
        
        public System.IAsyncResult BeginDeleteOutBoxFile(string strLoginId, string strPassword, string strDir, string strFileName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteOutBoxFile", new object[] {
                        strLoginId,
                        strPassword,
                        strDir,
                        strFileName}, callback, asyncState);
        }
        
        public void DeleteOutBoxFileAsync(string strLoginId, string strPassword, string strDir, string strFileName, object userState) {
            if ((this.DeleteOutBoxFileOperationCompleted == null)) {
                this.DeleteOutBoxFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteOutBoxFileOperationCompleted);
            }
            this.InvokeAsync("DeleteOutBoxFile", new object[] {
                        strLoginId,
                        strPassword,
                        strDir,
                        strFileName}, this.DeleteOutBoxFileOperationCompleted, userState);
        }
        
        private void OnDeleteOutBoxFileOperationCompleted(object arg) {
            if ((this.DeleteOutBoxFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteOutBoxFileCompleted(this, new DeleteOutBoxFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public void DeleteOutBoxFileAsync(string strLoginId, string strPassword, string strDir, string strFileName) {
            this.DeleteOutBoxFileAsync(strLoginId, strPassword, strDir, strFileName, null);
        }
        
        public System.IAsyncResult BeginSendFile(string strLoginId, string strPassword, string strDir, string strFileName, byte[] arBytes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendFile", new object[] {
                        strLoginId,
                        strPassword,
                        strDir,
                        strFileName,
                        arBytes}, callback, asyncState);
        }
        
        public void SendFileAsync(string strLoginId, string strPassword, string strDir, string strFileName, byte[] arBytes, object userState) {
            if ((this.SendFileOperationCompleted == null)) {
                this.SendFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendFileOperationCompleted);
            }
            this.InvokeAsync("SendFile", new object[] {
                        strLoginId,
                        strPassword,
                        strDir,
                        strFileName,
                        arBytes}, this.SendFileOperationCompleted, userState);
        }
        
        private void OnSendFileOperationCompleted(object arg) {
            if ((this.SendFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendFileCompleted(this, new SendFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public void SendFileAsync(string strLoginId, string strPassword, string strDir, string strFileName, byte[] arBytes) {
            this.SendFileAsync(strLoginId, strPassword, strDir, strFileName, arBytes, null);
        }
        
        public System.IAsyncResult BeginLockOutBoxDir(string strLoginId, string strPassword, string strDir, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LockOutBoxDir", new object[] {
                        strLoginId,
                        strPassword,
                        strDir}, callback, asyncState);
        }
        
        public void LockOutBoxDirAsync(string strLoginId, string strPassword, string strDir, object userState) {
            if ((this.LockOutBoxDirOperationCompleted == null)) {
                this.LockOutBoxDirOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLockOutBoxDirOperationCompleted);
            }
            this.InvokeAsync("LockOutBoxDir", new object[] {
                        strLoginId,
                        strPassword,
                        strDir}, this.LockOutBoxDirOperationCompleted, userState);
        }
        
        private void OnLockOutBoxDirOperationCompleted(object arg) {
            if ((this.LockOutBoxDirCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LockOutBoxDirCompleted(this, new LockOutBoxDirCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public void LockOutBoxDirAsync(string strLoginId, string strPassword, string strDir) {
            this.LockOutBoxDirAsync(strLoginId, strPassword, strDir, null);
        }
        
        public System.IAsyncResult BeginLockInBoxDir(string strLoginId, string strPassword, string strDir, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LockInBoxDir", new object[] {
                        strLoginId,
                        strPassword,
                        strDir}, callback, asyncState);
        }
        
        public void LockInBoxDirAsync(string strLoginId, string strPassword, string strDir, object userState) {
            if ((this.LockInBoxDirOperationCompleted == null)) {
                this.LockInBoxDirOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLockInBoxDirOperationCompleted);
            }
            this.InvokeAsync("LockInBoxDir", new object[] {
                        strLoginId,
                        strPassword,
                        strDir}, this.LockInBoxDirOperationCompleted, userState);
        }
        
        private void OnLockInBoxDirOperationCompleted(object arg) {
            if ((this.LockInBoxDirCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LockInBoxDirCompleted(this, new LockInBoxDirCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public void LockInBoxDirAsync(string strLoginId, string strPassword, string strDir) {
            this.LockInBoxDirAsync(strLoginId, strPassword, strDir, null);
        }
        
        public System.IAsyncResult BeginUnLockOutBoxDir(string strLoginId, string strPassword, string strDir, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnLockOutBoxDir", new object[] {
                        strLoginId,
                        strPassword,
                        strDir}, callback, asyncState);
        }
        
        public void UnLockOutBoxDirAsync(string strLoginId, string strPassword, string strDir, object userState) {
            if ((this.UnLockOutBoxDirOperationCompleted == null)) {
                this.UnLockOutBoxDirOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnLockOutBoxDirOperationCompleted);
            }
            this.InvokeAsync("UnLockOutBoxDir", new object[] {
                        strLoginId,
                        strPassword,
                        strDir}, this.UnLockOutBoxDirOperationCompleted, userState);
        }
        
        private void OnUnLockOutBoxDirOperationCompleted(object arg) {
            if ((this.UnLockOutBoxDirCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnLockOutBoxDirCompleted(this, new UnLockOutBoxDirCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public void UnLockOutBoxDirAsync(string strLoginId, string strPassword, string strDir) {
            this.UnLockOutBoxDirAsync(strLoginId, strPassword, strDir, null);
        }
        
        public System.IAsyncResult BeginUnLockInBoxDir(string strLoginId, string strPassword, string strDir, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnLockInBoxDir", new object[] {
                        strLoginId,
                        strPassword,
                        strDir}, callback, asyncState);
        }
        
        public void UnLockInBoxDirAsync(string strLoginId, string strPassword, string strDir, object userState) {
            if ((this.UnLockInBoxDirOperationCompleted == null)) {
                this.UnLockInBoxDirOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnLockInBoxDirOperationCompleted);
            }
            this.InvokeAsync("UnLockInBoxDir", new object[] {
                        strLoginId,
                        strPassword,
                        strDir}, this.UnLockInBoxDirOperationCompleted, userState);
        }
        
        private void OnUnLockInBoxDirOperationCompleted(object arg) {
            if ((this.UnLockInBoxDirCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnLockInBoxDirCompleted(this, new UnLockInBoxDirCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public void UnLockInBoxDirAsync(string strLoginId, string strPassword, string strDir) {
            this.UnLockInBoxDirAsync(strLoginId, strPassword, strDir, null);
        }
        
        public System.IAsyncResult BeginGetServerDateTime(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetServerDateTime", new object[0], callback, asyncState);
        }
        
        public void GetServerDateTimeAsync(object userState) {
            if ((this.GetServerDateTimeOperationCompleted == null)) {
                this.GetServerDateTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServerDateTimeOperationCompleted);
            }
            this.InvokeAsync("GetServerDateTime", new object[0], this.GetServerDateTimeOperationCompleted, userState);
        }
        
        private void OnGetServerDateTimeOperationCompleted(object arg) {
            if ((this.GetServerDateTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServerDateTimeCompleted(this, new GetServerDateTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public void GetServerDateTimeAsync() {
            this.GetServerDateTimeAsync(null);
        }
        
        new public void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        public event HelloWorldCompletedEventHandler HelloWorldCompleted;
        
        public event ValidateLoginCompletedEventHandler ValidateLoginCompleted;
        
        public event GetBytesCompletedEventHandler GetBytesCompleted;
        
        public event GetFilesInfoCompletedEventHandler GetFilesInfoCompleted;
        
        public event GetFileCompletedEventHandler GetFileCompleted;
        
        public event DeleteOutBoxFileCompletedEventHandler DeleteOutBoxFileCompleted;
        
        public event SendFileCompletedEventHandler SendFileCompleted;
        
        public event LockOutBoxDirCompletedEventHandler LockOutBoxDirCompleted;
        
        public event LockInBoxDirCompletedEventHandler LockInBoxDirCompleted;
        
        public event UnLockOutBoxDirCompletedEventHandler UnLockOutBoxDirCompleted;
        
        public event UnLockInBoxDirCompletedEventHandler UnLockInBoxDirCompleted;
        
        public event GetServerDateTimeCompletedEventHandler GetServerDateTimeCompleted;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="BrareTo")]
    public class FileData {
        
        private string fileNameField;
        
        private string fileExtField;
        
        private long lFileSizeField;
        
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        public string FileExt {
            get {
                return this.fileExtField;
            }
            set {
                this.fileExtField = value;
            }
        }
        
        public long lFileSize {
            get {
                return this.lFileSizeField;
            }
            set {
                this.lFileSizeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HelloWorldCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal HelloWorldCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
