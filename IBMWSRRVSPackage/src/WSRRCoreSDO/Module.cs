using System.Xml.Serialization;

namespace IBM.WSRR.VSPackage.WSRRCoreSDO
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/sdo")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    public class Module : LogicalObject
    {
        private Import[] importsField;
        
        private Export[] exportsField;
        
        private string moduleTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("imports")]
        public Import[] imports {
            get {
                return this.importsField;
            }
            set {
                this.importsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("exports")]
        public Export[] exports {
            get {
                return this.exportsField;
            }
            set {
                this.exportsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string moduleType {
            get {
                return this.moduleTypeField;
            }
            set {
                this.moduleTypeField = value;
            }
        }
    }
}
