namespace veltaNix.Resources
{
    /// <summary>
    /// The alert editor's resource strings. Their table is not in the source, so each returns no text.
    /// </summary>
    internal static class frmAlertEditor
    {
        internal static string Script { get { return string.Empty; } }
        internal static string Percent { get { return string.Empty; } }
        internal static string strValueItem { get { return string.Empty; } }
        internal static string strSymbol { get { return string.Empty; } }
    }
}
