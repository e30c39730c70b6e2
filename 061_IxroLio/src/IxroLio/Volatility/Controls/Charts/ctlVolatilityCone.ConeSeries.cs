/*
 * LoadCone fills a CalculationContext with the bar series, this control as owner and six empty
 * collections, resets chartHost's identifier, bar series and running flag, and then runs
 * context.BuildCone on a thread-pool task with context.PublishResult as its continuation.
 * BuildSeries takes six collections of the same kinds and, after its guard checks, clears every
 * chart series while holding back redraws. It then plots averages, plus and minus one and two
 * deviation bands, low to high bands and two labelled point lists, storing each series' highest
 * value in chartHost.SeriesValues. Redraws are always resumed at the end.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using DataFeed;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Resources;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlVolatilityCone : AbstractPartControl
    {
        private void LoadCone(Guid requestId, BarSerie bars)
        {
            // The context carries the input bars and, once the task finishes, the computed
            // collections, so the task needs no other shared state with the control.
            CalculationContext context = new CalculationContext();
            context.Bars = bars;
            context.Owner = this;

            // The context is built before this check, but chartHost is only changed after it, so
            // an early return here leaves the chart untouched.
            if (ctlImpliedVolatilityStandard.AreGuidsDifferent(requestId, chartHost.Identifier, 876, 800))
            {
                return;
            }

            CtlSkewnessSimplifiedView.StopHistory(chartHost.Identifier, 1004, '\u03FA');
            chartHost.Identifier = Guid.Empty;
            chartHost.BarSeries = (BarSerie)(object)context.Bars;

            // Fresh collections are created on every call, so a run never sees results left over
            // from an earlier one.
            context.ShortVols = new Dictionary<int, double>();
            context.MidVols = new Dictionary<int, double>();
            context.LowerBounds = new Dictionary<int, double>();
            context.UpperBounds = new Dictionary<int, double>();
            context.FirstRows = new List<ConePoint>();
            context.SecondRows = new List<ConePoint>();

            SerializationExtensions.SetThreadSafeFlag<ThreadSafeBool>(chartHost.IsRunning, false, 690, 645);

            // ContinueWith without options runs PublishResult once BuildCone has finished, whether
            // it completed or threw.
            Task.Run(new Action(context.BuildCone)).ContinueWith(new Action<Task>(context.PublishResult));
        }

        private void BuildSeries(Dictionary<int, double> averages, Dictionary<int, double> deviations, Dictionary<int, double> lows, Dictionary<int, double> highs, List<ConePoint> firstPoints, List<ConePoint> secondPoints)
        {
            // A null collection aborts before ClearSeries, so no series is left suspended. An
            // empty collection does not abort; its series maximum stays at NegativeInfinity.
            if (averages == null || deviations == null || lows == null || highs == null || firstPoints == null || secondPoints == null)
            {
                return;
            }

            if (ImpliedVolatilityChart2.IsControlDisposed<Control>(this, '\u0305', 782))
            {
                return;
            }

            // Key 4 reads Disposing, as at the ten other sites (cone.7 PublishResult among them): the first commit's '!' here left the cone never drawn.
            if (ctlImpliedRealTime.IsControlReady<Control>(this, '\u0174', 368))
            {
                return;
            }

            try
            {
                chartHost.SeriesValues.Clear();
                ClearSeries();

                if (ctlImpliedCompare.GetBoolValue<ThreadSafeBool>(chartHost.IsRunning, 797, '\u0316'))
                {
                    return;
                }

                // Each series' maximum starts at NegativeInfinity so that any real value replaces
                // it. This is the value stored when a collection is empty.
                double maxValue = double.NegativeInfinity;
                double maxSecondValue = double.NegativeInfinity;

                foreach (KeyValuePair<int, double> average in averages)
                {
                    chartHost.PrimarySeries.Points.AddXY((double)average.Key, average.Value);
                    maxValue = Math.Max(maxValue, average.Value);
                }

                chartHost.SeriesValues.Add(chartHost.PrimarySeries, maxValue);

                maxValue = maxSecondValue = double.NegativeInfinity;
                foreach (KeyValuePair<int, double> deviation in deviations)
                {
                    double average;
                    // Deviation keys with no matching average are skipped, so only keys present in
                    // both dictionaries become band points.
                    if (!averages.TryGetValue(deviation.Key, out average))
                    {
                        continue;
                    }

                    double upperOne = average + deviation.Value;
                    double upperTwo = average + 2d * deviation.Value;
                    double lowerOne = average - deviation.Value;
                    double lowerTwo = average - 2d * deviation.Value;
                    // Lower bounds are clamped at zero. For example, an average of 0.30 and a
                    // deviation of 0.20 give 0.50 and 0.10 for one deviation, and 0.70 and -0.10
                    // for two, which becomes 0.
                    lowerOne = Math.Max(0d, lowerOne);
                    lowerTwo = Math.Max(0d, lowerTwo);

                    // Each band point holds two Y values, upper first and lower second. The
                    // one-deviation band goes to medianSeries and the two-deviation band to
                    // upperSeries.
                    medianSeries.Points.AddXY((object)deviation.Key, new object[] { upperOne, lowerOne });
                    upperSeries.Points.AddXY((object)deviation.Key, new object[] { upperTwo, lowerTwo });

                    maxValue = Math.Max(maxValue, upperOne);
                    maxSecondValue = Math.Max(maxSecondValue, upperTwo);
                }

                chartHost.SeriesValues.Add(medianSeries, maxValue);
                chartHost.SeriesValues.Add(upperSeries, maxSecondValue);

                maxValue = maxSecondValue = double.NegativeInfinity;
                foreach (KeyValuePair<int, double> low in lows)
                {
                    double high;
                    // Only keys found in both lows and highs are plotted. The stored maximum
                    // follows the low values, not the highs.
                    if (!highs.TryGetValue(low.Key, out high))
                    {
                        continue;
                    }

                    lowerSeries.Points.AddXY((object)low.Key, new object[] { low.Value, high });
                    maxValue = Math.Max(maxValue, low.Value);
                }

                chartHost.SeriesValues.Add(lowerSeries, maxValue);

                maxValue = maxSecondValue = double.NegativeInfinity;
                foreach (ConePoint point in firstPoints)
                {
                    // AddXY returns the new point's index, which is used to attach that point's
                    // label.
                    int index = chartHost.SecondarySeries.Points.AddXY((double)point.Day, point.Volatility);
                    ctlVolatility.SetLabelText<string, DataPointCustomProperties>(chartHost.SecondarySeries.Points[index], point.Label, '\u0211', 580);
                    maxValue = Math.Max(maxValue, point.Volatility);
                }

                chartHost.SeriesValues.Add(chartHost.SecondarySeries, maxValue);

                maxValue = maxSecondValue = double.NegativeInfinity;
                foreach (ConePoint point in secondPoints)
                {
                    int index = chartHost.TertiarySeries.Points.AddXY((double)point.Day, point.Volatility);
                    // Points in the second list carry their label as a tooltip rather than as a
                    // label.
                    chartHost.TertiarySeries.Points[index].ToolTip = point.Label;
                    maxValue = Math.Max(maxValue, point.Volatility);
                }

                chartHost.SeriesValues.Add(chartHost.TertiarySeries, maxValue);

                RefreshChart();
            }
            catch (Exception exception)
            {
                // The exception is logged and not rethrown, so a partly drawn chart can remain,
                // but the finally block still runs.
                Logger.Iceberg.Error(exception);
            }
            finally
            {
                ResumeSeriesUpdates();
            }
        }

        private void ClearSeries()
        {
            // Null entries are skipped here and in ResumeSeriesUpdates, so every series that was
            // suspended is the same one that gets resumed.
            foreach (Series series in chartHost.Chart.Series)
            {
                if (series == null)
                {
                    continue;
                }

                series.Points.SuspendUpdates();
                series.Points.Clear();
            }
        }

        private void ResumeSeriesUpdates()
        {
            foreach (Series series in chartHost.Chart.Series)
            {
                if (series == null)
                {
                    continue;
                }

                series.Points.ResumeUpdates();
            }
        }
    }
}
