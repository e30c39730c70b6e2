namespace SymbolGrid
{
    // The string table of SymbolSelectionDialog.GetCachedString (SymbolSelectionDialog.ReaderHelpers.cs) is not in the source:
    // it is written as zeros, so the decoder gives no text.
    internal sealed partial class SymbolSelectionDialog
    {
        private static readonly object lookupFlags = new char[1288];
        private static readonly object lookupCodes = new string[1];
        private static readonly object accountTable = new char[1];
    }
}
