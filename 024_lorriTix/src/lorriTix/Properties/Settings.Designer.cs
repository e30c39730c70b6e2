namespace lorriTix.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MultiDocument
        {
            get
            {
                return ((bool)(this["MultiDocument"]));
            }
            set
            {
                this["MultiDocument"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NeedSettingsUpdate
        {
            get
            {
                return ((bool)(this["NeedSettingsUpdate"]));
            }
            set
            {
                this["NeedSettingsUpdate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int DefaultViewType
        {
            get
            {
                return ((int)(this["DefaultViewType"]));
            }
            set
            {
                this["DefaultViewType"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowRealMarketWarning
        {
            get
            {
                return ((bool)(this["ShowRealMarketWarning"]));
            }
            set
            {
                this["ShowRealMarketWarning"] = value;
            }
        }
    }
}
