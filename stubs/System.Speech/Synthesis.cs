// Stand-in for System.Speech.Synthesis (a speech device Mono lacks): no voices are installed and nothing is spoken.
using System.Collections.ObjectModel;

namespace System.Speech.Synthesis
{
    public enum VoiceGender { NotSet, Male, Female, Neutral }
    public enum VoiceAge { NotSet = 0, Child = 10, Teen = 15, Adult = 30, Senior = 65 }

    public class VoiceInfo
    {
        public VoiceGender Gender { get; }
        public VoiceAge Age { get; }
    }

    public class InstalledVoice
    {
        public VoiceInfo VoiceInfo { get; } = new VoiceInfo();
        public bool Enabled { get; set; }
    }

    public class SpeechSynthesizer : IDisposable
    {
        public int Rate { get; set; }
        public int Volume { get; set; }
        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices() => new ReadOnlyCollection<InstalledVoice>(new InstalledVoice[0]);
        public void SetOutputToDefaultAudioDevice() { }
        public void SelectVoiceByHints(VoiceGender gender, VoiceAge age) { }
        public void SpeakAsync(string textToSpeak) { }
        public void SpeakAsyncCancelAll() { }
        public void Dispose() { }
    }
}
