namespace BarChart {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed partial class BarChartSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static BarChartSettings defaultInstance = ((BarChartSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new BarChartSettings())));
        
        public static BarChartSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string User {
            get {
                return ((string)(this["User"]));
            }
            set {
                this["User"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Password {
            get {
                return ((string)(this["Password"]));
            }
            set {
                this["Password"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string UserInfoServer {
            get {
                return ((string)(this["UserInfoServer"]));
            }
            set {
                this["UserInfoServer"] = value;
            }
        }
    }
}
