using System.Xml.Serialization;

namespace IBM.WSRR.VSPackage.WSRRCoreSDO
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ibm.com/xmlns/prod/serviceregistry/6/0/ws/options")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    public class Options
    {
        private int depthField;
        
        private bool noContentField;
        
        public Options()
        {
            this.depthField = -1;
            this.noContentField = false;
        }

        public int depth {
            get {
                return this.depthField;
            }
            set {
                this.depthField = value;
            }
        }
        
        public bool noContent {
            get {
                return this.noContentField;
            }
            set {
                this.noContentField = value;
            }
        }
    }
}
