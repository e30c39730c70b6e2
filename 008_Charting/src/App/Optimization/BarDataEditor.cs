namespace App.Optimization
{
    /// <summary>
    /// String decoder the optimization dialogs call (the class was not in the source); its string
    /// table is not in the source, so it returns no text.
    /// </summary>
    internal static partial class BarDataEditor
    {
        internal static string DecodeString(int id, int salt, object unused, object unused2)
        {
            return string.Empty;
        }
    }
}
