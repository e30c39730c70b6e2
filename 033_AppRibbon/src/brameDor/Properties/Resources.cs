using System;
using System.Security;
using System.Speech.Synthesis;

namespace brameDor.Properties
{
    /// <summary>
    /// The program's resource class and call wrappers; its resource table (.resx) is not in the
    /// source, so its strings are empty.
    /// </summary>
    internal static partial class Resources
    {
        internal static string BuildDate
        {
            get { return string.Empty; }
        }

        [SecuritySafeCritical]
        internal static VoiceGender GetVoiceGender(VoiceInfo voice, char key, int salt)
        {
            return voice.Gender;
        }

        [SecuritySafeCritical]
        internal static string GetExceptionMessage<T>(T exception, int key, char salt) where T : Exception
        {
            return exception.Message;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SubscribeQuickAlerts<T0>(T0 handler, char key, int salt) where T0 : class
        {
            lorreRia.RowTag.OnQuickAlertsShowListEvent += handler as lorreRia.RowTag.OnQuickAlertsShowListDelegate;
        }
    }
}
