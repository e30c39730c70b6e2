// The column-caption keys and lookup of the Columns resource class, as ctlCointegrationResult.AvailableColumns.cs's column catalogue
// calls them (Columns.getName(Columns.KEY)). The resource table these keys read is not in the source (no Columns .resx in
// the tree): getName follows the decoder rule and returns "".
namespace lorriTix.Resources.Controls
{
    internal partial class Columns
    {
        internal const string ASSET_A_INDEXED_PRICE = "ASSET_A_INDEXED_PRICE";
        internal const string ASSET_A_LASTPRICE = "ASSET_A_LASTPRICE";
        internal const string ASSET_A_LAST_BAR_DATETIME = "ASSET_A_LAST_BAR_DATETIME";
        internal const string ASSET_A_STARTDATE = "ASSET_A_STARTDATE";
        internal const string ASSET_A_WEIGHT = "ASSET_A_WEIGHT";
        internal const string ASSET_A_ZSCORE = "ASSET_A_ZSCORE";
        internal const string ASSET_B_INDEXED_PRICE = "ASSET_B_INDEXED_PRICE";
        internal const string ASSET_B_LASTPRICE = "ASSET_B_LASTPRICE";
        internal const string ASSET_B_LAST_BAR_DATETIME = "ASSET_B_LAST_BAR_DATETIME";
        internal const string ASSET_B_NAME = "ASSET_B_NAME";
        internal const string ASSET_B_STARTDATE = "ASSET_B_STARTDATE";
        internal const string ASSET_B_WEIGHT = "ASSET_B_WEIGHT";
        internal const string ASSET_B_ZSCORE = "ASSET_B_ZSCORE";
        internal const string AVERAGE_SPREAD_CROSSING_INTERVAL = "AVERAGE_SPREAD_CROSSING_INTERVAL";
        internal const string BARS_FROM_ZERO = "BARS_FROM_ZERO";
        internal const string COINTEGRATION = "COINTEGRATION";
        internal const string CONFIDENCE_LEVEL = "CONFIDENCE_LEVEL";
        internal const string CURRENT_A_PL_PERCENT = "CURRENT_A_PL_PERCENT";
        internal const string CURRENT_B_PL_PERCENT = "CURRENT_B_PL_PERCENT";
        internal const string CURRENT_POSITION = "CURRENT_POSITION";
        internal const string CURRENT_TOTAL_PL_PERCENT = "CURRENT_TOTAL_PL_PERCENT";
        internal const string ESTIMATED_BARS_TO_ZERO = "ESTIMATED_BARS_TO_ZERO";
        internal const string HISTORICAL_BARS = "HISTORICAL_BARS";
        internal const string LAST_RECALC_TIME = "LAST_RECALC_TIME";
        internal const string MAX_SPREAD_DIVERGENCE = "MAX_SPREAD_DIVERGENCE";
        internal const string MAX_ZSCORE = "MAX_ZSCORE";
        internal const string MIN_ZSCORE = "MIN_ZSCORE";
        internal const string NAME = "NAME";
        internal const string OPTIMIZED_AVG_BARS_TRADE = "OPTIMIZED_AVG_BARS_TRADE";
        internal const string OPTIMIZED_AVG_LOSING = "OPTIMIZED_AVG_LOSING";
        internal const string OPTIMIZED_AVG_TRADE = "OPTIMIZED_AVG_TRADE";
        internal const string OPTIMIZED_AVG_WINNING = "OPTIMIZED_AVG_WINNING";
        internal const string OPTIMIZED_BARS_IN_MARKET = "OPTIMIZED_BARS_IN_MARKET";
        internal const string OPTIMIZED_DOWN_LEVEL = "OPTIMIZED_DOWN_LEVEL";
        internal const string OPTIMIZED_DRAWDOWN = "OPTIMIZED_DRAWDOWN";
        internal const string OPTIMIZED_NUM_LOSING = "OPTIMIZED_NUM_LOSING";
        internal const string OPTIMIZED_NUM_TRADES = "OPTIMIZED_NUM_TRADES";
        internal const string OPTIMIZED_NUM_WINNING = "OPTIMIZED_NUM_WINNING";
        internal const string OPTIMIZED_PL = "OPTIMIZED_PL";
        internal const string OPTIMIZED_PL_STDDEV = "OPTIMIZED_PL_STDDEV";
        internal const string OPTIMIZED_UP_LEVEL = "OPTIMIZED_UP_LEVEL";
        internal const string PAIR_STATUS = "PAIR_STATUS";
        internal const string PROFIT_RATIO = "PROFIT_RATIO";
        internal const string QQPLOT_QUALITY = "QQPLOT_QUALITY";
        internal const string RATIO = "RATIO";
        internal const string RSQUARED = "RSQUARED";
        internal const string SPREAD_ZERO_CROSSES = "SPREAD_ZERO_CROSSES";
        internal const string STANDARD_AVG_BARS_TRADE = "STANDARD_AVG_BARS_TRADE";
        internal const string STANDARD_AVG_LOSING = "STANDARD_AVG_LOSING";
        internal const string STANDARD_AVG_TRADE = "STANDARD_AVG_TRADE";
        internal const string STANDARD_AVG_WINNING = "STANDARD_AVG_WINNING";
        internal const string STANDARD_BARS_IN_MARKET = "STANDARD_BARS_IN_MARKET";
        internal const string STANDARD_DOWN_LEVEL = "STANDARD_DOWN_LEVEL";
        internal const string STANDARD_DRAWDOWN = "STANDARD_DRAWDOWN";
        internal const string STANDARD_NUM_LOSING = "STANDARD_NUM_LOSING";
        internal const string STANDARD_NUM_TRADES = "STANDARD_NUM_TRADES";
        internal const string STANDARD_NUM_WINNING = "STANDARD_NUM_WINNING";
        internal const string STANDARD_PL = "STANDARD_PL";
        internal const string STANDARD_PL_STDDEV = "STANDARD_PL_STDDEV";
        internal const string STANDARD_UP_LEVEL = "STANDARD_UP_LEVEL";
        internal const string ZSCORE_AVERAGE_INTERVAL = "ZSCORE_AVERAGE_INTERVAL";
        internal const string ZSCORE_DIRECTION = "ZSCORE_DIRECTION";
        internal const string ZSCORE_DIVERGENCE = "ZSCORE_DIVERGENCE";
        internal const string ZSCORE_LAST_CROSS = "ZSCORE_LAST_CROSS";
        internal const string ZSCORE_NUM_CROSSINGS = "ZSCORE_NUM_CROSSINGS";
        internal const string ZSCORE_STANDARD_DEVIATION = "ZSCORE_STANDARD_DEVIATION";
        internal const string ZSCORE_VALUE = "ZSCORE_VALUE";

        // The caption table is not in the source.
        internal static string getName(string key)
        {
            return string.Empty;
        }
    }
}
