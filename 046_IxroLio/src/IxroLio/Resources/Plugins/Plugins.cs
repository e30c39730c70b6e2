namespace IxroLio.Resources.Plugins
{
    /// <summary>
    /// The plug-in texts. Their resource table is not in the source, so each returns no text.
    /// </summary>
    internal static class Plugins
    {
        internal static string Message { get { return string.Empty; } }
        internal static string ERR_ExtensionConfigureFailed { get { return string.Empty; } }
    }
}
