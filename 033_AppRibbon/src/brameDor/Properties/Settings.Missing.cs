// The application settings class (Properties.Settings), whose designer file is in no file, in its plainest
// form: the default instance and the one setting the files read and write (CtlSettingsSpeech.cs), its default the empty value of its type.
namespace brameDor.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool SpeechEnabled
        {
            get { return (bool)this["SpeechEnabled"]; }
            set { this["SpeechEnabled"] = value; }
        }
    }
}
