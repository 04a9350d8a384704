using System.Xml.Serialization;

namespace IBM.WSRR.VSPackage.WSRRCoreSDO
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="commonj.sdo")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    public class ChangeSummaryType
    {
        private ObjectChangesType[] objectChangesField;
        
        private string createField;
        
        private string deleteField;
        
        private bool loggingField;

        private bool loggingFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("objectChanges", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObjectChangesType[] objectChanges {
            get {
                return this.objectChangesField;
            }
            set {
                this.objectChangesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string create {
            get {
                return this.createField;
            }
            set {
                this.createField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string delete {
            get {
                return this.deleteField;
            }
            set {
                this.deleteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool logging {
            get {
                return this.loggingField;
            }
            set {
                this.loggingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool loggingSpecified {
            get {
                return this.loggingFieldSpecified;
            }
            set {
                this.loggingFieldSpecified = value;
            }
        }
    }
}
