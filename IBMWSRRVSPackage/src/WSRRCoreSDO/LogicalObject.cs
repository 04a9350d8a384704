using System.Xml.Serialization;

namespace IBM.WSRR.VSPackage.WSRRCoreSDO
{
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SCAWSDLPortType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SOAPBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SOAPAddress))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolicyAttachment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolicyExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Module))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Import))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WebServiceImportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JMSImportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SLSBImportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SCAImportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Interface))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Export))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WebServiceExportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JMSExportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SCAExportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ElementDeclaration))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LocalAttribute))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XSDType1))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SimpleTypeDefinition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ComplexTypeDefinition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AttributeDeclaration))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExtensionLogicalObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLMessage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLPortType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLPort))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLOperation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLPart))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/sdo")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    public abstract class LogicalObject : BaseObject
    {
        private string documentField;
        
        private string extensionsField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string document {
            get {
                return this.documentField;
            }
            set {
                this.documentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREFS")]
        public string extensions {
            get {
                return this.extensionsField;
            }
            set {
                this.extensionsField = value;
            }
        }
    }
}
