using System.Xml.Serialization;

namespace IBM.WSRR.VSPackage.WSRRCoreSDO
{
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDLPreviewDocument))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/sdo")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    public class WSDLDocument : Document
    {
        private string importedWSDLsField;
        
        private string importedXSDsField;
        
        private string includedXSDsField;
        
        private string redefinedXSDsField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREFS")]
        public string importedWSDLs {
            get {
                return this.importedWSDLsField;
            }
            set {
                this.importedWSDLsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREFS")]
        public string importedXSDs {
            get {
                return this.importedXSDsField;
            }
            set {
                this.importedXSDsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREFS")]
        public string includedXSDs {
            get {
                return this.includedXSDsField;
            }
            set {
                this.includedXSDsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREFS")]
        public string redefinedXSDs {
            get {
                return this.redefinedXSDsField;
            }
            set {
                this.redefinedXSDsField = value;
            }
        }
    }
}
