namespace veltaNix.Properties
{
    /// <summary>
    /// The assembly's resource strings. Their table is not in the source, so each returns no text.
    /// </summary>
    internal static class Resources
    {
        internal static string AlertBase_NotificationString { get { return string.Empty; } }
        internal static string AlertBase_ShowNotification_Message { get { return string.Empty; } }
        internal static string formatStr { get { return string.Empty; } }
    }
}
