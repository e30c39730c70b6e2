namespace Evdalor.Resources
{
    // The error texts of these resource entries are not in the source (no .resx in the tree); each returns no text.
    internal sealed partial class ErrorMessages
    {
        internal static string ERR10_Request_Null => string.Empty;
        internal static string ERR51_Symbol_Not_Found => string.Empty;
        internal static string ERR55_RMO_Not_Found => string.Empty;
        internal static string ERR61_SendPreparedOrderFailed => string.Empty;
        internal static string ERR65_RMO_Has_Not_Been_Sent => string.Empty;
        internal static string ERR129_Multileg_Order_Not_Supported => string.Empty;
        internal static string InvalidSelection => string.Empty;
        internal static string InvalidSymbol => string.Empty;
        internal static string HistoricalDataHasExpired => string.Empty;
    }
}
