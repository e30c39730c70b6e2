/*
 * Rebuilds a per-strategy chart from the portfolio. Each strategy with any non-zero value
 * contributes a market value, profit/loss, risk and margin point plus a coloured axis label in the
 * first chart area, while running sums fill the total series in the second area. The finally block
 * resumes series updates, resizes the range slider to the new point count and repositions its
 * window according to the stage chosen at the start, then records the refresh time. The canRedraw
 * flag is read and cleared here.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using IxroLio.UI;
using Nevron.GraphicsCore;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class StrategyChartPart : AbstractPartControl
    {
        private void UpdateChartData()
        {
            // Returning before the try means the finally block does not run, so the range slider
            // is left untouched.
            if (portfolio == null || portfolio.Strategies == null)
                return;

            // The stage is chosen before the series are cleared because it compares the slider end
            // with the old point count plus one. For example, with 10 points and the slider ending
            // at 11 the view follows the end.
            var stage = ChartStage.Keep;
            if (canRedraw)
                stage = ChartStage.FullRange;
            else if ((int)Math.Round(rangeSlider.Range.End) == chartHost.StrategyValueSeries.Points.Count + 1)
                stage = ChartStage.FollowEnd;

            // The full-range reset applies to this refresh only, until canRedraw is set again.
            canRedraw = false;
            var stopwatch = new Stopwatch();
            try
            {
                stopwatch.Restart();
                ClearSeriesPoints();
                chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Clear();

                // This return still runs the finally block, so the slider is reset to the range 0
                // to 1 over empty series.
                if (portfolio.Strategies.Count <= 0)
                    return;

                double totalMarketValue = 0d;
                double totalProfitLoss = 0d;
                double totalRisk = 0d;
                double totalMargin = 0d;
                int position = 0;

                // The strategies are ordered by their formatted exchange label, and that order
                // sets their positions along the axis.
                var strategies = portfolio.Strategies.Values
                    .OrderBy<StrategyContext, string>(LabelFormatters.Instance.FormatExchangeLabel);
                foreach (var strategy in strategies)
                {
                    if (strategy == null)
                        continue;

                    string name = strategy.Name;
                    // A strategy is skipped only when all five values are zero. AssetCurrencyValue
                    // is checked here even though it is not plotted.
                    if (Math.Abs(strategy.AssetCurrencyValue) < double.Epsilon
                        && Math.Abs(strategy.MarkToMarket) < double.Epsilon
                        && Math.Abs(strategy.ProfitLoss) < double.Epsilon
                        && Math.Abs(strategy.MaxRisk) < double.Epsilon
                        && Math.Abs(strategy.MarginBaseline) < double.Epsilon)
                        continue;

                    double marketValue = strategy.MarkToMarket;
                    double profitLoss = strategy.ProfitLoss;
                    double risk = strategy.MaxRisk;
                    double margin = strategy.MarginBaseline;

                    totalMarketValue += marketValue;
                    totalProfitLoss += profitLoss;
                    totalRisk += risk;
                    totalMargin += margin;

                    FormatDataPoint(chartHost.StrategyValueSeries, marketValue, name);
                    FormatDataPoint(PrimarySeries, profitLoss, name);
                    FormatDataPoint(ResultSeries, risk, name);
                    FormatDataPoint(chartHost.StrategyMarginSeries, margin, name);
                    // Position is incremented before the label is built, so the first kept
                    // strategy gets the span 0.5 to 1.5 and the second gets 1.5 to 2.5.
                    position++;

                    var label = new CustomLabel();
                    label.ForeColor = strategy.Color;
                    label.FromPosition = position - 0.5;
                    label.ToPosition = position + 0.5;
                    label.Text = name.Trim();
                    chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Add(label);
                }

                // The totals are kept in their own series, which holds a single point.
                FormatDataPoint(TotalSeries, totalMarketValue, string.Empty);
                FormatDataPoint(chartHost.TotalProfitLossSeries, totalProfitLoss, string.Empty);
                FormatDataPoint(chartHost.TotalRiskSeries, totalRisk, string.Empty);
                FormatDataPoint(MarginSeries, totalMargin, string.Empty);

                var totalLabel = new CustomLabel();
                totalLabel.ForeColor = chartHost.TotalLabelColor;
                // The total label covers the single position 1.
                totalLabel.FromPosition = 0.5;
                totalLabel.ToPosition = 1.5;
                totalLabel.Text = "";
                chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Add(totalLabel);

                UpdateAxisRange();
                UpdateAxisLabels();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                ResumeSeriesUpdates();
                rangeSlider.Minimum = 0d;
                // The maximum is the point count plus one. With 3 strategies plotted it is 4.
                rangeSlider.Maximum = chartHost.StrategyValueSeries.Points.Count + 1;

                switch (stage)
                {
                    case ChartStage.FollowEnd:
                        {
                            // The visible width is kept and moved to the new end. For example, an
                            // old range 6 to 11 with 12 points becomes 8 to 13, and start is
                            // clamped at 0.
                            int span = (int)Math.Round(rangeSlider.Range.End - rangeSlider.Range.Begin);
                            int end = chartHost.StrategyValueSeries.Points.Count + 1;
                            int start = end - span;
                            if (start < 0)
                                start = 0;
                            rangeSlider.Range = new NRange1DD(start, end);
                            break;
                        }
                    case ChartStage.LastPoints:
                        {
                            int end = chartHost.StrategyValueSeries.Points.Count + 1;
                            int start = end - 4;
                            if (start < 0)
                                start = 0;
                            rangeSlider.Range = new NRange1DD(start, end);
                            break;
                        }
                    case ChartStage.FullRange:
                        // The Keep stage has no case, so the slider range is left as it was.
                        rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
                        break;
                }

                stopwatch.Stop();
                // A zero average means no time has been recorded yet, so the first elapsed time is
                // stored directly.
                if (Math.Abs(averageElapsedMs) < double.Epsilon)
                    averageElapsedMs = stopwatch.ElapsedMilliseconds;
                else
                    calneVo.Extensions.XAverage(averageElapsedMs, stopwatch.ElapsedMilliseconds, 50);
            }
        }
    }
}
