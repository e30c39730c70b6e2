namespace OptionChainGrid
{
    internal sealed partial class WhatIfPlanGrid
    {
        /// <summary>
        /// Ids of the plan grid's columns, written from the uses (order of first use).
        /// </summary>
        internal enum ColumnId
        {
            UnderlyingPrice, VolatilityChange, AnalysisDate, Description, Quantity, AveragePrice, Realized,
            UnRealized, ImpliedVolatility, Delta, Gamma, Theta, Vega, Rho, TimeValue, Notes
        }
    }
}
