/*
 * Builds a price window for the risk/reward chart from the strategy's base payoff range, widened
 * to cover the current plot range and padded by one width on the left and two on the right. It
 * also chooses valuation and indicator dates with fallbacks, and creates or disposes the
 * trigger-level calculator to match the template setting. It then hands everything to
 * performUpdtCall on a background task, with calcEnd as the continuation.
 */
using System;
using System.Threading.Tasks;
using galdaLio;
using IxroLio.Tools;
using IxroLio.UI;
using Nevron.GraphicsCore;

namespace IxroLio.Payoff
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        private void performActualUpdt()
        {
            if (strategy == null)
                return;

            if (strategy.PayoffTemplate == null)
                return;

            if (strategy.BasePayoff == null)
                return;

            var update = new UpdateParametersX
            {
                left = strategy.BasePayoff.BeginPrice,
                right = strategy.BasePayoff.EndPrice
            };

            if (double.IsNaN(update.left) || double.IsNaN(update.right))
                return;

            if (double.IsInfinity(update.left) || double.IsInfinity(update.right))
                return;

            // Rejecting an empty or inverted range guarantees that diff is positive below.
            if (update.left >= update.right)
                return;

            if (!double.IsNaN(plot_xvalue.Begin) && !double.IsNaN(plot_xvalue.End))
            {
                update.left = Math.Min(update.left, plot_xvalue.Begin);
                update.right = Math.Max(update.right, plot_xvalue.End);
            }

            double diff = update.right - update.left;

            // With left 90 and right 110, diff is 20, so from is 70 and to is 130. With left 5 and
            // right 20, from would be -10, so it is clamped to 1E-10 and to becomes about 45,
            // shifting the window right instead of shrinking it.
            update.from = update.left - diff;
            if (update.from < 1E-10)
                update.from = 1E-10;

            update.to = update.from + 3.0 * diff;

            // The chart keeps the unpadded range, while only the update carries the padded from
            // and to.
            _chartState.PlotRange = new NRange1DD(update.left, update.right);

            update.pow2 = 750;

            DateTime date = strategy.PayoffTemplate.ValuationDate;

            if (date == DateTime.MinValue || date.Year < 1970)
                date = strategy.CurrentDate;

            DateTime indicatorDate = strategy.IndicatorDate;

            // MaxValue, as well as MinValue, counts as unset and falls back to the valuation date.
            if (indicatorDate == DateTime.MinValue || indicatorDate == DateTime.MaxValue || indicatorDate.Year < 1970)
                indicatorDate = date;

            bool dpdUpdate = false;

            if (strategy.PayoffTemplate.ShowTriggerLevels)
            {
                dpdUpdate = true;

                if (_chartState.TriggerCalculator == null)
                {
                    _chartState.TriggerCalculator = new TriggerLevelsCalculator()
                    {
                        Strategy = strategy
                    };
                }
            }
            else
            {
                if (_chartState.TriggerCalculator != null)
                {
                    _chartState.TriggerCalculator.Dispose(); 
                    _chartState.TriggerCalculator = null;
                }
            }

            // ContinueWith without options runs calcEnd even if performUpdtCall faults or is
            // cancelled.
            Task.Factory.StartNew(() => performUpdtCall(update, date, indicatorDate, dpdUpdate))
                .ContinueWith(task => calcEnd(task, update));
        }
    }
}
