/*
 * Rebuilds the implied-volatility chart from scratch for the current strategy. It first checks
 * that a strategy, its main underlying and a ready context exist, then refreshes labels and legend
 * text and sets the axis label format from the underlying's price decimals. Next it drops every
 * chart series after the first and adds one dotted line on the secondary axis per option, each
 * paired with a last-value marker in lastValueMarkers. Finally InitializeChart and INT_Redraw run
 * against the rebuilt series, and any exception along the way is logged instead of propagated.
 */
namespace IxroLio.Volatility.Controls.Charts
{
    using zalneBex;
    using galdaLio.Options;
    using beeUI;
    using IxroLio.UI;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms.DataVisualization.Charting;
    using VolatilityCharts;

    public partial class CtlRealTimeImpliedVolatility : AbstractPartControl
    {
        protected override void INT_FullRedraw()
        {
            try
            {
                // With no strategy or no main underlying only the labels are refreshed, while an
                // unready context returns before even that, leaving the chart as it was.
                if (strategy == null)
                {
                    UpdateChartLabels();
                    return;
                }
                if (IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 678, 686) == null)
                {
                    UpdateChartLabels();
                    return;
                }
                if (!ChartPartControl.IsContextReady(strategy, 291, 303))
                {
                    return;
                }
                if (viewState.series != null)
                {
                    // The first series, when present, is labelled with the main underlying's name.
                    viewState.series.LegendText = IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 447, 439).Name;
                }
                UpdateChartLabels();
                if (strategy.Options == null)
                {
                    return;
                }

                // A snapshot of the options is taken so the sorting and loop below work on a fixed
                // list.
                List<Option> options = new List<Option>(strategy.Options);
                volatilityChart.Titles[1].Text = IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 919, 927).Name;

                // With a positive decimal count the format is a prefix plus that many zeros, so 3
                // decimals appends "000"; zero or fewer falls back to a fixed format string.
                if (ctlImpliedCompare.GetPriceDecimals(IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 429, 421), 'ή', 939) > 0)
                {
                    IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetChartAxis(volatilityChart.ChartAreas[0], 247, 255).LabelStyle.Format =
                        IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673245)
                        + new string('0', ctlImpliedCompare.GetPriceDecimals(IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 833, 841), 'ê', 239));
                }
                else
                {
                    IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetChartAxis(volatilityChart.ChartAreas[0], 778, 770).LabelStyle.Format =
                        StringTable.LookupString(9L, 1, 1668618964, null);
                }

                // This must follow the axis format assignment, because the marker copies whatever
                // format the axis now holds.
                if (viewState.lastValueMarker != null)
                {
                    ChartPartControl.SetLabelFormat(
                        viewState.lastValueMarker,
                        IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetChartAxis(volatilityChart.ChartAreas[0], 96, 104).LabelStyle.Format,
                        'ɼ',
                        550);
                }

                // Old markers are cleared together with the series they belonged to, and removal
                // starts at index 1 so series 0 is kept; series are gathered first because
                // removing while indexing would shift the later ones down and skip some.
                lastValueMarkers.Clear();
                List<Series> seriesToRemove = new List<Series>();
                for (int index = 1; index < volatilityChart.Series.Count; index++)
                {
                    Series existing = volatilityChart.Series[index];
                    if (existing != null)
                    {
                        seriesToRemove.Add(existing);
                    }
                }
                foreach (Series existing in seriesToRemove)
                {
                    volatilityChart.Series.Remove(existing);
                }

                // Ordering by series, then expiry, then strike fixes the order in which option
                // lines are added.
                foreach (Option option in options
                    .OrderBy(o => o.Series)
                    .ThenBy(o => o.ExpiryDate)
                    .ThenBy(o => o.Strike))
                {
                    if (option == null)
                    {
                        continue;
                    }

                    Series optionSeries = new Series();
                    optionSeries.Name = option.Name;
                    optionSeries.LegendText = option.Name;
                    optionSeries.ChartType = SeriesChartType.Line;
                    optionSeries.BorderWidth = 2;
                    // Option lines use the secondary Y axis, so they scale separately from the
                    // series on the primary axis.
                    optionSeries.YAxisType = AxisType.Secondary;
                    optionSeries.BorderDashStyle = ChartDashStyle.Dot;
                    optionSeries.Enabled = true;
                    optionSeries.Color = option.LegColor;
                    optionSeries.BorderColor = option.LegColor;
                    // The Tag keeps the option reachable from its chart series.
                    optionSeries.Tag = option;

                    volatilityChart.Series.Add(optionSeries);
                    LastValueMarker marker = new LastValueMarker(
                        volatilityChart.ChartAreas[0],
                        optionSeries,
                        IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604672631));
                    lastValueMarkers.Add(optionSeries, marker);
                }

                // The series added above hold no points yet; these calls run after the rebuild so
                // they see the new set.
                InitializeChart();
                INT_Redraw();
            }
            catch (Exception exception)
            {
                // A failure here is only logged, so the chart may be left partly rebuilt.
                Logger.Iceberg.Error(exception);
            }
        }
    }
}
