namespace galdaLio.Analysis
{
    /// <summary>
    /// Plain sequential values, not flags, so a scenario names exactly one varied input; keep
    /// existing numbers stable.
    /// </summary>
    public enum InputParameterType
    {
        UnderlyingPrice = 0,
        AnalisysDate = 1,
        Volatility = 2,
        RiskFreeRate = 3,
        // Named by 033's ribbon (MainRibbonForm.OptionInputs.cs, .EvaluatorInputs.cs, .RibbonState.cs, .DateRangeAppliers.cs, .RedrawHandlers.cs: strike/maturity axes, the price
        // and expiry inputs, the volatility input styles IV/PCTA/PCT/Manual, the asset inputs) and held by no version of this enum.
        Strike = 4,
        Maturity = 5,
        Price = 6,
        Expiry = 7,
        IV = 8,
        PCTA = 9,
        PCT = 10,
        Manual = 11,
        Asset = 12,
        AssetRange = 13,
        DaysToExpiration = 14,
        // Named by 059's 2D option evaluator chart (the option price quote input, the skewness and kurtosis axes) and held by
        // no version of this enum.
        OptionPriceQuote = 15,
        Skewness = 16,
        Kurtosis = 17,
        // The parameters 053's PayoffAnalysisControl plots (underlying percentage, years to expiry, bias).
        UnderlyingPercentage = 18,
        YearsToExpire = 19,
        Bias = 20,
        // The expiry date input 053's PortfolioAnalysisControl.4 reads (its axes shown as dates).
        ExpiryDate = 21
    }
}
