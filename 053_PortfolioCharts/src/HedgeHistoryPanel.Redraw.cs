/*
 * Redraws the hedge-history chart and its labels. INT_Redraw fills three portfolio-level labels,
 * clears every series with updates suspended, plots each history bucket in time order across six
 * series, pads them with blank points and then sets the axis range. ApplyPeriodicity stores the
 * chosen periodicity, picks the date format INT_Redraw uses for x labels, and triggers a full
 * redraw. Series suspended by ClearSeriesPoints are resumed in the finally block, even on early
 * return or error.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;

using zalneBex;

using galdaLio.Misc;
using galdaLio.Portfolio;

using DataFeed;

namespace PortfolioCharts
{
    internal sealed partial class HedgeHistoryPanel : IxroLio.UI.AbstractPartControl
    {    
        #region methods

        protected override void INT_Redraw()
        {
            // Exits before any series are suspended, so nothing needs resuming when data or
            // periodicity is missing.
            if ((portfolioData == null) || (portfolioData.HedgeHistoryData == null) || (periodicityPair == null)) return;

            Stopwatch time = new Stopwatch();

            try
            {
                time.Restart();

                #region fill portfolio-wise info
                ColorLabelByValue(quickAlerts.ValueLabel, PortfolioForm.GetNonHedgeDeltaPercent(portfolioData, 570, 'Ȱ'));
                ColorLabelByValue(subtitleLabel, StrategyGridForm.GetPortfolioValue(portfolioData, 575, 570));
                ColorLabelByValue(footerLabel, HedgeSettingsPanel.GetDeltaCorrection(portfolioData, 220, 144));
                #endregion fill portfolio-wise info

                #region update chart
                // Each series is suspended before clearing; the finally block resumes them,
                // including on the early return below and on exceptions.
                ClearSeriesPoints();

                chart.Titles[2].Text = string.Format("{0} per bar", periodicityPair.ToString());

                ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData> hedgeHistoryData = BuildHedgeHistory();

                // Fewer than two buckets counts as nothing to plot: the title is blanked but kept
                // visible and the series stay empty.
                if (hedgeHistoryData == null || hedgeHistoryData.Count < 2)
                {
                    chart.Titles[1].Text = "";
                    chart.Titles[1].Visible = true;
                    return;
                }

                chart.Titles[1].Text = portfolioData.Name;
                chart.Titles[1].Visible = true;

                int itemCount = 0;
                // The concurrent dictionary has no order, so entries are sorted by timestamp to
                // keep x positions chronological; itemCount is one shared index, keeping all six
                // series aligned point for point.
                foreach (KeyValuePair<DateTime, PortfolioHedgeHistoryData> kvp in hedgeHistoryData.OrderBy(key => key.Key))
                {
                    // Null entries are skipped without using up an index.
                    if (kvp.Value == null) continue;

                    // sourceName is the format chosen in ApplyPeriodicity, which includes the hour
                    // for intraday periodicities.
                    string x = kvp.Key.ToString(sourceName);

                    ApplyPointStyle(primarySeries, itemCount, x, kvp.Value.NonHedgeMarkToMarket);
                    ApplyPointStyle(secondarySeries, itemCount, x, MarkerAttribute.ReadHedgeValue(kvp.Value, ']', 82));
                    ApplyPointStyle(tertiarySeries, itemCount, x, PayloadAttribute.GetNonHedgeAtNow(kvp.Value, 937, 'ϻ'));

                    ApplyPointStyle(PriceSeriesHelper, itemCount, x, kvp.Value.HedgeMarkToMarket);
                    ApplyPointStyle(PointsHelper, itemCount, x, PortfolioChartControl3.GetHedgeUnrealized(kvp.Value, 780, '̐'));
                    ApplyPointStyle(atNowBarSeries, itemCount, x, MarkerAttribute.ReadHedgeValue(kvp.Value, 'I', 89));

                    itemCount++;
                }

                // Padding grows with the plotted count: for example, 50 items and a per-timeframe
                // count of 100 give a ratio of 10 before ApplyMathFunction and the int truncation.
                int numDays = (int)PortfolioPanel.ApplyMathFunction(1d * itemCount * 20d / (1d * MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME), 'ȥ', 589);
                numDays = HistogramSettingsView.PickBound(numDays, 1, 'Ɵ', 441);

                // Blank NaN points with empty labels are appended to every series, reserving room
                // after the last real bar; itemCount keeps counting past the data.
                for (int i = 0; i < numDays; i++)
                {
                    ApplyPointStyle(primarySeries, itemCount, "", Double.NaN);
                    ApplyPointStyle(secondarySeries, itemCount, "", Double.NaN);
                    ApplyPointStyle(tertiarySeries, itemCount, "", Double.NaN);

                    ApplyPointStyle(PriceSeriesHelper, itemCount, "", Double.NaN);
                    ApplyPointStyle(PointsHelper, itemCount, "", Double.NaN);
                    ApplyPointStyle(atNowBarSeries, itemCount, "", Double.NaN);

                    itemCount++;
                }

                ApplyChartAxisRange();
                #endregion update chart
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed redraw does not propagate; the
                // finally block still runs.
                Logger.DFZenvirel.Error(ex);
                return;
            }
            finally
            {
                ResumeSeriesUpdates();

                time.Stop();
                // On the first measurement, with BaseScale effectively zero, the elapsed time
                // seeds it directly; later timings are blended in through XAverage with 50 as its
                // argument.
                if (Math.Abs(BaseScale) < Double.Epsilon)
                    BaseScale = time.ElapsedMilliseconds;
                else
                    BaseScale = BaseScale.XAverage(time.ElapsedMilliseconds, 50);
            }
        }

        /// <summary>
        /// A null value is ignored; otherwise the new periodicity is stored, a full redraw is
        /// flagged and FullRedraw is called.
        /// </summary>
        private void ApplyPeriodicity(PeriodicityPair pairValue)
        {
            if (pairValue == null) return;

            periodicityPair = pairValue;
            m_fullRedrawRequired = true;

            // Intraday periodicities add the hour so bars within one day get distinct labels; all
            // others show the date only.
            switch (periodicityPair.Periodicity)
            {
                case DataFeed.Periodicity.Minutely:
                case DataFeed.Periodicity.Hourly:
                case DataFeed.Periodicity.HoursMultiple:
                    sourceName = "yyMMdd HH";
                    break;

                default:
                    sourceName = "yyMMdd";
                    break;
            }

            FullRedraw();
        }

        /// <summary>
        /// Null series are skipped; each series suspended here must be resumed by
        /// ResumeSeriesUpdates.
        /// </summary>
        private void ClearSeriesPoints()
        {
            foreach (Series s in chart.Series)
            {
                if (s == null) continue;

                s.Points.SuspendUpdates();
                s.Points.Clear();
            }
        }

        private void ResumeSeriesUpdates()
        {
            // Walks the same series collection as ClearSeriesPoints, so every suspension gets its
            // matching resume.
            foreach (Series series in chart.Series) if (series != null) series.Points.ResumeUpdates();
        }

        #endregion methods
    }
}
