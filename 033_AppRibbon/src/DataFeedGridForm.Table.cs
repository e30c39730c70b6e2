namespace App.Ribbon
{
    // The string table of DataFeedGridForm.DecryptString (DataFeedGridForm.Decryption.cs)
    // is not in the source: it is written as zeros (long enough for the furthest offset its callers give), so the
    // decoder gives no text.
    internal sealed partial class DataFeedGridForm
    {
        private static readonly object encodedChars = new char[2771];
        private static readonly object closedKey = new string[1];
        private static readonly object CachedTable = new char[1];
    }
}
