using System;
using System.Windows.Forms;

namespace PortfolioCharts
{
    // The chart's pointer-enter, pointer-leave and wheel wirings PortfolioChartControl5's constructor makes (its handlers in PortfolioChartControl5.ChartEvents and .SliderEvents tell the events); no file holds them.
    internal sealed partial class PortfolioColorPanel
    {
        internal static void AttachEventHandler<T0, T1>(T0 control, T1 handler, int key1, int key2) where T0 : Control => control.MouseEnter += (EventHandler)(object)handler;
    }

    internal sealed partial class BloombergRatesRow
    {
        internal static void AttachEventHandler<T0, T1>(T1 control, T0 handler, char key1, int key2) where T1 : Control => control.MouseLeave += (EventHandler)(object)handler;
    }

    internal partial class CashFlowValueResolver
    {
        internal static void AttachMouseHandler<T0, T1>(T0 control, T1 handler, int key1, int key2) where T0 : Control => control.MouseWheel += (MouseEventHandler)(object)handler;
    }
}
