namespace IxroLio.Workflow.Designer.Controls
{
    // Written: the string table ctlStrategyQuickAlerts.OptionAlerts.cs reads the alert text's line-break
    // replacement from. Its table is not in the source, so the text is empty.
    internal static class StringTable
    {
        internal static string ReferencesNowAppearLikeThis => string.Empty;
    }
}
