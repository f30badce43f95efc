#pragma warning disable 1591

namespace NHG_Price.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.webxml.com.cn/WebServices/ChinaStockWebService.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string NHG_Price_My_WS_ChinaStockWebService {
            get {
                return ((string)(this["NHG_Price_My_WS_ChinaStockWebService"]));
            }
        }
    }
}

namespace NHG_Price.My_WS {
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="ChinaStockWebServiceSoap", Namespace="http://WebXml.com.cn/")]
    public partial class ChinaStockWebService : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private global::System.Threading.SendOrPostCallback getStockImageByCodeOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback getStockImageByteByCodeOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback getStockImage_kByCodeOperationCompleted;

        private global::System.Threading.SendOrPostCallback getStockImage_kByteByCodeOperationCompleted;

        private global::System.Threading.SendOrPostCallback getStockInfoByCodeOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public ChinaStockWebService() {
            this.Url = global::NHG_Price.Properties.Settings.Default.NHG_Price_My_WS_ChinaStockWebService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event getStockImageByCodeCompletedEventHandler getStockImageByCodeCompleted;
        
        /// <remarks/>
        public event getStockImageByteByCodeCompletedEventHandler getStockImageByteByCodeCompleted;
        
        /// <remarks/>
        public event getStockImage_kByCodeCompletedEventHandler getStockImage_kByCodeCompleted;
        
        /// <remarks/>
        public event getStockImage_kByteByCodeCompletedEventHandler getStockImage_kByteByCodeCompleted;
        
        /// <remarks/>
        public event getStockInfoByCodeCompletedEventHandler getStockInfoByCodeCompleted;

        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://WebXml.com.cn/getStockImageByCode", RequestNamespace="http://WebXml.com.cn/", ResponseNamespace="http://WebXml.com.cn/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void getStockImageByCode(string theStockCode) {
            this.Invoke("getStockImageByCode", new object[] {
                        theStockCode});
        }
        
        /// <remarks/>
        public void getStockImageByCodeAsync(string theStockCode) {
            this.getStockImageByCodeAsync(theStockCode, null);
        }
        
        /// <remarks/>
        public void getStockImageByCodeAsync(string theStockCode, object userState) {
            if ((this.getStockImageByCodeOperationCompleted == null)) {
                this.getStockImageByCodeOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OngetStockImageByCodeOperationCompleted);
            }
            this.InvokeAsync("getStockImageByCode", new object[] {
                        theStockCode}, this.getStockImageByCodeOperationCompleted, userState);
        }
        
        private void OngetStockImageByCodeOperationCompleted(object arg) {
            if ((this.getStockImageByCodeCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getStockImageByCodeCompleted(this, new global::System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://WebXml.com.cn/getStockImageByteByCode", RequestNamespace="http://WebXml.com.cn/", ResponseNamespace="http://WebXml.com.cn/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] getStockImageByteByCode(string theStockCode) {
            object[] results = this.Invoke("getStockImageByteByCode", new object[] {
                        theStockCode});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void getStockImageByteByCodeAsync(string theStockCode) {
            this.getStockImageByteByCodeAsync(theStockCode, null);
        }
        
        /// <remarks/>
        public void getStockImageByteByCodeAsync(string theStockCode, object userState) {
            if ((this.getStockImageByteByCodeOperationCompleted == null)) {
                this.getStockImageByteByCodeOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OngetStockImageByteByCodeOperationCompleted);
            }
            this.InvokeAsync("getStockImageByteByCode", new object[] {
                        theStockCode}, this.getStockImageByteByCodeOperationCompleted, userState);
        }
        
        private void OngetStockImageByteByCodeOperationCompleted(object arg) {
            if ((this.getStockImageByteByCodeCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getStockImageByteByCodeCompleted(this, new getStockImageByteByCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://WebXml.com.cn/getStockImage_kByCode", RequestNamespace="http://WebXml.com.cn/", ResponseNamespace="http://WebXml.com.cn/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void getStockImage_kByCode(string theStockCode, string theType) {
            this.Invoke("getStockImage_kByCode", new object[] {
                        theStockCode,
                        theType});
        }
        
        /// <remarks/>
        public void getStockImage_kByCodeAsync(string theStockCode, string theType) {
            this.getStockImage_kByCodeAsync(theStockCode, theType, null);
        }
        
        /// <remarks/>
        public void getStockImage_kByCodeAsync(string theStockCode, string theType, object userState) {
            if ((this.getStockImage_kByCodeOperationCompleted == null)) {
                this.getStockImage_kByCodeOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OngetStockImage_kByCodeOperationCompleted);
            }
            this.InvokeAsync("getStockImage_kByCode", new object[] {
                        theStockCode,
                        theType}, this.getStockImage_kByCodeOperationCompleted, userState);
        }
        
        private void OngetStockImage_kByCodeOperationCompleted(object arg) {
            if ((this.getStockImage_kByCodeCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getStockImage_kByCodeCompleted(this, new global::System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://WebXml.com.cn/getStockImage_kByteByCode", RequestNamespace="http://WebXml.com.cn/", ResponseNamespace="http://WebXml.com.cn/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] getStockImage_kByteByCode(string theStockCode, string theType) {
            object[] results = this.Invoke("getStockImage_kByteByCode", new object[] {
                        theStockCode,
                        theType});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void getStockImage_kByteByCodeAsync(string theStockCode, string theType) {
            this.getStockImage_kByteByCodeAsync(theStockCode, theType, null);
        }
        
        /// <remarks/>
        public void getStockImage_kByteByCodeAsync(string theStockCode, string theType, object userState) {
            if ((this.getStockImage_kByteByCodeOperationCompleted == null)) {
                this.getStockImage_kByteByCodeOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OngetStockImage_kByteByCodeOperationCompleted);
            }
            this.InvokeAsync("getStockImage_kByteByCode", new object[] {
                        theStockCode,
                        theType}, this.getStockImage_kByteByCodeOperationCompleted, userState);
        }
        
        private void OngetStockImage_kByteByCodeOperationCompleted(object arg) {
            if ((this.getStockImage_kByteByCodeCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getStockImage_kByteByCodeCompleted(this, new getStockImage_kByteByCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://WebXml.com.cn/getStockInfoByCode", RequestNamespace="http://WebXml.com.cn/", ResponseNamespace="http://WebXml.com.cn/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] getStockInfoByCode(string theStockCode) {
            object[] results = this.Invoke("getStockInfoByCode", new object[] {
                        theStockCode});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void getStockInfoByCodeAsync(string theStockCode) {
            this.getStockInfoByCodeAsync(theStockCode, null);
        }
        
        /// <remarks/>
        public void getStockInfoByCodeAsync(string theStockCode, object userState) {
            if ((this.getStockInfoByCodeOperationCompleted == null)) {
                this.getStockInfoByCodeOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OngetStockInfoByCodeOperationCompleted);
            }
            this.InvokeAsync("getStockInfoByCode", new object[] {
                        theStockCode}, this.getStockInfoByCodeOperationCompleted, userState);
        }
        
        private void OngetStockInfoByCodeOperationCompleted(object arg) {
            if ((this.getStockInfoByCodeCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getStockInfoByCodeCompleted(this, new getStockInfoByCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", global::System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    public delegate void getStockImageByCodeCompletedEventHandler(object sender, global::System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    public delegate void getStockImageByteByCodeCompletedEventHandler(object sender, getStockImageByteByCodeCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    public delegate void getStockImage_kByCodeCompletedEventHandler(object sender, global::System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    public delegate void getStockImage_kByteByCodeCompletedEventHandler(object sender, getStockImage_kByteByCodeCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    public delegate void getStockInfoByCodeCompletedEventHandler(object sender, getStockInfoByCodeCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getStockImageByteByCodeCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getStockImageByteByCodeCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getStockImage_kByteByCodeCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getStockImage_kByteByCodeCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getStockInfoByCodeCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getStockInfoByCodeCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
}
