namespace DataFeed {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed partial class DataFeedSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static DataFeedSettings defaultInstance = ((DataFeedSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DataFeedSettings())));

        public static DataFeedSettings Default {
            get {
return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AskConfirmExcessiveOrderAmount {
            get {
return ((bool)(this["AskConfirmExcessiveOrderAmount"]));
            }
            set {
this["AskConfirmExcessiveOrderAmount"] = value;
            }
        }
    }
}
