/*
 * Decides how the control repaints. Hidden controls and off-thread calls are ignored, and a
 * pending full redraw or an unready bc triggers INT_FullRedraw. Otherwise the call waits on
 * bc.m_syncEvent and counts one pass in DrawingThreads and bc.ShortestGraph.
 */
using calneVo;
using zalneBex;
using galdaLio;
using IxroLio.Payoff.Controls;
using IxroLio.UI;
using IxroLio.Payoff.Resources;
using Montecarlo;
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.VisualStyles;

namespace IxroLio.Payoff
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            // These early returns come before the try, so m_cOkToDraw is left unchanged.
            if (!this.Visible)
                return;
            if (InvokeRequired)
                return;

            try
            {
                // The finally sets this back to true on every later path, including early returns
                // and exceptions.
                m_cOkToDraw.Value = false;
                if (m_bConfigLogShown)
                    return;
                // Each full redraw resets bc.ShortestGraph to 0, restarting the incremental count.
                if (m_fullRedrawRequired)
                {
                    INT_FullRedraw();
                    bc.ShortestGraph = 0;
                    return;
                }
                if (!bc.IsReady)
                {
                    INT_FullRedraw();
                    bc.ShortestGraph = 0;
                    return;
                }

                if (strategy != null && strategy.Expiries != null && strategy.Expiries.Count > 1)
                {
                    // After a reset, values 0 through 60 take the incremental path (61 calls), and
                    // the next call, seeing 61, forces a full redraw.
                    if (bc.ShortestGraph > 60)
                    {
                        INT_FullRedraw();
                        bc.ShortestGraph = 0;
                    }
                    else
                    {
                        bc.m_syncEvent.WaitOne();
                        DrawingThreads.AddOrUpdate(this, 1, (key, count) => count + 1);
                        bc.ShortestGraph++;
                    }
                }
                else
                {
                    // With one expiry or none, the count is never capped here.
                    bc.m_syncEvent.WaitOne();
                    DrawingThreads.AddOrUpdate(this, 1, (key, count) => count + 1);
                    bc.ShortestGraph++;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                m_cOkToDraw.Value = true;
            }
        }
    }
}
