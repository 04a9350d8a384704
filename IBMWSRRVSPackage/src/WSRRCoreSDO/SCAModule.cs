using System.Xml.Serialization;

namespace IBM.WSRR.VSPackage.WSRRCoreSDO
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/sdo")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    public class SCAModule : OriginalObject
    {
        private string moduleDocumentField;
        
        private string importDocumentsField;
        
        private string exportDocumentsField;
        
        private string wSDLDocumentsField;
        
        private string xSDDocumentsField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string moduleDocument {
            get {
                return this.moduleDocumentField;
            }
            set {
                this.moduleDocumentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREFS")]
        public string importDocuments {
            get {
                return this.importDocumentsField;
            }
            set {
                this.importDocumentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREFS")]
        public string exportDocuments {
            get {
                return this.exportDocumentsField;
            }
            set {
                this.exportDocumentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREFS")]
        public string WSDLDocuments {
            get {
                return this.wSDLDocumentsField;
            }
            set {
                this.wSDLDocumentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREFS")]
        public string XSDDocuments {
            get {
                return this.xSDDocumentsField;
            }
            set {
                this.xSDDocumentsField = value;
            }
        }
    }
}
