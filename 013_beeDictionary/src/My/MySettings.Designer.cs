namespace beeDictionary.My
{
    using global::System.CodeDom.Compiler;
    using global::System.ComponentModel;
    using global::System.Configuration;
    using global::System.Security;

    [
        EditorBrowsableAttribute(EditorBrowsableState.Advanced),
        GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")
    ]
    internal sealed class MySettings : ApplicationSettingsBase
    {
        static private MySettings defaultInstance;

        [SecuritySafeCriticalAttribute()]
        static MySettings()
        {
            global::beeDictionary.beeSnippet.InitializeStatics();
            defaultInstance = (MySettings)SettingsBase.Synchronized(new MySettings());
        }

        public MySettings()
        {
        }

        public static MySettings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
