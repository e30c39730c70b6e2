namespace Trading.Helpers
{
    // The string table that DecodeString reads is not in the source; DecodeString returns no text.
    internal sealed partial class ConfigLoader
    {
    }
}
