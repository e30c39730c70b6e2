/*
 * Rebuilds the strategy bar chart from the portfolio. Series and axis labels are cleared first.
 * Each strategy, in description order, adds one bar to four series and a colored axis label, and
 * the four running totals go into the summary series in the second chart area. Afterwards the
 * range slider is sized to the point count plus one and its window is adjusted, and the elapsed
 * time feeds averageElapsedMs.
 */
using System.Diagnostics;
using System.Linq;
using calneVo;
using zalneBex;
using galdaLio;
using IxroLio.Portfolio.Properties;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using DevComponents.DotNetBar;
using System;
using Nevron.GraphicsCore;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class StrategyChartPart : AbstractPartControl
	{
		private void RefreshCharts2()
		{
			if (portfolio == null || portfolio.Strategies == null)
			{
				return;
			}
			// A requested redraw resets the window to the full range. Otherwise the window follows
			// new bars only when its end sat at the old point count plus one, meaning the last bar
			// was visible.
			ChartStage status = ChartStage.None;
			if (canRedraw)
			{
				status = ChartStage.Reset;
			}
			else if ((int)Math.Round(((NRangeSlider)rangeSlider).Range.End) == chartHost.RiskSeries.Points.Count + 1)
			{
				status = ChartStage.Follow;
			}
			// Cleared before the rebuild, so a later call resets the window only if canRedraw is
			// set again.
			canRedraw = false;
			Stopwatch stopwatch = new Stopwatch();
			try
			{
				stopwatch.Start();
				ClearSeriesPoints();
				chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Clear();
				chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Clear();
				if (portfolio.Strategies.Count > 0)
				{
					object obj = null;
					double num = 0.0;
					double num2 = 0.0;
					double num3 = 0.0;
					double num5 = 0.0;
					int num9 = 0;
					// Ordering by FullDescription keeps each strategy at the same bar position
					// between refreshes.
					foreach (StrategyContext strategy in portfolio.Strategies.Values.OrderBy((StrategyContext strategyContext) => strategyContext.FullDescription))
					{
						string fullDescription = strategy.FullDescription;
						// Strategies whose compared values are all zero get no bar, no label and
						// no share of the totals.
						if (Math.Abs(strategy.Ya()) < double.Epsilon && Math.Abs(strategy.MaxRisk) < double.Epsilon && Math.Abs(strategy.ProfitTargetValue) < double.Epsilon && Math.Abs(strategy.Ya()) < double.Epsilon && Math.Abs(strategy.oac()) < double.Epsilon)
						{
							continue;
						}
						double item = strategy.MaxRisk;
						double item2 = strategy.ProfitTargetValue;
						double item3 = strategy.Ya();
						double item4 = strategy.oac();
						num += item;
						num2 += item2;
						num3 += item3;
						num5 += item4;
						FormatDataPoint(chartHost.RiskSeries, item, fullDescription);
						FormatDataPoint(PrimarySeries, item2, fullDescription);
						FormatDataPoint(ResultSeries, item3, fullDescription);
						FormatDataPoint(chartHost.MarginDetailSeries, item4, fullDescription);
						// num9 is the bar position counted from 1, so each label spans num9 ± 0.5
						// and centers on its bar. For example, the third bar's label spans 2.5 to
						// 3.5.
						num9++;
						obj = new CustomLabel
						{
							ForeColor = strategy.Color,
							FromPosition = (num9 - 0.5),
							ToPosition = (num9 + 0.5)
						};
						(obj as CustomLabel).Text = fullDescription;
						(obj as CustomLabel).ToolTip = fullDescription;
						chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Add(obj as CustomLabel);
					}
					FormatDataPoint(TotalSeries, num, string.Empty);
					FormatDataPoint(chartHost.TargetTotalSeries, num2, string.Empty);
					FormatDataPoint(chartHost.ResultTotalSeries, num3, string.Empty);
					FormatDataPoint(MarginSeries, num5, string.Empty);
					obj = new CustomLabel
					{
						ForeColor = chartHost.SummaryColor,
						FromPosition = 0.5,
						ToPosition = 1.5
					};
					(obj as CustomLabel).Text = "Summary";
					// The second area holds the single summary bar at position 1.
					chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Add((CustomLabel)obj);
					UpdateAxisRange();
					UpdateAxisLabels();
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				// Runs even after a logged exception, so the slider always matches the points
				// actually added.
				ResumeSeriesUpdates();
				((NRangeSlider)rangeSlider).Minimum = 0.0;
				((NRangeSlider)rangeSlider).Maximum = chartHost.RiskSeries.Points.Count + 1;
				switch (status)
				{
				case ChartStage.Follow:
				{
					// Follow keeps the window width and moves it to the right end. For example,
					// range 3–8 (width 5) with 10 points becomes 6–11.
					int num14 = (int)Math.Round(((NRangeSlider)rangeSlider).Range.End - ((NRangeSlider)rangeSlider).Range.Begin);
					int num15 = chartHost.RiskSeries.Points.Count + 1 - num14;
					if (num15 < 0)
					{
						num15 = 0;
					}
					((NRangeSlider)rangeSlider).Range = new NRange1DD(num15, chartHost.RiskSeries.Points.Count + 1);
					break;
				}
				case ChartStage.Latest:
				{
					int num16 = chartHost.RiskSeries.Points.Count + 1 - 4;
					if (num16 < 0)
					{
						num16 = 0;
					}
					((NRangeSlider)rangeSlider).Range = new NRange1DD(num16, chartHost.RiskSeries.Points.Count + 1);
					break;
				}
				case ChartStage.Reset:
					((NRangeSlider)rangeSlider).Range = new NRange1DD(((NRangeSlider)rangeSlider).Minimum, ((NRangeSlider)rangeSlider).Maximum);
					break;
				}
				stopwatch.Stop();
				// A zero average means no earlier measurement, so the first timing is stored
				// directly.
				if (Math.Abs(averageElapsedMs) < double.Epsilon)
				{
					averageElapsedMs = stopwatch.ElapsedMilliseconds;
				}
				else
				{
					Extensions.XAverage(averageElapsedMs, stopwatch.ElapsedMilliseconds, 50);
				}
			}
		}
	}
}
