/*
 * Redraws the hedge-history chart for the current portfolio and periodicity. INT_Redraw colors
 * three labels and sets the titles, then plots each history entry in date order across six series
 * and appends empty NaN points before refreshing the histogram. ClearSeriesPoints suspends point
 * updates on every series and ResumeSeriesUpdates, run from the finally block, lifts that
 * suspension. SetPeriodicity stores the chosen periodicity, picks the date format for point labels
 * and forces a full redraw. Each redraw's duration is folded into MinimumOffset.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using IxroLio.UI;
using IxroLio.Portfolio.Views;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl2 : AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            // Leaving here happens before any series is suspended, so no resume is needed.
            if (this.state.Portfolio == null || this.state.Portfolio.HedgeHistoryData == null || this.state.Periodicity == null)
            {
                return;
            }

            Stopwatch sw = new Stopwatch();

            try
            {
                sw.Restart();

                ColorLabel(this.state.LowLabel, HedgeSettingsControl.GetLowValue(this.state.Portfolio, 152, 194));
                ColorLabel(this.averageLabel, ctlViewHistoryMesh.GetAverageValue(this.state.Portfolio, 6, '7'));
                ColorLabel(this.footerLabel, ctlCommitmentPieChart.GetFooterValue(this.state.Portfolio, 'õ', 224));

                // This suspends updates on each series, and the finally block resumes them even if
                // a later step throws or returns early.
                ClearSeriesPoints();

                string periodicityText = DecodeString(0, 1813049685, typeof(CommitmentPieChartPart.PercentOfTotal), 5L);
                if (this.state.Periodicity != null)
                {
                    periodicityText = SeriesAccessor.GetDisplayName(this.state.Periodicity, 707, 702);
                }

                this.chart.Titles[2].Text = string.Format(BloombergSecurityImporter.DecodeString('¬', 790972914, null, 8), periodicityText);

                ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData> history = BuildHedgeHistory();
                // With fewer than two entries only a message goes into the second title, but the
                // finally block still resumes updates and records the timing.
                if (history == null || history.Count < 2)
                {
                    this.chart.Titles[1].Text = TextDecoder.LookupString(1020529136, 0, 2);
                    this.chart.Titles[1].Visible = true;
                    return;
                }

                this.chart.Titles[1].Text = ColorSettingsControl.GetPortfolioName(this.state.Portfolio, 620, 532);
                this.chart.Titles[1].Visible = true;

                int p = 0;
                // The dictionary has no order, so entries are sorted by date. The counter p is the
                // shared point index for all six series, so each date lines up across them, and
                // skipped null entries do not advance it.
                foreach (KeyValuePair<DateTime, PortfolioHedgeHistoryData> entry in history.OrderBy(e => e.Key))
                {
                    if (entry.Value == null)
                    {
                        continue;
                    }

                    // The label format comes from cachedPeriodicity, which SetPeriodicity chooses.
                    string tag = entry.Key.ToString(this.cachedPeriodicity);

                    ApplyPointStyle(this.state.PriceSeries, p, tag, PortfolioColorSettingsControl2.GetHedgeValue(entry.Value, 'ϥ', 955));
                    ApplyPointStyle(this.state.VolumeSeries, p, tag, PortfolioColorSettingsControl2.GetHedgeValue(entry.Value, 'ʩ', 758));
                    ApplyPointStyle(this.state.TrendSeries, p, tag, HistoryMeshDialog.GetNonHedgeRatio(entry.Value, 88, '\u001B'));
                    ApplyPointStyle(this.equitySeries, p, tag, StrategyHelpers.GetEquityValue(entry.Value, 688, 669));
                    ApplyPointStyle(this.drawdownSeries, p, tag, PortfolioColorSettingsControl2.GetHedgeValue(entry.Value, 'ǆ', 422));
                    ApplyPointStyle(this.atNowSeries, p, tag, RateRow.ReadHedgeAtNow(entry.Value, 372, 'ž'));

                    p++;
                }

                // The count of padding points grows with the number plotted, scaled by 20 over
                // NUM_POINTS_PER_TIMEFRAME and passed through RoundValue. For example, if that
                // constant were 100 and p were 50, the raw value is 50 * 20 / 100 = 10.
                int p_limit = (int)IxroLio.Portfolio.Properties.Resources.RoundValue(1d * p * 20d / (1d * MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME), 115, 'i');
                // The count is kept at a minimum of one so at least one empty slot always follows
                // the data.
                p_limit = Math.Max(p_limit, 1);

                // NaN values keep the point indices moving on without drawing anything, leaving
                // empty space after the last real date.
                for (int n = 0; n < p_limit; n++)
                {
                    ApplyPointStyle(this.state.PriceSeries, p, IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806493, 7L), double.NaN);
                    ApplyPointStyle(this.state.VolumeSeries, p, IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806486, 11L), double.NaN);
                    ApplyPointStyle(this.state.TrendSeries, p, IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806492, 2L), double.NaN);
                    ApplyPointStyle(this.equitySeries, p, IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806492, 1L), double.NaN);
                    ApplyPointStyle(this.drawdownSeries, p, IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806492, 8L), double.NaN);
                    ApplyPointStyle(this.atNowSeries, p, IxroLio.Portfolio.Properties.Resources.DecodeString(5, 1854806491, 6L), double.NaN);
                    p++;
                }

                RefreshHistogram();
            }
            catch (Exception exx)
            {
                // Errors are logged and not rethrown, so a failed redraw leaves whatever points
                // were already added.
                Logger.DFZenvirel.Error(exx);
            }
            finally
            {
                ResumeSeriesUpdates();
                sw.Stop();
                // A MinimumOffset of zero counts as not yet measured, so the first elapsed time
                // seeds it directly.
                if (Math.Abs(MinimumOffset) < double.Epsilon)
                {
                    MinimumOffset = sw.ElapsedMilliseconds;
                }
                else
                {
                    // Later timings are merged into the stored value through XAverage with a
                    // length of 50.
                    MinimumOffset = MinimumOffset.XAverage(sw.ElapsedMilliseconds, 50);
                }
            }
        }

        private void SetPeriodicity(DataFeed.PeriodicityPair pair)
        {
            // A null pair is ignored and leaves the current periodicity and format unchanged.
            if (pair == null)
            {
                return;
            }

            this.state.Periodicity = pair;
            // The flag is set before FullRedraw so that the redraw knows the data must be rebuilt.
            this.m_fullRedrawRequired = true;

            // Only 1- or 5-minute bars and hourly bars use the first format, while every other
            // periodicity, such as 15-minute or daily, uses the second.
            if (pair.Periodicity == DataFeed.Periodicity.Minutely && (pair.Interval == 1 || pair.Interval == 5) ||
                pair.Periodicity == DataFeed.Periodicity.Hourly)
            {
                this.cachedPeriodicity = TextDecoder.LookupString(1020528893, 11, 8);
            }
            else
            {
                this.cachedPeriodicity = IxroLio.Portfolio.Properties.Resources.DecodeString(4, 1854806494, 3L);
            }

            FullRedraw();
        }

        private void ClearSeriesPoints()
        {
            foreach (Series series in this.chart.Series)
            {
                if (series != null)
                {
                    // Updates are suspended before clearing so the removal and the refill that
                    // follows do not repaint point by point.
                    series.Points.SuspendUpdates();
                    series.Points.Clear();
                }
            }
        }

        private void ResumeSeriesUpdates()
        {
            foreach (Series series in this.chart.Series)
            {
                // Null series are skipped here, just as in ClearSeriesPoints.
                series?.Points.ResumeUpdates();
            }
        }
    }
}
