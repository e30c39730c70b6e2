/*
 * Holds the exposure chart's nested helpers: a task-completion callback that hands a snapshot to
 * the owning control, plus small calculators that add a stored amount to each value. The callback
 * stores the snapshot as the pending request, then posts a message to the control's window. Each
 * calculator ignores its key and adds its public field, so callers set that field first.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using renlaVel;
using galdaLio;
using galdaLio.Analysis;
using beeUI;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Forms;
using IxroLio.Portfolio.Resources.Images;

namespace PortfolioCharts
{
    internal sealed partial class ExposureChartControl : AbstractPartControl
    {
        internal sealed partial class ClosureScope
        {
            internal void OnTaskCompleted(Task task)
            {
                // Skips the hand-off once the control is disposed, because its window can no
                // longer receive the message.
                if (Owner.IsDisposed)
                {
                    return;
                }

                // The snapshot is stored before posting, so the message handler finds it when it
                // runs.
                Owner.pendingRequest.Set(Snapshot);
                // WM_USER + 1: asks the chart to apply the pending request.
                UIExtensions.PostMessage(Owner.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        internal sealed class OffsetCalculator
        {
            public double ScaleOffset;
            public double BaseOffset;

            internal double ApplyScaleOffset(string key, double value)
            {
                return value + ScaleOffset;
            }

            internal double ApplyBaseOffset(string key, double value)
            {
                return value + BaseOffset;
            }

            /// <summary>
            /// Gives the same sum as ApplyBaseOffset; for example, 10 with BaseOffset 2.5 gives
            /// 12.5.
            /// </summary>
            internal double ApplyBaseOffsetAndMask(string key, double value)
            {
                return value + BaseOffset;
            }
        }

        internal sealed class ThresholdCalculator
        {
            public double Threshold;

            internal double ApplyThreshold(string key, double value)
            {
                return value + Threshold;
            }
        }

        internal sealed class RateCalculator
        {
            public double Rate;

            internal double ApplyRate(string key, double value)
            {
                return value + Rate;
            }
        }
    }
}
