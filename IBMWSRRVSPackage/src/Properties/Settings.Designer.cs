namespace IBM.WSRR.VSPackage.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:9081/WSRROntologyWS/services/WSRR_Ontology_Port")]
        public string WSRRPackage_WSRR_Ontology_Port_WSRR_Ontology_Service {
            get {
                return ((string)(this["WSRRPackage_WSRR_Ontology_Port_WSRR_Ontology_Service"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://registry.example:9080/WSRRCoreSDO/services/WSRRCoreSDOPort")]
        public string WSRRPackage_WSRRCoreSDO_WSRRCoreSDOService {
            get {
                return ((string)(this["WSRRPackage_WSRRCoreSDO_WSRRCoreSDOService"]));
            }
        }
    }
}
