namespace IBM.WSRR.VSPackage.WSRRCoreSDO {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSRRCoreSDOBinding", Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/sdo")]
    public partial class WSRRCoreSDOService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public WSRRCoreSDOService() {
            this.Url = "http://localhost:9080/WSRRCoreSDO/services/WSRRCoreSDOPort";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("createResponse", Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/sdo")]
        public createResponse create([System.Xml.Serialization.XmlElementAttribute("create", Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/sdo")] create create1) {
            object[] results = this.Invoke("create", new object[] {
                        create1});
            return ((createResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("updateResponse", Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/sdo")]
        public updateResponse update([System.Xml.Serialization.XmlElementAttribute("update", Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/sdo")] update update1) {
            object[] results = this.Invoke("update", new object[] {
                        update1});
            return ((updateResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/sdo", ResponseNamespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/sdo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("executeQueryReturn")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("datagraph", IsNullable=false)]
        public DataGraphType[] executeQuery(DataGraphType datagraph) {
            object[] results = this.Invoke("executeQuery", new object[] {
                        datagraph});
            return ((DataGraphType[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/sdo", ResponseNamespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/sdo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("retrieveReturn")]
        public DataGraphType retrieve(string bsrURI) {
            object[] results = this.Invoke("retrieve", new object[] {
                        bsrURI});
            return ((DataGraphType)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class createCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal createCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public createResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((createResponse)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class updateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal updateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public updateResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((updateResponse)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class executeQueryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal executeQueryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public DataGraphType[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataGraphType[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class retrieveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal retrieveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public DataGraphType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataGraphType)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class executeNamedQueryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal executeNamedQueryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public DataGraphType[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataGraphType[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class executeNamedQueryWithParametersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal executeNamedQueryWithParametersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public DataGraphType[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataGraphType[])(this.results[0]));
            }
        }
    }
}
