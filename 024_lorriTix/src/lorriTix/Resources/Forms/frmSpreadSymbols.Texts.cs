// The text getters of the frmSpreadSymbols resource class that the symbols dialog (App.Charting.MainRibbonForm)
// calls. The class's table is not in the source: each getter follows the decoder rule and returns "".
namespace lorriTix.Resources.Forms
{
    internal sealed partial class frmSpreadSymbols
    {
        internal static string GetSymbolText01() { return string.Empty; }
        internal static string GetSymbolText02() { return string.Empty; }
        internal static string GetSymbolText03() { return string.Empty; }
        internal static string GetSymbolText04() { return string.Empty; }
        internal static string GetSymbolText05() { return string.Empty; }
        internal static string GetSymbolText08() { return string.Empty; }
        internal static string GetSymbolText09() { return string.Empty; }
        internal static string GetSymbolText10() { return string.Empty; }
        internal static string GetSymbolText11() { return string.Empty; }
        internal static string GetSymbolText12() { return string.Empty; }
        internal static string GetSymbolText13() { return string.Empty; }
        internal static string GetSymbolText14() { return string.Empty; }
        internal static string GetSymbolText15() { return string.Empty; }
        internal static string GetSymbolText16() { return string.Empty; }
        internal static string GetSymbolText17() { return string.Empty; }
        internal static string GetSymbolText18() { return string.Empty; }
        internal static string GetSymbolText19() { return string.Empty; }
        internal static string GetSymbolText20() { return string.Empty; }
        internal static string GetSymbolText21() { return string.Empty; }
        internal static string GetSymbolText22() { return string.Empty; }
        internal static string GetSymbolText23() { return string.Empty; }
        internal static string SymbolsHelpText() { return string.Empty; }
        internal static string SymbolsHelpCaption() { return string.Empty; }
    }
}
