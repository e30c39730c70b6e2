namespace PortfolioCharts
{
    // The decoder-key types PayoffColorPanel, SecurityFactory.Forwards/.Futures and the chart state's
    // label (CashFlowChartPart.ChartState) take (typeof), which no file holds; they carry nothing.
    internal sealed partial class CashFlowChartPart
    {
        internal sealed class ProjectionCalculator { }

        internal sealed class RangeSpreadCalculator { }

        internal sealed class DelegateCache { }

        internal sealed class ႤႰႣ { }
    }
}
