using System;

namespace PortfolioCharts
{
    // The shared total's tests and values ChartExportControl.cs passes and no
    // file holds: on dispose any value becomes 0, on redraw a value above zero takes the 50-step average towards 0 (as the twin
    // CashFlowChartControl.Nested's DelegateCache).
    internal sealed partial class ChartExportControl
    {
        internal sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            internal bool AcceptAll(double value) => true;
            internal double ZeroValue(double value) => 0d;
            internal bool IsEpsilonPositive(double value) => Math.Abs(value) > double.Epsilon;
            internal double TransformValue(double value) => calneVo.Extensions.XAverage(value, 0.0, 50);
        }
    }
}
