// The rest of the generated client: the web methods that its Begin…/…Async calls invoke by name,
// with their completion event types, in the form of HelloWorld's.
namespace BrareTo {
    using System;
    using System.Web.Services.Protocols;

    public partial class MaxExchWebServiceTransport {
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("BrareTo/ValidateLogin", RequestNamespace="BrareTo", ResponseNamespace="BrareTo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ValidateLogin(string strLoginId, string strPassword) {
            object[] results = this.Invoke("ValidateLogin", new object[] {
                        strLoginId,
                        strPassword});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("BrareTo/GetBytes", RequestNamespace="BrareTo", ResponseNamespace="BrareTo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetBytes(string strLoginId, string strPassword, long lBytes) {
            object[] results = this.Invoke("GetBytes", new object[] {
                        strLoginId,
                        strPassword,
                        lBytes});
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("BrareTo/GetFilesInfo", RequestNamespace="BrareTo", ResponseNamespace="BrareTo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FileData[] GetFilesInfo(string strLoginId, string strPassword, string strDir) {
            object[] results = this.Invoke("GetFilesInfo", new object[] {
                        strLoginId,
                        strPassword,
                        strDir});
            return ((FileData[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("BrareTo/GetFile", RequestNamespace="BrareTo", ResponseNamespace="BrareTo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetFile(string strLoginId, string strPassword, string strDir, string strFileName) {
            object[] results = this.Invoke("GetFile", new object[] {
                        strLoginId,
                        strPassword,
                        strDir,
                        strFileName});
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("BrareTo/DeleteOutBoxFile", RequestNamespace="BrareTo", ResponseNamespace="BrareTo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteOutBoxFile(string strLoginId, string strPassword, string strDir, string strFileName) {
            object[] results = this.Invoke("DeleteOutBoxFile", new object[] {
                        strLoginId,
                        strPassword,
                        strDir,
                        strFileName});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("BrareTo/SendFile", RequestNamespace="BrareTo", ResponseNamespace="BrareTo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SendFile(string strLoginId, string strPassword, string strDir, string strFileName, byte[] arBytes) {
            object[] results = this.Invoke("SendFile", new object[] {
                        strLoginId,
                        strPassword,
                        strDir,
                        strFileName,
                        arBytes});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("BrareTo/LockOutBoxDir", RequestNamespace="BrareTo", ResponseNamespace="BrareTo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool LockOutBoxDir(string strLoginId, string strPassword, string strDir) {
            object[] results = this.Invoke("LockOutBoxDir", new object[] {
                        strLoginId,
                        strPassword,
                        strDir});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("BrareTo/LockInBoxDir", RequestNamespace="BrareTo", ResponseNamespace="BrareTo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool LockInBoxDir(string strLoginId, string strPassword, string strDir) {
            object[] results = this.Invoke("LockInBoxDir", new object[] {
                        strLoginId,
                        strPassword,
                        strDir});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("BrareTo/UnLockOutBoxDir", RequestNamespace="BrareTo", ResponseNamespace="BrareTo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UnLockOutBoxDir(string strLoginId, string strPassword, string strDir) {
            object[] results = this.Invoke("UnLockOutBoxDir", new object[] {
                        strLoginId,
                        strPassword,
                        strDir});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("BrareTo/UnLockInBoxDir", RequestNamespace="BrareTo", ResponseNamespace="BrareTo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UnLockInBoxDir(string strLoginId, string strPassword, string strDir) {
            object[] results = this.Invoke("UnLockInBoxDir", new object[] {
                        strLoginId,
                        strPassword,
                        strDir});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("BrareTo/GetServerDateTime", RequestNamespace="BrareTo", ResponseNamespace="BrareTo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime GetServerDateTime() {
            object[] results = this.Invoke("GetServerDateTime", new object[0]);
            return ((System.DateTime)(results[0]));
        }
        
    }
    
    public delegate void ValidateLoginCompletedEventHandler(object sender, ValidateLoginCompletedEventArgs e);
    
    public class ValidateLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ValidateLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public delegate void GetBytesCompletedEventHandler(object sender, GetBytesCompletedEventArgs e);
    
    public class GetBytesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetBytesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    public delegate void GetFilesInfoCompletedEventHandler(object sender, GetFilesInfoCompletedEventArgs e);
    
    public class GetFilesInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetFilesInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public FileData[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((FileData[])(this.results[0]));
            }
        }
    }
    
    public delegate void GetFileCompletedEventHandler(object sender, GetFileCompletedEventArgs e);
    
    public class GetFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    public delegate void DeleteOutBoxFileCompletedEventHandler(object sender, DeleteOutBoxFileCompletedEventArgs e);
    
    public class DeleteOutBoxFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteOutBoxFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public delegate void SendFileCompletedEventHandler(object sender, SendFileCompletedEventArgs e);
    
    public class SendFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SendFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public delegate void LockOutBoxDirCompletedEventHandler(object sender, LockOutBoxDirCompletedEventArgs e);
    
    public class LockOutBoxDirCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal LockOutBoxDirCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public delegate void LockInBoxDirCompletedEventHandler(object sender, LockInBoxDirCompletedEventArgs e);
    
    public class LockInBoxDirCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal LockInBoxDirCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public delegate void UnLockOutBoxDirCompletedEventHandler(object sender, UnLockOutBoxDirCompletedEventArgs e);
    
    public class UnLockOutBoxDirCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UnLockOutBoxDirCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public delegate void UnLockInBoxDirCompletedEventHandler(object sender, UnLockInBoxDirCompletedEventArgs e);
    
    public class UnLockInBoxDirCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UnLockInBoxDirCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public delegate void GetServerDateTimeCompletedEventHandler(object sender, GetServerDateTimeCompletedEventArgs e);
    
    public class GetServerDateTimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetServerDateTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.DateTime Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.DateTime)(this.results[0]));
            }
        }
    }
    
    public delegate void HelloWorldCompletedEventHandler(object sender, HelloWorldCompletedEventArgs e);
}
