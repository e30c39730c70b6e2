namespace IxroLio.Tools
{
    using System;

    

    /// <summary>
    /// Each member names the pricing input being edited; NO_CHANGE is zero so a default value means
    /// nothing selected.
    /// </summary>
    public enum DataSelectionItem
    {
        NO_CHANGE = 0,
        Object = 1,
        PricingEngine = 2,
        Underlying = 3,
        Strike = 4,
        ExpiryDate = 5,
        AnalysisDate = 6,
        RiskFreeRate = 7,
        ForeignRiskFreeRate = 8,
        Volatility = 9,
        UpperBarrier = 10,
        LowerBarrier = 11,
        PremiumConvention = 12,
        DeltaConvention = 13,
        // Named by 033's main window (MainRibbonForm.DateRangeAppliers.cs/.RedrawHandlers.cs: the payoff chart's selected item) and held by no version
        // of this enum.
        OptionPrice = 14,
        BE = 15,
        CEP = 16,
        CEG = 17,
        CEQ = 18,
        DaysToExpiration = 19
    }

    /// <summary>
    /// NONE is zero, so an unset direction steps nothing.
    /// </summary>
    public enum StrikeDirection
    {
        NONE = 0,
        INCREASE = 1,
        DECREASE = 2,
    }
}
