// Not in the source: the search engine's text resources class. Its resource table (Search.resx) is not in
// the source, so every text is empty.
namespace IxroLio.Search.Engine.Resources
{
    internal static class Search
    {
        internal static string ASCENDING => string.Empty;
        internal static string DESCENDING => string.Empty;
        internal static string LESS => string.Empty;
        internal static string LESS_EQUAL => string.Empty;
        internal static string EQUAL => string.Empty;
        internal static string GREATER_EQUAL => string.Empty;
        internal static string GREATER => string.Empty;
        internal static string DIFFERENT => string.Empty;
        internal static string DOWNLOADING => string.Empty;
        internal static string UNDERLYING_REALTIME => string.Empty;
        internal static string PARITY => string.Empty;
        internal static string CHAIN_REALTIME => string.Empty;
        internal static string SEARCHING => string.Empty;
        internal static string EXPIRY_DATE => string.Empty;
        internal static string EXPIRY_DAYS => string.Empty;
        internal static string OptionDaysToExpiryName => string.Empty;
        internal static string Leg_Suggested_Prefix => string.Empty;
        internal static string Saved_Snapshot_Format => string.Empty;
        internal static string データディレクトリ => string.Empty;
        internal static string APP_ROOT_DIRECTORY => string.Empty;

        internal static class Results
        {
            internal static class Verbose
            {
                internal static string ATM => string.Empty;
                internal static string REF_LEG => string.Empty;
                internal static string SEL_STRIKE => string.Empty;
                internal static string STRIKE_OFFSET => string.Empty;
            }
        }
    }
}
