// The project's settings class (My.Settings); the part's Settings.settings is not in the source, so it holds no settings.
namespace fenviLin.My
{
    internal sealed class MySettings : global::System.Configuration.ApplicationSettingsBase
    {
        private static readonly MySettings defaultInstance = (MySettings)Synchronized(new MySettings());

        public static MySettings Default
        {
            get { return defaultInstance; }
        }
    }
}
