/*
 * Rebuilds the portfolio or strategy history chart from scratch. It first checks that a
 * periodicity and history data exist and picks how many decimals the Y axis uses. It then computes
 * a cutoff date, clears the series and adds one point per history timestamp in ascending order.
 * Which series receive points depends on chartType: the first block serves Strategy or value 0,
 * and the second serves Greeks or value 0. NaN padding points are appended after the real points,
 * then the Y axes are rescaled, and the finally block updates the range slider and restores series
 * updates.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using App.OptionStrategyEditors;
using galdaLio.Portfolio;
using zalneBex;
using galdaLio.Misc;
using galdaLio.Strategies;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataChart : AbstractPartControl
    {
        /// <summary>
        /// Redraws the chart from the portfolio or strategy history data.
        /// </summary>
        protected override void INT_Redraw()
        {
            // Without a periodicity the cutoff date cannot be computed. These early returns sit
            // before the try, so neither UpdateRangeSlider nor RestoreSeriesUpdates runs on them.
            if (settings.periodicity == null)
            {
                return;
            }

            // The default of two decimals survives only on the strategy path when no digit count
            // is found; the portfolio path always replaces it.
            int decimals = 2;

            if (isPortfolio)
            {
                if (portfolioData?.HistoryData == null)
                {
                    return;
                }

                decimals = Resources.ctlStrategyHistoricalGreeksComposition.GetPortfolioDecimals(portfolioData, 'Ë', 140);
            }
            else
            {
                if (strategy?.HistoryData == null)
                {
                    return;
                }

                // On the strategy path, decimals follow the number format of the culture tied to
                // the strategy's monetary exchange info. A null at any step in this chain leaves
                // the default of 2.
                StrategyMonetaryExchangeInfo exchangeInfo = StrategyEditorControl.GetMonetaryExchangeInfo(strategy, 490, 'Ƌ');

                CultureInfo culture = exchangeInfo == null ? null : Forms.Security_Editors.frmEditDividends.GetCulture(exchangeInfo, 400, 'Ʒ');

                NumberFormatInfo numberFormat = culture?.NumberFormat;

                int? digits = numberFormat == null
                    ? null
                    : Resources.ctlStrategyHistoricalGreeksComposition.GetDecimalDigits(numberFormat, 300, 374);

                if (digits.HasValue)
                {
                    decimals = digits.Value;
                }
            }

            // Everything from here runs under try/finally, so the slider update and series restore
            // happen after a normal finish, after the no-data return and after a logged exception.
            try
            {
                ChartClosure expiryFilter = new ChartClosure();

                // The capture instant is stored on the closure so the expiry predicate compares
                // against the same moment used for the cutoff date.
                expiryFilter.CapturedDate = DateTime.Now;

                // The cutoff is now plus two periods. For example, with a period of 3600 seconds
                // it lies two hours ahead, so timestamps slightly in the future are still drawn.
                DateTime endDate = expiryFilter.CapturedDate.AddSeconds(2d * Forms.Security_Editors.frmEditDividends.GetPeriodSeconds(settings.periodicity, 902, 'ό'));

                if (!isPortfolio && strategy != null)
                {
                    // This takes the earliest expiry accepted by the filter. FirstOrDefault yields
                    // DateTime.MinValue when none matches.
                    DateTime firstExpiry = strategy.Expiries
                        .Select(ChartSelectors.Instance.SelectExpiry)
                        .Where(expiryFilter.MatchesCapturedDate)
                        .OrderBy(d => d)
                        .FirstOrDefault();

                    // MinValue (no match) and MaxValue are ignored. The cutoff is pulled in only
                    // when it would pass the first expiry, and it then stops one second before it,
                    // so a point stamped exactly at expiry is excluded.
                    if (firstExpiry != DateTime.MinValue && firstExpiry != DateTime.MaxValue && endDate > firstExpiry)
                    {
                        endDate = firstExpiry.AddSeconds(-1d);
                    }
                }

                // Series are cleared before the data check, so a no-data result leaves the chart
                // empty rather than showing stale points.
                ResetSeriesPoints();

                // The fallback text is used when the periodicity's ToString returns null.
                string periodicityText = settings.periodicity?.ToString() ?? Resources.ctlPortfolioHistoryDataChart.GetDefaultPeriodicityText();

                chart.Titles[2].Text = CtlPortfolioHistoryDataInfoPanel.JoinPathOrText(Resources.CtlFuturesTermStructure.DecodeText(null, 1909684577, 0), periodicityText, 830, 'ͬ');

                object historyData = SelectHistoryData();

                // A history object of any other type, or null, ends up as null here and is treated
                // as no data.
                ConcurrentDictionary<DateTime, PortfolioHistoryData> history = historyData as ConcurrentDictionary<DateTime, PortfolioHistoryData>;

                // With fewer than two entries the chart shows the no-data text in title 1 and
                // returns. Because this is inside the try, the finally block still runs.
                if (history == null || history.Count < 2)
                {
                    chart.Titles[1].Text = Resources.ctlPortfolioHistoryDataChart.GetNoDataText();

                    chart.Titles[1].Visible = true;

                    return;
                }

                if (isPortfolio)
                {
                    chart.Titles[1].Text = Resources.ctlStrategyMixedLegs.GetPortfolioName(portfolioData, 76, 25);
                }
                else
                {
                    string strategyName = strategy == null ? null : CtlDailyRealizedGeneric.GetContextName(strategy, 40, '5');

                    chart.Titles[1].Text = strategyName ?? string.Empty;
                }

                chart.Titles[1].Visible = true;

                int pointIndex = 0;

                // Sorting by key puts points in time order, which the break depends on: once one
                // key passes the cutoff, every later key does too.
                foreach (KeyValuePair<DateTime, PortfolioHistoryData> kv in history.OrderBy(s => s.Key))
                {
                    if (kv.Key > endDate)
                    {
                        break;
                    }

                    // settings.seriesName serves as the date format string for the X labels.
                    string label = kv.Key.ToString(settings.seriesName);

                    PortfolioHistoryData data = kv.Value;

                    // Strategy and value 0 fill the same eight series, but the accessor feeding
                    // each series differs between the two branches. The primary series is a sum of
                    // two values in both.
                    if (chartType == ChartType.Strategy)
                    {
                        AddSeriesPoint(settings.askSeries, pointIndex, label, UnderlyingEditor.GetHistoryMetric(data, 937, 'ϔ'));

                        AddSeriesPoint(settings.volumeSeries, pointIndex, label, SecurityDetailsControl.GetHistoryValue(data, 176, 'À'));

                        AddSeriesPoint(settings.bidSeries, pointIndex, label, UnderlyingEditor.GetHistoryRealized(data, '̠', 775));

                        AddSeriesPoint(QuaternarySeries, pointIndex, label, Resources.FrmAnalysisOutputSetup.GetPortfolioHistoryValue(data, 92, 109));

                        AddSeriesPoint(tertiarySeries, pointIndex, label, Resources.FrmAnalysisOutputSetup.GetPortfolioHistoryValue(data, 180, 134));

                        AddSeriesPoint(secondarySeries, pointIndex, label, SecurityDetailsControl.GetHistoryValue(data, 1021, 'Β'));

                        AddSeriesPoint(primarySeries, pointIndex, label, DividendsEditor.GetHistoryValue(data, 'Ǆ', 'Ʈ') + SecurityDetailsControl.GetHistoryValue(data, 818, '͝'));

                        AddSeriesPoint(settings.priceSeries, pointIndex, label, Resources.FrmAnalysisOutputSetup.GetPortfolioHistoryValue(data, 308, 263));
                    }
                    else if (chartType == 0)
                    {
                        AddSeriesPoint(settings.askSeries, pointIndex, label, SecurityDetailsControl.GetHistoryValue(data, 398, 'ǿ'));

                        AddSeriesPoint(settings.volumeSeries, pointIndex, label, UnderlyingEditor.GetHistoryMetric(data, 129, 'ÿ'));

                        AddSeriesPoint(settings.bidSeries, pointIndex, label, SecurityDetailsControl.GetHistoryValue(data, 969, 'λ'));

                        AddSeriesPoint(QuaternarySeries, pointIndex, label, UnderlyingEditor.GetHistoryRealized(data, 'Ȝ', 564));

                        AddSeriesPoint(tertiarySeries, pointIndex, label, UnderlyingEditor.GetHistoryRealized(data, '̟', 822));

                        AddSeriesPoint(secondarySeries, pointIndex, label, Resources.FrmAnalysisOutputSetup.GetPortfolioHistoryValue(data, 814, 798));

                        AddSeriesPoint(primarySeries, pointIndex, label, DividendsEditor.GetHistoryValue(data, 'ƣ', 'ǈ') + Resources.FrmAnalysisOutputSetup.GetPortfolioHistoryValue(data, 669, 685));

                        AddSeriesPoint(settings.priceSeries, pointIndex, label, Resources.FrmAnalysisOutputSetup.GetPortfolioHistoryValue(data, 527, 572));
                    }

                    // This is a separate if rather than an else-if of the block above, so value 0
                    // fills both groups; Greeks alone fills only these five series.
                    if (chartType == ChartType.Greeks)
                    {
                        AddSeriesPoint(deltaSeries, pointIndex, label, OptionEditorControl.GetPortfolioValue(data, 386, 458));

                        AddSeriesPoint(PositionSeriesA, pointIndex, label, SecurityDetailsControl.GetHistoryValue(data, 245, '\u0086'));

                        AddSeriesPoint(PositionSeriesB, pointIndex, label, DividendsEditor.GetHistoryValue(data, '¼', 'Ð'));

                        AddSeriesPoint(vegaSeries, pointIndex, label, UnderlyingEditor.GetHistoryMetric(data, 501, 'Ɗ'));

                        AddSeriesPoint(rhoSeries, pointIndex, label, SecurityDetailsControl.GetHistoryValue(data, 549, 'ɑ'));
                    }
                    else if (chartType == 0)
                    {
                        AddSeriesPoint(deltaSeries, pointIndex, label, Resources.FrmAnalysisOutputSetup.GetPortfolioHistoryValue(data, 377, 333));

                        AddSeriesPoint(PositionSeriesA, pointIndex, label, SecurityDetailsControl.GetHistoryValue(data, 860, '̩'));

                        AddSeriesPoint(PositionSeriesB, pointIndex, label, UnderlyingEditor.GetHistoryMetric(data, 106, 'ê'));

                        AddSeriesPoint(vegaSeries, pointIndex, label, OptionEditorControl.GetPortfolioValue(data, 891, 818));

                        AddSeriesPoint(rhoSeries, pointIndex, label, DividendsEditor.GetHistoryValue(data, '\u001D', 'p'));
                    }

                    // pointIndex counts only the points actually added, so after the loop it
                    // equals the number of drawn timestamps up to the cutoff.
                    pointIndex++;
                }

                RefreshChartTitles(history);

                // Padding grows with the number of real points. For example, 50 points with a
                // constant of 200 gives 50 * 20 / 200 = 5 padding points.
                int paddingCount = (int)Math.Round(pointIndex * 20d / MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME);

                // At least one padding point is added even when rounding yields 0, such as with
                // very few points.
                paddingCount = Math.Max(paddingCount, 1);

                for (int cnt = 0; cnt < paddingCount; cnt++)
                {
                    // Padding uses the same chartType conditions as the data blocks, so every
                    // series that received data also gets trailing entries. The NaN values draw
                    // nothing but extend the X axis past the last real point, continuing
                    // pointIndex from where the data stopped.
                    if (chartType == ChartType.Strategy || chartType == 0)
                    {
                        AddSeriesPoint(settings.askSeries, pointIndex, DecodeString(17, 28, 1119915182, 4), double.NaN);

                        AddSeriesPoint(settings.volumeSeries, pointIndex, DecodeString(25, 30, 1119915183, 5), double.NaN);

                        AddSeriesPoint(settings.bidSeries, pointIndex, DecodeString(7, 0, 1119915180, 6), double.NaN);

                        AddSeriesPoint(QuaternarySeries, pointIndex, DecodeString(25, 4, 1119915182, 4), double.NaN);

                        AddSeriesPoint(tertiarySeries, pointIndex, DecodeString(9, 19, 1119915170, 8), double.NaN);

                        AddSeriesPoint(secondarySeries, pointIndex, DecodeString(11, 25, 1119915181, 7), double.NaN);

                        AddSeriesPoint(primarySeries, pointIndex, DecodeString(6, 31, 1119915180, 6), double.NaN);

                        AddSeriesPoint(settings.priceSeries, pointIndex, DecodeString(14, 8, 1119915177, 3), double.NaN);
                    }

                    if (chartType == ChartType.Greeks || chartType == 0)
                    {
                        AddSeriesPoint(deltaSeries, pointIndex, DecodeString(16, 28, 1119915181, 7), double.NaN);

                        AddSeriesPoint(PositionSeriesA, pointIndex, DecodeString(0, 19, 1119915170, 8), double.NaN);

                        AddSeriesPoint(PositionSeriesB, pointIndex, DecodeString(22, 16, 1119915170, 8), double.NaN);

                        AddSeriesPoint(vegaSeries, pointIndex, DecodeString(13, 12, 1119915180, 6), double.NaN);

                        AddSeriesPoint(rhoSeries, pointIndex, DecodeString(28, 11, 1119915180, 6), double.NaN);
                    }

                    pointIndex++;
                }

                // Scales are recalculated only after the padding is in place, using the decimals
                // chosen at the start.
                RecalculateYScales(decimals);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the chart may be left partly filled.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                UpdateRangeSlider();

                RestoreSeriesUpdates();
            }
        }
    }
}
