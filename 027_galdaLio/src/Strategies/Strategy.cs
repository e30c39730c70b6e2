using System.ComponentModel.DataAnnotations;

namespace galdaLio.Strategies
{
    public enum NotificationPriority {
        Low,
        Normal,
        High
    }

    public enum StrategyCalculationMode
    {
        CALCULATE_NORMAL,
        CALCULATE_FAST
    }

    /// <summary>
    /// The FUTURE member is shown as "Alternative Underlying"; code and stored values use the
    /// member name, not the display text.
    /// </summary>
    public enum StrategyMoneynessMode
    {
        [Display(Name = "Underlying with Dividends")] UNDERLYING_WITH_DIVIDENDS,
        [Display(Name = "Underlying without Dividends")] UNDERLYING_NO_DIVIDENDS,
        [Display(Name = "Alternative Underlying")] FUTURE,
        [Display(Name = "Put/Call Parity")] PUT_CALL_PARITY,
        [Display(Name = "Theoretical Dividends")] THEORETICAL_DIVIDENDS,
        // the mode 059's premium intelligence scan sets on its strategies (CtlPremiumIntelligence.DataLoading); no text in the source
        Delta
    }

    public enum StrategyRedrawMode
    {
        NORMAL,
        FULL,
        // Named by 053's portfolio grid (PortfolioGridControl2.21) and held by no version of this enum.
        Manual
    }
}
