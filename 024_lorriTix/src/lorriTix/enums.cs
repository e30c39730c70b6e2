/*
 * Declares the comparison operators for filter conditions and the integer identifiers of
 * result-grid columns. The columns are grouped by metric family: grid, technical, statistical,
 * optimized and standard trade statistics, z-score, QQ plot and live position. TGridColumns mostly
 * relies on implicit numbering, with explicit jumps to 32 and 43. Each trailing number comment
 * records the value a member currently gets.
 */
using zalneBex;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using System;
using System.Timers;



namespace lorriTix
{
    /// <summary>
    /// Serializable lets a chosen operator be serialized with the runtime serializers; values
    /// follow declaration order, LESS_THAN being 0 and NOT_EQUAL 5.
    /// </summary>
    [Serializable]
    public enum TFilterOperator
    {
        LESS_THAN,
        LESS_OR_EQUAL,
        EQUAL,
        GREATER_OR_EQUAL,
        GREATER_THAN,
        NOT_EQUAL
    }

    /// <summary>
    /// A member without an initializer takes the previous value plus one. Adding or reordering a
    /// member shifts every later value up to the next explicit assignment, and the trailing number
    /// comments then go stale.
    /// </summary>
    public enum TGridColumns
    {

        // GRID
        ASSET_A,
        /// <summary>
        /// ASSET_A above is 0, so this block runs 0 to 8 and ESTIMATED_BARS_TO_ZERO lands on 9.
        /// </summary>
        ASSET_B,
        COINTEGRATION,
        CONFIDENCE_LEVEL,
        ASSET_A_WEIGHT,
        ASSET_B_WEIGHT,
        RATIO,
        ASSET_A_INDEXED_PRICE,
        ASSET_B_INDEXED_PRICE,

        // TECHNICAL
        ESTIMATED_BARS_TO_ZERO,             // 9
        BARS_FROM_ZERO,                     // 10
        SPREAD_ZERO_CROSSES,                // 11
        HISTORICAL_BARS,                    // 12
        MAX_SPREAD_DIVERGENCE,              // 13
        AVERAGE_SPREAD_CROSSING_INTERVAL,   // 14

        // STATISTICAL
        ZSCORE_LAST_VALUE,                  // 15
        MAX_ZSCORE,                         // 16
        MIN_ZSCORE,                         // 17

        // ASSETS STATISTICAL
        OPTIMIZED_PL,                       // 18
        OPTIMIZED_DRAWDOWN,                 // 19
        OPTIMIZED_UP_LEVEL,                 // 20
        OPTIMIZED_DOWN_LEVEL,               // 21
        OPTIMIZED_NUM_TRADES,               // 22
        OPTIMIZED_BARS_IN_MARKET,           // 23

        // STANDARD STATISTICAL
        STANDARD_PL,                        // 24
        STANDARD_DRAWDOWN,                  // 25
        STANDARD_UP_LEVEL,                  // 26
        STANDARD_DOWN_LEVEL,                // 27
        STANDARD_NUM_TRADES,                // 28
        STANDARD_BARS_IN_MARKET,            // 29

        //ZSCORE METRICS
        ASSET_A_ZSCORE = 32,               // 32
        /// <summary>
        /// Counting resumes from ASSET_A_ZSCORE = 32 just above, so 30 and 31 are unassigned and
        /// this member is 33.
        /// </summary>
        ASSET_B_ZSCORE,                     // 33
        ZSCORE_NUM_CROSSINGS,               // 34
        ZSCORE_DIVERGENCE,                  // 35
        ZSCORE_LAST_CROSS,                  // 36
        ZSCORE_AVERAGE_INTERVAL,            // 37

        PROFIT_RATIO,                       // 38
        ZSCORE_DIRECTION,                   // 39

        /// <summary>
        /// The jump to 43 leaves 40, 41 and 42 unassigned; counting continues from here up to
        /// MARKET_POSITION_PAIR at 79.
        /// </summary>
        ASSET_A_STARTDATE = 43,             // 43
        ASSET_B_STARTDATE,                  // 44
        ASSET_A_LASTPRICE,                  // 45
        ASSET_B_LASTPRICE,                  // 46
        RSQUARED,                           // 47

        //STANDARD STATISTICAL
        STANDARD_AVG_TRADE,                 // 48

        //OPTIMIZE STATISTICAL
        OPTIMIZED_AVG_TRADE,                // 49

        /// <summary>
        /// These standard and optimized statistics are not next to their blocks at 24–29 and 18–23;
        /// they follow on from 48 and 49.
        /// </summary>
        STANDARD_NUM_WINNING,               // 50
        STANDARD_NUM_LOSING,                // 51
        STANDARD_AVG_WINNING,               // 52
        STANDARD_AVG_LOSING,                // 53

        OPTIMIZED_NUM_WINNING,              // 54
        OPTIMIZED_NUM_LOSING,               // 55
        OPTIMIZED_AVG_WINNING,              // 56
        OPTIMIZED_AVG_LOSING,               // 57

        STANDARD_AVG_BARS_TRADE,            // 58
        OPTIMIZED_AVG_BARS_TRADE,           // 59

        QQPLOT_AVG_DISTANCE,                // 60
        QQPLOT_QUALITY,                     // 61
        LAST_RECALC_TIME,                   // 62
        ASSET_A_LAST_BAR_DATETIME,          // 63
        ASSET_B_LAST_BAR_DATETIME,           // 64
        PAIR_RECALC_STATUS,                 // 65
        ZSCORE_STANDARD_DEVIATION,          // 66
        STANDARD_PL_STDDEV,                 // 67
        OPTIMIZED_PL_STDDEV,                 // 68
        CURRENT_POSITION,                 // 69
        CURRENT_A_PL_PERCENT,                 // 70
        CURRENT_B_PL_PERCENT,                 // 71
        CURRENT_TOTAL_PL_PERCENT,                 // 72
        // Named by the monitor/result grids (ctlCointegrationResult, ctlCointegrationMonitor) as column ids.
        DAYS,                 // 73
        DURATION,                 // 74
        PAIR_NAME,                 // 75
        PAIR_CHECKBOX,                 // 76
        MARKET_POSITION_SYMBOL1,                 // 77
        MARKET_POSITION_SYMBOL2,                 // 78
        MARKET_POSITION_PAIR,                 // 79
    }


}
