namespace OptionChainGrid
{
    internal sealed partial class WhatIfPlannerPanel
    {
        /// <summary>
        /// Ids of the planner grid's columns (each column tag carries one), written from the uses
        /// (order of first use).
        /// </summary>
        internal enum ColumnKind
        {
            Description, Result, FirstDecrease, FirstValue, FirstIncrease, SecondDecrease, SecondValue,
            SecondIncrease, ThirdDecrease, ThirdValue, ThirdIncrease, FourthDecrease, FourthValue,
            FourthIncrease, Name, Comparison1Quantity, Comparison2Quantity, Comparison3Quantity,
            Comparison4Quantity, UnderlyingPriceButton, UnderlyingPriceChangeButton, VolatilityButton,
            VolatilityChangeButton, DaysButton, DaysToExpiryButton, InterestRateButton, DividendYieldButton,
            UnderlyingPrice, UnderlyingPriceChange, Volatility, VolatilityChange, Days, DaysToExpiry,
            InterestRate, DividendYield, Quantity1, Quantity2, Quantity3, Quantity4, Scenario1Decrease,
            Scenario1Value, Scenario1Increase, Scenario2Decrease, Scenario2Value, Scenario2Increase,
            Scenario3Decrease, Scenario3Value, Scenario3Increase, Scenario4Decrease, Scenario4Value,
            Scenario4Increase, PositionMinimum, PositionStep, PositionMaximum, PositionReference,
            VolatilityMinimum, VolatilityStep, VolatilityMaximum, VolatilityReference
        }
    }
}
