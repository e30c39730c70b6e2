namespace galdaLio.Analysis
{
    /// <summary>
    /// Each value is a distinct power of two, so several measures can be combined with bitwise OR
    /// and tested with AND; a new member must take the next unused bit, not reuse one.
    /// </summary>
    public enum AnalysisMeasureType
    {
        /// <summary>
        /// Lowest bit is one, not zero, so no measure shares the value zero and an empty selection
        /// stays distinguishable.
        /// </summary>
        AtNow = 1,
        Delta = 2,
        Gamma = 4,
        Theta = 8,
        Vega = 16,
        Rho = 32,
        Vanna = 64,
        Charm = 128,
        Speed = 256,
        Zomma = 512,
        Color = 1024,
        Veta = 2048,
        Vomma = 4096,
        Ultima = 8192,
        TimeValue = 16384,
        Commitment = 32768,
        ValueAtRisk = 65536,
        /// <summary>
        /// Increase in option premium for a 1% increase in option's underlying price [double]
        /// </summary>
        DeltaPercent = 131072,
        /// <summary>
        /// Increase in delta for a 1% increase in options' underlying price [double]
        /// </summary>
        GammaPercent = 262144,
        /// <summary>
        /// Option price at the end of the day (1/252 of the year has passed) assuming that all other market parameters have remained unchanged [double]
        /// </summary>
        ThetaPercent = 524288,
        /// <summary>
        /// Increase in option price for a 1% increase in volatility [double]
        /// </summary>
        VegaPercent = 1048576,
        /// <summary>
        /// Increase in option price for a 1% increase in the risk-free rate [double]
        /// </summary>
        RhoPercent = 2097152,
        /// <summary>
        /// Increase in the price of one option contract for a 1% increase in the underlying price [double]
        /// </summary>
        NotionalDelta = 4194304,
        // Measures 033's option-evaluator output combo (MainRibbonForm.EvaluatorSetup.cs, entries 0-3) names and no version
        // of this enum holds; each takes the next unused bit
        Theoretical = 8388608,
        PnL = 16777216,
        TheoreticalPnL = 33554432,
        ExpectedPnL = 67108864,
        // measures 059's payoff panel shows differences of (PayoffChartPanel.AnalysisValues); the point's indexer holds no value for them
        DeltaAdjusted = 134217728,
        Epsilon = 268435456,
        // The measure 056's ctlStrategy reports as the evaluator's output when no evaluator exists (ctlStrategy.AnalysisProperties)
        ImpliedVolatility = 536870912,
        // Measures 053's analysis views name (AnalysisChartControl.AnalysisGrid PDEV, PayoffAnalysisControl.3 Probability: the last two
        // bits)
        PDEV = 1073741824,
        Probability = int.MinValue
    }
}
