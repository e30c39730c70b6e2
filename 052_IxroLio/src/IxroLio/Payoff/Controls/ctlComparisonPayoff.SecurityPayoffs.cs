/*
 * Rebuilds a per-security payoff table from chart leg data. For each usable security in the
 * context, it looks up that security's leg series, smooths it in place and maps 750 evenly spaced
 * prices to the series values. The caller's dictionary is cleared and refilled, so it must exist
 * beforehand. Missing inputs or a null dictionary leave it untouched.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using galdaLio.Strategies;
using galdaLio;
using IxroLio.UI;
using Support;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        private static void FillSecurityPayoffs(StrategyContext context, double start, double end, double step, double smoothing, PayoffChartData chartData, ref ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> payoffs)
        {
            if (context == null || context.Securities == null || chartData == null || chartData.Legs == null)
                return;

            if (payoffs == null)
                return;

            // Clearing first means securities skipped below vanish from the result instead of
            // keeping stale curves.
            payoffs.Clear();

            foreach (Security security in context.Securities)
            {
                if (security == null)
                    continue;

                if (ColorSettingsControl.IsSecurityDisposed(security, 705, 756))
                    continue;

                double[] values;
                if (!chartData.Legs.TryGetValue(PayoffSettingsControl2.GetSecurityId(security, 546, 583), out values))
                    values = null;

                if (values == null)
                    continue;

                SmoothSeries(ref values, smoothing);

                var points = new Dictionary<double, double>(750);

                double price = start;
                // Prices are built by repeated addition from start, so start 100 and step 0.5 give
                // keys 100, 100.5, 101 and so on.
                for (int index = 0; index < 750; index++)
                {
                    points.Add(price, values[index]);
                    price += step;
                }

                // TryAdd keeps the first entry if the same security appears twice in the context.
                payoffs.TryAdd(security, new ConcurrentDictionary<double, double>(points));
            }
        }
    }
}
