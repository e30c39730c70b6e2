/*
 * Passes finished chart state from a calculation worker to its owning control, then posts a window
 * message to that control's handle; the three accumulator classes each just add a stored double to
 * a value, ignoring the date.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using IxroLio.UI;

using beeUI;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : AbstractPartControl
    {
        private sealed partial class CalculationWorker
        {
            public PortfolioChartControl2 Owner;

            public PortfolioChartControl2.ChartState State;

            /// <summary>
            /// Callback for the finished task, which it never reads; returns early when the owner
            /// check reports disposal.
            /// </summary>
            internal void Complete(Task task)
            {
                if (CashFlowSettingsPanel.IsControlDisposed<Control>(Owner, 232, 160))
                {
                    return;
                }
                // State is stored before posting so the message handler can already read it.
                Owner.sharedState.Set(State);
                UIExtensions.PostMessage(Owner.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        internal sealed class GreekAccumulator
        {
            public double BaseOffset;

            public double Adjustment;

            /// <summary>
            /// Date is ignored, so every date gets the same shift: 10 with BaseOffset 2 gives 12.
            /// </summary>
            internal double ApplyBaseOffset(DateTime date, double value)
            {
                return value + this.BaseOffset;
            }

            internal double ApplyAdjustmentChecked(DateTime date, double value)
            {
                return value + this.Adjustment;
            }

            internal double ApplyAdjustment(DateTime date, double value)
            {
                return value + this.Adjustment;
            }
        }

        internal sealed class DeltaAccumulator
        {
            public double Increment;

            internal double AddIncrement(DateTime date, double value)
            {
                return value + this.Increment;
            }
        }

        private sealed class ScaleAdjuster
        {
            public double Factor;

            internal double ApplyFactor(DateTime date, double value)
            {
                // Adds, not multiplies: 5 with Factor 3 gives 8.
                return value + this.Factor;
            }
        }
    }
}
