namespace ValstatWpfDotNet45Rp.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.0.0.0")]
    public sealed partial class Option : global::System.Configuration.ApplicationSettingsBase {
        
        private static Option defaultInstance = ((Option)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Option())));
        
        public static Option Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public double NameListBoxHeight {
            get {
                return ((double)(this["NameListBoxHeight"]));
            }
            set {
                this["NameListBoxHeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double DataGridHeightAdjustment {
            get {
                return ((double)(this["DataGridHeightAdjustment"]));
            }
            set {
                this["DataGridHeightAdjustment"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsModeSelectorEnabled {
            get {
                return ((bool)(this["IsModeSelectorEnabled"]));
            }
            set {
                this["IsModeSelectorEnabled"] = value;
            }
        }
    }
}
