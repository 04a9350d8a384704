using System.Xml.Serialization;

namespace IBM.WSRR.VSPackage.WSRRCoreSDO
{
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SCAImportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WebServiceImportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JMSImportBinding))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SLSBImportBinding))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/sdo")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    public class ImportBinding : LogicalObject {
    }
}
