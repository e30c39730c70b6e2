using System;

namespace PortfolioCharts
{
    // The shared value's tests SeriesPartControl's Dispose and redraw
    // pass, as ExposureChartControl's twin (on dispose any value becomes 0, on redraw a value above zero takes the 50-step
    // average towards 0), which no file holds.
    internal sealed partial class SeriesPartControl
    {
        internal sealed class DelegateCache
        {
            public static readonly DelegateCache Default = new DelegateCache();

            internal bool AcceptValue(double value) => true;
            internal double TransformValue(double value) => 0d;
            internal bool IsAboveEpsilon(double value) => Math.Abs(value) > double.Epsilon;
            internal double ScaleValue(double value) => calneVo.Extensions.XAverage(value, 0.0, 50);
        }
    }
}
