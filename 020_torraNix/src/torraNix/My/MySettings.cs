using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Configuration;

namespace torraNix.My
{
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed class MySettings : ApplicationSettingsBase
    {
        private static MySettings instance;

        static MySettings()
        {
            instance = (MySettings)SettingsBase.Synchronized(new MySettings());
        }

        public MySettings()
        {
        }

        public static MySettings Default
        {
            get { return instance; }
        }
    }
}
