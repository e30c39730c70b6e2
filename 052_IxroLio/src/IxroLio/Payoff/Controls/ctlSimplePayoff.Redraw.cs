/*
 * Decides on each redraw request whether to rebuild the payoff chart or just signal an incremental
 * update, counting incremental updates in pointCount. A full rebuild resets the count, and one is
 * forced once more than 60 have accumulated for a strategy with several expiries.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Tools;
using IxroLio.UI;
using calneVo;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            if (IsDisposed)
                return;

            try
            {
                // isRunning stays false for the whole pass and is restored in finally, even on
                // early returns or exceptions.
                isRunning.Value = false;
                if (chartView.Suspended)
                    return;

                if (m_fullRedrawRequired)
                {
                    INT_FullRedraw();
                    pointCount = 0;
                    return;
                }

                if (chartView.Invalidated)
                {
                    INT_FullRedraw();
                    pointCount = 0;
                    return;
                }

                // A null strategy, missing expiries or a single expiry take the simple path, which
                // never checks the 60 limit.
                if (strategy == null || strategy.Expiries == null || strategy.Expiries.Count <= 1)
                {
                    chartView.RedrawSignal.Set();
                    Support.AddOrUpdate(this, 1, Callbacks.Instance.IncrementSimple);
                    pointCount++;
                    return;
                }

                // After 61 incremental updates, pointCount is 61 and the next call rebuilds
                // instead.
                if (pointCount > 60)
                {
                    INT_FullRedraw();
                    pointCount = 0;
                    return;
                }

                chartView.RedrawSignal.Set();
                Support.AddOrUpdate(this, 1, Callbacks.Instance.IncrementMasked);
                pointCount++;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                isRunning.Value = true;
            }
        }
    }
}
