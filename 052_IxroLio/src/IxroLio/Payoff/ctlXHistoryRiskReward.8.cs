/*
 * Clears chart series and cached values for a risk-reward history chart, and collects the first
 * call and put results from a DpdCalculator whenever its OnRedraw event fires. Results are stored
 * in Ⴗ, and a window message is then posted so they are picked up later from the window's message
 * queue.
 */
using Nevron.GraphicsCore;
using beeUI;
using IxroLio.Tools;
using IxroLio.UI;
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        #region Parameters

        private void UnprocessDataCore()
        {
            Ⴐ.cv.Points.Clear();

            Ⴐ.Ⴄ.IntervalOffset = double.NegativeInfinity;
            Ⴐ.Ⴐ.IntervalOffset = double.NegativeInfinity;
            Ⴐ.Ⴈ.IntervalOffset = double.NegativeInfinity;
            Ⴐ.Ⴃ.IntervalOffset = double.NegativeInfinity;
            Ⴐ.Ⴅ.IntervalOffset = double.NegativeInfinity;
            Ⴐ.Ⴀ.IntervalOffset = double.NegativeInfinity;
            Ⴐ.Ⴍ.IntervalOffset = double.NegativeInfinity;
            Ⴐ.Ⴓ.IntervalOffset = double.NegativeInfinity;

            Ⴐ.dc.Text = string.Empty;

            Ⴍ.ႰႭ(false);
            // Leaving Ⴓ as NaN makes HandleThreadCalculatingDpd return early until a new value is
            // set.
            Ⴓ = double.NaN;
            ႤႭ = new NRange1DD(double.NaN, double.NaN);
            cp.Ⴍ = new NRange1DD(double.NaN, double.NaN);
        }

        #endregion

        #region Messaging

        /// <summary>
        /// This is WM_USER (0x0400) plus 2, so it equals 0x0402 and stays clear of system message
        /// numbers.
        /// </summary>
        private const uint PSM_RC_CALCULATION_RESULTS = 0x0400u | 2u;

        #endregion

        #region Payoff

        private void ResetPayoff()
        {
            if (Ⴐ == null)
                return;

            if (Ⴐ.cz != null)
            {
                foreach (var line in Ⴐ.cz)
                {
                    // Series are removed from the chart before the list is cleared, because
                    // clearing first would lose the references and leave stale series on the
                    // chart.
                    ႥႳ.Series.Remove(line as Series);
                }

                Ⴐ.cz.Clear();
            }

            if (Ⴐ.da != null)
            {
                foreach (var barLine in Ⴐ.da)
                {
                    ႥႳ.Series.Remove(barLine as Series);
                }

                Ⴐ.da.Clear();
            }
        }

        private void ResetHistorySeries()
        {
            foreach (var line in Ⴐ.cx)
            {
                ႥႳ.Series.Remove(line as Series);
            }

            foreach (var line in Ⴐ.cy)
            {
                ႥႳ.Series.Remove(line as Series);
            }

            Ⴐ.cx.Clear();
            Ⴐ.cy.Clear();
        }

        #endregion

        #region Methods

        private void HandleThreadCalculatingDpd(object sender)
        {
            if (IsDisposed || Disposing)
                return;

            if (!Ⴀ)
                return;

            if (strategy == null || strategy.Security == null)
                return;

            // The first call only creates the calculator and subscribes this method to OnRedraw,
            // so results come from a later redraw.
            if (Ⴅ == null)
            {
                Ⴅ = new DpdCalculator(strategy.Security.Type, strategy.Security.OpenInterestCategory(), false);

                Ⴅ.OnRedraw += HandleThreadCalculatingDpd;

                return;
            }

            // Each list needs at least one entry because index 0 is read below.
            if (Ⴅ.CallResults == null || Ⴅ.CallResults.Count < 1 || Ⴅ.PutResults == null || Ⴅ.PutResults.Count < 1)
                return;

            if (double.IsNaN(Ⴓ))
                return;

            var result = Tuple.Create(Ⴅ.CallResults[0], Ⴅ.PutResults[0], Ⴅ.StrikeStep);

            Ⴗ.Set(result);

            // Both message parameters are zero, so the receiver must read the results back from Ⴗ.
            UIExtensions.PostMessage(HWND, PSM_RC_CALCULATION_RESULTS, IntPtr.Zero, IntPtr.Zero);
        }

        #endregion
    }
}
