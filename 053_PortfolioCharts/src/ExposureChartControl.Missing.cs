using System;

namespace PortfolioCharts
{
    // What ExposureChartControl.cs wires and no file holds, as its twins
    // do: the resize handler turns auto-size on (the twin ExposureChartControl.8's control_Resize); the shared ratio's
    // tests and values (on dispose any value becomes 0, on redraw a value above zero takes the 50-step average towards 0,
    // as the twins CashFlowChartPart and ExposureChartControl.8); ExposureSnapshot is a decoder-key type PortfolioPartControl
    // takes (it carries nothing).
    internal sealed partial class ExposureChartControl
    {
        private void OnAutoSizeRequested(object sender, EventArgs e)
        {
            m_autoSize = true;
        }

        internal sealed partial class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            internal bool IsAlwaysTrue(double value) => true;
            internal double ZeroValue(double value) => 0d;
            internal bool IsAboveEpsilon(double value) => Math.Abs(value) > double.Epsilon;
            internal double ClampToRange(double value) => calneVo.Extensions.XAverage(value, 0.0, 50);
        }

        internal sealed class ExposureSnapshot
        {
        }
    }
}
