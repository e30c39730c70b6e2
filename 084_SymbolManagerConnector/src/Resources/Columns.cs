using System;
using zalneBex;

namespace SymbolManagerConnector.Resources
{
    // The column header texts of the securities grid; their resource table (Columns.resx) is not in the source, so they are empty.
    public static class Columns
    {
        public static string SYMBOL => string.Empty;
        public static string NAME => string.Empty;
        public static string MARKET => string.Empty;
        public static string CATEGORY => string.Empty;
        public static string EXPIRY => string.Empty;
        public static string CURRENCY => string.Empty;
        public static string SECTOR => string.Empty;
        public static string HASOPTIONS => string.Empty;
        public static string ISIN => string.Empty;
        public static string POINT_VALUE => string.Empty;
        public static string LOT_SIZE => string.Empty;
        public static string TICK => string.Empty;
        public static string USE_BIDASK => string.Empty;
        public static string OWNER => string.Empty;
        public static string CATEGORY_ID => string.Empty;
        public static string MARKET_ID => string.Empty;
        public static string SECTOR_ID => string.Empty;
        public static string CURRENCY_ID => string.Empty;
        public static string TICK_ID => string.Empty;
        public static string TOTAL_RETURN => string.Empty;

        internal static Logger GetSymbolManager(int keyA, int keyB)
        {
            return Logger.SymbolManager;
        }

        internal static void SetValue<T0>(T0 costs, double value, int keyA, int keyB) where T0 : calneVo.BrokerCosts
        {
            costs.Value = value;
        }

        internal static string Format<T0, T1>(T0 format, T1 arg, int keyA, int keyB) where T0 : class
        {
            return string.Format((string)(object)format, arg);
        }
    }
}
