using System;
using galdaLio.Underlyings;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The projected price ChartPartControl3.UnderlyingValues values an underlying, future
    // or ETF at (its net price, as the twin PortfolioChartControl3.2's ctlSimulationSummary.GetSimulatedPrice reads it), which no file holds.
    internal static partial class ctlCashFlowByExpiryHistogram
    {
        internal static double GetProjectedPrice<T0>(T0 underlying, DateTime analysisDate, DateTime finalDate, double lastPrice, int key1, char key2) where T0 : Underlying
            => underlying.GetNetPrice(analysisDate, finalDate, lastPrice);
    }
}
