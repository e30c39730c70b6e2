// The string decoder that the SymbolSelection and BarChart files call on SymbolPickerWindow.
// Its string table is not in the source, so it returns no text.
namespace SymbolSelection
{
    internal sealed partial class SymbolPickerWindow
    {
        internal static string GetString2(object table, int length, int id)
        {
            return string.Empty;
        }
    }
}
