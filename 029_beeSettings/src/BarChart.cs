/*
 * Stores the last BarChart login name and password as string settings on the shared Settings
 * instance, and falls back to empty strings when there is no instance.
 */
using zalneBex;
using brameDor;
using System.Data.SQLite;

namespace beeSettings
{
    public static class BarChart
    {
        public static string LastLoginUserName
        {
            get
            {
                // The type pattern also rejects a null Instance, so reading the value then gives
                // an empty string instead of throwing.
                return Settings.Instance is Settings settings ? settings.GetStringSetting("barchart_logon_username", string.Empty) : string.Empty;
            }

            set
            {
                // When Instance is null, the null-conditional call skips the write and the value
                // is dropped.
                Settings.Instance?.SetStringSetting("barchart_logon_username", value);
            }
        }

        public static string LastLoginPassword
        {
            get
            {
                return Settings.Instance is Settings settings ? settings.GetStringSetting("barchart_logon_password", string.Empty) : string.Empty;
            }

            set
            {
                Settings.Instance?.SetStringSetting("barchart_logon_password", value);
            }
        }
    }
}
