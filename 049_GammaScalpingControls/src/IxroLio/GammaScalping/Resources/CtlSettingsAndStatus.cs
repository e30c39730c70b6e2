namespace IxroLio.GammaScalping.Resources
{
    /// <summary>
    /// The settings and status panel's resource strings (the accessors the gamma scalping panel reads). Their table is
    /// not in the source, so each returns no text.
    /// </summary>
    internal static class CtlSettingsAndStatus
    {
        internal static string ApplyButtonActiveText { get { return string.Empty; } }
        internal static string ApplyButtonInactiveText { get { return string.Empty; } }
        internal static string NotAvailable { get { return string.Empty; } }
        internal static string ConfirmStopNo { get { return string.Empty; } }
        internal static string ConfirmStopText { get { return string.Empty; } }
        internal static string ConfirmStopTitle { get { return string.Empty; } }
        internal static string ConfirmStopYes { get { return string.Empty; } }
        internal static string PrimaryListCommand { get { return string.Empty; } }
        internal static string SecondaryListCommand { get { return string.Empty; } }
        internal static string StopWarningCaption { get { return string.Empty; } }
        internal static string StopWarningText { get { return string.Empty; } }
    }
}
