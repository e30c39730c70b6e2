// Call wrappers used by the start (AppStartup.cs); the trailing key arguments are obfuscation.
using System.Security;
using System.Speech.Synthesis;

namespace App.Ribbon
{
    internal static partial class ComboBoxHelper
    {
        [SecuritySafeCritical]
        internal static VoiceInfo GetVoiceInfo(InstalledVoice voice, char key, int salt)
        {
            return voice.VoiceInfo;
        }

        [SecuritySafeCritical]
        internal static void SetDefaultAudioOutput(SpeechSynthesizer synthesizer, int key, int salt)
        {
            synthesizer.SetOutputToDefaultAudioDevice();
        }
    }
}
