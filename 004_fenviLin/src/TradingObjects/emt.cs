// Obfuscated string table used for the default periods; its table is not in the source, so it returns no text.
namespace fenviLin.TradingObjects
{
    internal static class emt
    {
        internal static string Empty_InUse => "";
        internal static string Empty_Funzion => "";
    }
}
