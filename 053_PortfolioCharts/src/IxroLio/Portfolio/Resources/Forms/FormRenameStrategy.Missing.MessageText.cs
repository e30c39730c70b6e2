namespace IxroLio.Portfolio.Resources.Forms
{
    // The rename dialog's message text (HistoryMeshDialog formats the strategy's name into it); the resource table
    // it is read from is not in the source, so it gives no text.
    internal static partial class FormRenameStrategy
    {
        internal static string RenameStrategyText => string.Empty;
    }
}
