using System.Xml.Serialization;

namespace IBM.WSRR.VSPackage.WSRRCoreSDO
{
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Document))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SCAModule))]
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
    public abstract class OriginalObject : BaseObject {
    }
}
