namespace App.Ribbon
{
    /// <summary>
    /// String decoder and wrapper that the start and the resource classes call on this form; the
    /// decoder's string table is not in the source, so it returns no text.
    /// </summary>
    internal sealed partial class DataFeedGridForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        internal static string DecryptString(int id, int key, int salt, char length)
        {
            return string.Empty;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool AreStringsEqual<T0, T1>(T0 first, T1 second, char key, int salt) where T0 : class where T1 : class
        {
            return string.Equals(first as string, second as string);
        }
    }
}
