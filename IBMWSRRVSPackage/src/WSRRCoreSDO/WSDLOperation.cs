using System.Xml.Serialization;

namespace IBM.WSRR.VSPackage.WSRRCoreSDO
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/sdo")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    public class WSDLOperation : LogicalObject
    {
        private string inputMessageField;
        
        private string outputMessageField;
        
        private string faultsField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string inputMessage {
            get {
                return this.inputMessageField;
            }
            set {
                this.inputMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string outputMessage {
            get {
                return this.outputMessageField;
            }
            set {
                this.outputMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREFS")]
        public string faults {
            get {
                return this.faultsField;
            }
            set {
                this.faultsField = value;
            }
        }
    }
}
