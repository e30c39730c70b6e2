// The project's settings class (My.Settings); the part's Settings.settings is not in the
// source, so it holds only the settings the report window reads and writes (the quick access toolbar's layout it
// saves on closing, and whether to save the report before closing), each with its type's empty value.
namespace beeAnalyzer.My
{
    internal sealed class MySettings : global::System.Configuration.ApplicationSettingsBase
    {
        private static readonly MySettings defaultInstance = (MySettings)Synchronized(new MySettings());

        public static MySettings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string QATLayout
        {
            get { return (string)this["QATLayout"]; }
            set { this["QATLayout"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool SalvataggioReport_SalvarePrimaDiChiudere
        {
            get { return (bool)this["SalvataggioReport_SalvarePrimaDiChiudere"]; }
            set { this["SalvataggioReport_SalvarePrimaDiChiudere"] = value; }
        }
    }
}
