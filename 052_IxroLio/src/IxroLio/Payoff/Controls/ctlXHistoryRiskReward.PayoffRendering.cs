/*
 * Draws a payoff profile for a strategy onto two charts sharing one price axis, with payoff values
 * on X and descending price levels on Y. RenderPayoffChart reads the sampled curves and axis
 * bounds from the ChartState argument. It writes the results into the control's chartState and
 * seriesState fields, and it takes strategy, lastValue, chartContext and the strip line arrays
 * from the rest of the class. It refills the two series, then places or hides each group of
 * horizontal strip lines according to the template's display flags. Last, it sets the axis bounds
 * and label format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

using zalneBex;
using galdaLio;
using galdaLio.Strategies;

using IxroLio.Payoff.Forms;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : IxroLio.UI.AbstractPartControl
    {
        #region methods ***************************************************
        void RenderPayoffChart(ChartState e)
        {
            try
            {
                // A null state, missing curves, or curve lengths that differ from e.count leave
                // the charts unchanged rather than half updated.
                if (e == null)
                    return;

                PayoffChartData payoff = e.chartData;
                if (payoff == null || payoff.AtExpiry == null || payoff.AtNow == null)
                    return;
                if (payoff.AtExpiry.Length != e.count || payoff.AtNow.Length != e.count)
                    return;

                // A curve counts as flat when its spread is 0.01 or less, so only curves that vary
                // get one point per sample. With empty arrays, Max throws, and the outer catch
                // logs the error.
                bool isDynamicExpiry = payoff.AtExpiry.Max() - payoff.AtExpiry.Min() > 0.01;
                bool isDynamicNow = payoff.AtNow.Max() - payoff.AtNow.Min() > 0.01;
                double price = e.maxX;
                // Prices run downward from maxX. For example, maxX 110, minX 90 and count 4 give
                // step -5 and prices 110, 105, 100 and 95, so minX itself is never reached.
                double step = (e.minX - e.maxX) / e.count;

                try
                {
                    // Suspending updates batches all point inserts into one redraw. The finally
                    // block resumes both series even if an insert throws.
                    chartState.SecondarySeries.Points.SuspendUpdates();
                    chartState.PrimarySeries.Points.SuspendUpdates();

                    chartState.SecondarySeries.Points.Clear();
                    chartState.PrimarySeries.Points.Clear();

                    for (int i = 0; i < e.count; i++)
                    {
                        // Both curves share index i, so each pair of points lands on the same
                        // price level.
                        if (isDynamicNow)
                            chartState.SecondarySeries.Points.AddXY(payoff.AtNow[i], price);
                        if (isDynamicExpiry)
                            chartState.PrimarySeries.Points.AddXY(payoff.AtExpiry[i], price);
                        price += step;
                    }
                }
                finally
                {
                    chartState.SecondarySeries.Points.ResumeUpdates();
                    chartState.PrimarySeries.Points.ResumeUpdates();
                }

                // flat curves are drawn as a single point and a line
                if (isDynamicNow)
                {
                    // A negative-infinity offset puts the strip line outside any visible range,
                    // which hides it. The same value hides lines throughout this method.
                    chartState.ProfitLine.IntervalOffset = double.NegativeInfinity;
                }
                else
                {
                    // A flat curve is reduced to one point at the last value, plus a strip line at
                    // its constant payoff. AtNow[0] exists here because Max succeeded on the
                    // array.
                    chartState.SecondarySeries.Points.AddXY(payoff.AtNow[0], lastValue);
                    chartState.ProfitLine.IntervalOffset = payoff.AtNow[0];
                }

                if (isDynamicExpiry)
                {
                    chartState.BreakEvenLine.IntervalOffset = double.NegativeInfinity;
                }
                else
                {
                    // The expiry curve is handled the same way as the current curve, using the
                    // expiry line.
                    chartState.PrimarySeries.Points.AddXY(payoff.AtExpiry[0], lastValue);
                    chartState.BreakEvenLine.IntervalOffset = payoff.AtExpiry[0];
                }

                // lastValue also anchors the flat-curve points above and the deviation bands
                // below, so it must be current before this method runs.
                chartState.CursorLine.IntervalOffset = lastValue;
                seriesState.priceLine.IntervalOffset = lastValue;

                // break even levels
                if (Support.PayoffColorSettingsPanel.GetDisplayFlag(strategy.PayoffTemplate, 'ɴ', 'Ȧ'))
                {
                    // The break-even group sets or hides four lines on the two charts together.
                    chartState.BreakEvenUpper.IntervalOffset = ctlComparisonPayoff.GetBreakEvenValue(strategy, 501, 485);
                    chartState.ZeroLine.IntervalOffset = Support.PayoffTemplateSettings.GetDownsideBreakEven(strategy, 'Į', 'Ĝ');
                    seriesState.zeroLine.IntervalOffset = ctlComparisonPayoff.GetBreakEvenValue(strategy, 477, 461);
                    seriesState.breakEvenLine.IntervalOffset = Support.PayoffTemplateSettings.GetDownsideBreakEven(strategy, 'J', 'x');
                }
                else
                {
                    chartState.BreakEvenUpper.IntervalOffset = double.NegativeInfinity;
                    chartState.ZeroLine.IntervalOffset = double.NegativeInfinity;
                    seriesState.zeroLine.IntervalOffset = double.NegativeInfinity;
                    seriesState.breakEvenLine.IntervalOffset = double.NegativeInfinity;
                }

                // standard deviation bands
                if (Support.PayoffColorSettingsPanel.GetDisplayFlag(strategy.PayoffTemplate, '΅', 'ϖ'))
                {
                    // The band half-width is the product of the two calls. For example, lastValue
                    // 100 and deviation 5 put the upper lines at 105 and the lower lines at 95.
                    double deviation = ctlPayoffTemplateGammaExposure.GetStandardDeviation(GetUnderlying(strategy, 1000, 953), 698, 664)
                        * ctlPayoffTemplateOpenInterest.GetStandardDeviations(strategy.PayoffTemplate, 55, 20);
                    chartState.SpotLine.IntervalOffset = lastValue + deviation;
                    chartState.ExpiryLine.IntervalOffset = lastValue - deviation;
                    seriesState.maxLossLine.IntervalOffset = lastValue + deviation;
                    seriesState.maxProfitLine.IntervalOffset = lastValue - deviation;
                }
                else
                {
                    chartState.SpotLine.IntervalOffset = double.NegativeInfinity;
                    chartState.ExpiryLine.IntervalOffset = double.NegativeInfinity;
                    seriesState.maxLossLine.IntervalOffset = double.NegativeInfinity;
                    seriesState.maxProfitLine.IntervalOffset = double.NegativeInfinity;
                }

                // simulated levels
                if (Support.PayoffColorSettingsPanel.GetDisplayFlag(strategy.PayoffTemplate, '\u0013', 'G')
                    && ctlPortfolioHistoryDataColors.GetMontecarloSimulation(strategy, 563, 527) != null)
                {
                    double lowerLevel = ctlChartsCompound.GetStrategyValue(strategy, 825, 796);
                    double upperLevel = ctlChartsCompound.GetStrategyValue(strategy, 981, 1011);
                    // Each level is written to one line on the main chart and one on the side
                    // chart.
                    chartState.TargetLine.IntervalOffset = upperLevel;
                    chartState.StopLine.IntervalOffset = lowerLevel;
                    seriesState.currentLine.IntervalOffset = upperLevel;
                    seriesState.expiryLine.IntervalOffset = lowerLevel;
                }
                else
                {
                    chartState.TargetLine.IntervalOffset = double.NegativeInfinity;
                    chartState.StopLine.IntervalOffset = double.NegativeInfinity;
                    seriesState.currentLine.IntervalOffset = double.NegativeInfinity;
                    seriesState.expiryLine.IntervalOffset = double.NegativeInfinity;
                }

                // option range
                if (Support.PayoffColorSettingsPanel.GetDisplayFlag(strategy.PayoffTemplate, 'ĝ', 'Ō'))
                {
                    // The range's End becomes the upper limit and its Begin the lower limit.
                    chartState.UpperLimit.IntervalOffset = chartContext.OptionRange.End;
                    chartState.LowerLimit.IntervalOffset = chartContext.OptionRange.Begin;
                }
                else
                {
                    chartState.UpperLimit.IntervalOffset = double.NegativeInfinity;
                    chartState.LowerLimit.IntervalOffset = double.NegativeInfinity;
                }

                // trigger levels
                if (strategy.PayoffTemplate.ShowTriggerLevels)
                {
                    // Y values feed gridStripLines and X values feed stripLines, and each list is
                    // clipped separately.
                    IList<double> yLevels = e.yValues;
                    IList<double> xLevels = e.xValues;

                    // Only as many trigger levels are shown as there are strip lines. Extra levels
                    // are dropped, and a null list counts as zero. Strip lines beyond the supplied
                    // levels are hidden.
                    int levels = Math.Min(gridStripLines.Length, yLevels != null ? yLevels.Count : 0);
                    for (int i = 0; i < gridStripLines.Length; i++)
                        gridStripLines[i].IntervalOffset = i < levels ? yLevels[i] : double.NegativeInfinity;

                    levels = Math.Min(stripLines.Length, xLevels != null ? xLevels.Count : 0);
                    for (int i = 0; i < stripLines.Length; i++)
                        stripLines[i].IntervalOffset = i < levels ? xLevels[i] : double.NegativeInfinity;
                }
                else
                {
                    // When trigger levels are off, every strip line in both arrays is hidden.
                    foreach (StripLine line in gridStripLines)
                        line.IntervalOffset = double.NegativeInfinity;
                    foreach (StripLine line in stripLines)
                        line.IntervalOffset = double.NegativeInfinity;
                }

                // The same bounds go to the side chart's Y axis and the main area's secondary Y
                // axis, so both plot the same price scale.
                seriesState.chartArea.AxisY.Minimum = e.maxY;
                seriesState.chartArea.AxisY.Maximum = e.minY;
                chartState.MainChartArea.AxisY2.Minimum = e.maxY;
                chartState.MainChartArea.AxisY2.Maximum = e.minY;

                // This is the default label format. It applies when there is no user-defined
                // underlying or when its digit count is zero or negative.
                string format = ctlChartsCompound.DecodeStringTable(null, 4, 14L, 925478719);
                if (strategy != null && strategy.UserDefinedMainUnderlying != null)
                {
                    int digits = strategy.UserDefinedMainUnderlying.PriceDecimalDigits;
                    if (digits > 0)
                        format = DecodeString(4, 4, 1851094518) + digits.ToString();
                }
                chartState.MainChartArea.AxisY2.LabelStyle.Format = format;
                seriesState.chartArea.AxisY.LabelStyle.Format = format;

                // The axis range is applied last, after every series and strip line has been set.
                ApplyAxisRange(e.maxY, e.minY);
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining steps and is logged. Settings applied before
                // the failure stay in place.
                Logger.Iceberg.Error(ex);
            }
        }
        #endregion methods *************************************************
    }
}
