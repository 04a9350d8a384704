using System.Xml.Serialization;

namespace IBM.WSRR.VSPackage.WSRRCoreSDO
{
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLPreviewDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XSDDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XSDPreviewDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XMLDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModuleDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImportDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExportDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolicyDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericDocument))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/sdo")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    public abstract class Document : OriginalObject
    {
        private byte[] contentField;
        
        private string locationField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
    }
}
