namespace IBM.WSRR.VSPackage.WSRR_Ontology_Port {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="WSRR_Ontology_Binding", Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/ontology")]
    public partial class WSRR_Ontology_Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public WSRR_Ontology_Service() {
            this.Url = "http://localhost:9080/WSRROntologyWS/services/WSRR_Ontology_Port";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/ontology", ResponseNamespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/ontology", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("getSystemsReturn")]
        public OntologySystem[] getSystems(string locale) {
            object[] results = this.Invoke("getSystems", new object[] {
                        locale});
            return ((OntologySystem[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/ontology", ResponseNamespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/ontology", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("getRootClassesForSystemReturn")]
        public OntologyClass[] getRootClassesForSystem(string systemUri, string locale) {
            object[] results = this.Invoke("getRootClassesForSystem", new object[] {
                        systemUri,
                        locale});
            return ((OntologyClass[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/ontology", ResponseNamespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/ontology", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("getImmediateSubclassesForClassReturn")]
        public OntologyClass[] getImmediateSubclassesForClass(string classUri, string locale) {
            object[] results = this.Invoke("getImmediateSubclassesForClass", new object[] {
                        classUri,
                        locale});
            return ((OntologyClass[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/ontology", ResponseNamespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/ontology", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("getClassReturn")]
        public OntologyClass getClass(string classUri, string locale) {
            object[] results = this.Invoke("getClass", new object[] {
                        classUri,
                        locale});
            return ((OntologyClass)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/ontology", ResponseNamespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/ontology", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("getSystemForClassReturn")]
        public OntologySystem getSystemForClass(string classUri, string locale) {
            object[] results = this.Invoke("getSystemForClass", new object[] {
                        classUri,
                        locale});
            return ((OntologySystem)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getSystemsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getSystemsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public OntologySystem[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OntologySystem[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getSystemCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getSystemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public OntologySystem Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OntologySystem)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getSystemForClassCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getSystemForClassCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public OntologySystem Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OntologySystem)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getSubclassUrisForClassCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getSubclassUrisForClassCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getSuperclassUrisForClassCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getSuperclassUrisForClassCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
