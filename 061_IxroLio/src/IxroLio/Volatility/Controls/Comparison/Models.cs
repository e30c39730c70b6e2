/*
 * Two enums whose members carry display text through DataAnnotations Display attributes: lookback
 * periods for volatility comparison and the states of a run.
 */
using System.ComponentModel.DataAnnotations;

namespace IxroLio.Volatility.Controls.Comparison
{
    /// <summary>
    /// Underlying values follow declaration order, so Days_15 is 0 and Days_360 is 4; the day
    /// counts in the names are not the values.
    /// </summary>
    public enum ComparisonVolatilityPeriods
    {
        [Display(Name = "15 days")]
        Days_15,
        [Display(Name = "30 days")]
        Days_30,
        [Display(Name = "90 days")]
        Days_90,
        [Display(Name = "180 days")]
        Days_180,
        [Display(Name = "360 days")]
        Days_360
    }

    /// <summary>
    /// Internal, so visible only within its assembly; values run from Stopped at 0 to
    /// UnhandleGreeksFound at 9.
    /// </summary>
    internal enum RunStatus
    {
        [Display(Name = "Stopped")]
        Stopped,
        
        [Display(Name = "Running")]
        Running,
        
        [Display(Name = "OK")]
        OK,
        
        [Display(Name = "Error")]
        Error,
        
        [Display(Name = "Market Closed")]
        MarketClosed,

        [Display(Name = "Paused")]
        Paused,

        [Display(Name = "Stopping")]
        Stopping,

        [Display(Name = "Loading Data")]
        LoadingData,

        [Display(Name = "Test Running")]
        TestRunning,

        [Display(Name = "Unhandled Greeks Found")]
        UnhandleGreeksFound,
    }
}
