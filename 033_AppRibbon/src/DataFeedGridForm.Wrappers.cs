namespace App.Ribbon
{
    /// <summary>
    /// String decoder and wrapper that the start and the resource classes call on this form; the
    /// decoder's string table is not in the source, so it returns no text.
    /// AreStringsEqual is moved here from the left-out piece DataFeedGridForm.Decryption.cs.
    /// </summary>
    internal sealed partial class DataFeedGridForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        internal static string DecryptString(int id, int key, int salt, char length)
        {
            return string.Empty;
        }

        /// <summary>
        /// Both arguments are cast to string, so this is an ordinal value comparison. Two nulls
        /// compare equal, and a non-string argument throws InvalidCastException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static internal bool AreStringsEqual<T0, T1>(T1 first, T0 second, char key, int salt) where T0 : class where T1 : class
        {
            return (string)(object)first == (string)(object)second;
        }
    }
}
