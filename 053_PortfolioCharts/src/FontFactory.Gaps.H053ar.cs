using System;

namespace PortfolioCharts
{
    // Written for ctlIxroLioPortfolio's closure (H053ar): the sign of a position's quantity CashFlowChartPanel.9 picks its side by,
    // which no file holds.
    internal static partial class FontFactory
    {
        internal static int GetSign(double value, int key1, int key2) => Math.Sign(value);
    }
}
