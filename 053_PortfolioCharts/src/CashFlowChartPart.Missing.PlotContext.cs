using System;
using System.Threading.Tasks;
using beeUI;

namespace PortfolioCharts
{
    // The run's owner, state and continuation CashFlowChartPart.INT_FullRedraw sets and calls and
    // PlotContext.CalculateCashFlows reads, which no file holds (twin: ChartExportControl.ComputeContext.CompleteRefresh).
    internal sealed partial class CashFlowChartPart
    {
        internal sealed partial class PlotContext
        {
            internal CashFlowChartPart Control;
            internal ChartState Data;

            internal void OnTaskCompleted(Task task)
            {
                if (BackgroundHelpers.IsReady(Control))
                {
                    return;
                }
                Control.redrawToken.Set(Data);
                UIExtensions.PostMessage(Control.HWND, (uint)WM_FULL_REDRAW, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }
}

namespace PortfolioCharts
{
    // The skip test, the sign of a position and the chart set-up CashFlowChartPart calls and no file holds: the
    // suspended strategy (as ComputeContext.Refresh skips it at the same place), Math.Sign, and the chart set-up the
    // twins in 022 and 024 do.
    internal sealed partial class CurrencyRateControl
    {
        internal static bool IsRecalcPending(galdaLio.Strategies.StrategyContext strategy, int key1, int key2)
        {
            return strategy.Suspended;
        }

        internal static int GetSign(double value, char key1, char key2)
        {
            return System.Math.Sign(value);
        }

        internal static void InitChart(System.Windows.Forms.DataVisualization.Charting.Chart chart, char key1, char key2)
        {
            beeUI.ChartHelpers.InitializeChartControl(chart);
        }
    }
}
