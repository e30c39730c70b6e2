/*
 * Routes an open-position update to the chart pair it belongs to and stores it on that chart. It
 * then posts a message to the chart's handle, but only while the chart is ready, not disposed and
 * not closing.
 */
using System;
using System.Windows.Forms;
using App.Charting;
using calneVo;
using DataFeed;

namespace miraFen
{
        public partial class ctlChart : UserControl
        {
            internal sealed partial class ChartKeyPair
            {
                internal void ProcessPosition(IDataFeed dataFeed, Guid key, OpenPosition position)
                {
                    // Updates keyed to another chart are dropped before anything is stored, so
                    // this pair never sees another chart's position.
                    if (key != ChartGuid)
                    {
                        return;
                    }

                    // The position is stored before the readiness checks, so a chart that is
                    // disposed or closing still holds the latest value even though it is not
                    // messaged.
                    Chart.openPosition.Value = position;
                    if (!miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(Chart, 'ɝ', 552))
                    {
                        return;
                    }

                    if (OptimizationProgressPanel.IsControlDisposed<Control>(Chart, 962, 'ω'))
                    {
                        return;
                    }

                    if (miraFen.Resources.beeOptimizationDialogManager.ReadThreadSafeBool<ThreadSafeBool>(Chart.Closing, 945, 900))
                    {
                        return;
                    }

                    // Sends message 1035 to the chart's handle with both parameters zero; the
                    // position itself goes through openPosition, not through the message.
                    beeUI.UIExtensions.PostMessage(Chart.ChartHandle, 1035u, IntPtr.Zero, IntPtr.Zero);
                }
            }
        }
}
