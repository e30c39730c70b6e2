namespace App.Trading
{
    // The string tables DecodeString and DecodeText read are not in the source: these hold no text (every record
    // decodes to an empty string).
    internal sealed partial class ControlHelper
    {
        private static readonly char[] charKeys = new char[65536];
        private static readonly char[] charLookup = new char[1];
        private static readonly string[] stringCache = new string[1];
        private static readonly char[] charBuffer = new char[65536];
        private static readonly char[] charPool = new char[1];
        private static readonly string[] cipherTableC = new string[1];
    }
}
