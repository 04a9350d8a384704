using System.Xml.Serialization;

namespace IBM.WSRR.VSPackage.WSRRCoreSDO
{
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JMSImportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SCAModule))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LogicalObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLPortType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExtensionLogicalObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ComplexTypeDefinition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLPart))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLMessage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SOAPBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SOAPAddress))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolicyAttachment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolicyExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Module))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Import))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WebServiceImportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SLSBImportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SCAImportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Interface))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SCAWSDLPortType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Export))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WebServiceExportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JMSExportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SCAExportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ElementDeclaration))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LocalAttribute))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XSDType1))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SimpleTypeDefinition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XMLDocument))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/sdo")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLOperation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OriginalObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLPort))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GraphQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Document))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XSDDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XSDPreviewDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AttributeDeclaration))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLPreviewDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolicyDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModuleDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImportDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExportDocument))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    public abstract class BaseObject
    {
        private string[] classificationURIsField;
        
        private UserDefinedRelationship[] userDefinedRelationshipsField;
        
        private UserDefinedProperty[] userDefinedPropertiesField;
        
        private string bsrURIField;
        
        private string nameField;
        
        private string namespaceField;
        
        private string versionField;
        
        private string descriptionField;
        
        private string ownerField;
        
        private string lastModifiedField;
        
        private string creationTimestampField;
        
        private string lastModifiedByField;
        
        public BaseObject()
        {
            this.nameField = "";
            this.namespaceField = "";
            this.versionField = "";
            this.descriptionField = "";
        }

        [System.Xml.Serialization.XmlElementAttribute("classificationURIs")]
        public string[] classificationURIs {
            get {
                return this.classificationURIsField;
            }
            set {
                this.classificationURIsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("userDefinedRelationships")]
        public UserDefinedRelationship[] userDefinedRelationships {
            get {
                return this.userDefinedRelationshipsField;
            }
            set {
                this.userDefinedRelationshipsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("userDefinedProperties")]
        public UserDefinedProperty[] userDefinedProperties {
            get {
                return this.userDefinedPropertiesField;
            }
            set {
                this.userDefinedPropertiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string bsrURI {
            get {
                return this.bsrURIField;
            }
            set {
                this.bsrURIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string @namespace {
            get {
                return this.namespaceField;
            }
            set {
                this.namespaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lastModified {
            get {
                return this.lastModifiedField;
            }
            set {
                this.lastModifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string creationTimestamp {
            get {
                return this.creationTimestampField;
            }
            set {
                this.creationTimestampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lastModifiedBy {
            get {
                return this.lastModifiedByField;
            }
            set {
                this.lastModifiedByField = value;
            }
        }
    }
}
