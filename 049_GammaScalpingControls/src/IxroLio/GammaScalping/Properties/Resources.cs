namespace IxroLio.GammaScalping.Properties
{
    /// <summary>
    /// The part's resource strings (the accessors the gamma scalping panel reads). Their table is not in the source,
    /// so each returns no text.
    /// </summary>
    internal static partial class Resources
    {
        internal static string OpenAlertSoundFileFilter { get { return string.Empty; } }
        internal static string PleaseSelectFile { get { return string.Empty; } }
        internal static string WaveFiles { get { return string.Empty; } }
    }
}
