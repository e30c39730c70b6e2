/*
 * Rebuilds the chart from the current portfolio, with one bar per strategy in each of four series
 * plus a total bar per series, then repositions the range slider and updates a running average of
 * the rebuild time. The slider mode is chosen before any points are cleared, because one test
 * compares against the old point count. The try block clears the series and labels, adds points
 * and sums the totals, then rescales the axes. The finally block always resumes series updates,
 * sets the slider and records the timing, even after a logged exception.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl : AbstractPartControl
	{
		/// <summary>
		/// Returns early when there is no portfolio or strategy map; isDirty then stays set for a
		/// later call.
		/// </summary>
		private void OnPortfolioChanged()
		{
			if (portfolio == null)
			{
				return;
			}
			if (portfolio.Strategies == null)
			{
				return;
			}
			SliderMode sliderMode = SliderMode.KeepRange;
			// A dirty chart shows everything. Otherwise, if the slider's end sits at the old point
			// count plus one (the right edge), the view keeps following the end.
			if (isDirty)
			{
				sliderMode = SliderMode.ShowAll;
			}
			else if ((int)GridAccessor.RoundValue(chartHost.RangeSlider.Range.End, '\u01C6', 433) == primarySeries.Points.Count + 1)
			{
				sliderMode = SliderMode.FollowEnd;
			}
			// Cleared before the try, so even a failed rebuild resets the flag.
			isDirty = false;
			Stopwatch stopwatch = new Stopwatch();
			try
			{
				stopwatch.Restart();
				ClearSeriesPoints();
				chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Clear();
				chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Clear();
				if (portfolio.Strategies.Count > 0)
				{
					double num = 0.0;
					double num2 = 0.0;
					double num3 = 0.0;
					double num4 = 0.0;
					int position = 0;
					// Ordering by Code keeps each strategy at a stable x position between
					// rebuilds; null entries are skipped.
					foreach (StrategyContext strategy in portfolio.Strategies.Values.OrderBy((StrategyContext x) => x.Code))
					{
						if (strategy == null)
						{
							continue;
						}
						string name = StrategyHedgeForm.GetDisplayName(strategy, '\u01A8', 406) as string;
						// A strategy is dropped only when all five rounded values are below
						// double.Epsilon, which includes zero and negative values.
						if (PortfolioAnalysisControl2.ApplyRounding(StrategyHedgeForm.GetRiskValue(strategy, 479, 415), 81, '^') < double.Epsilon
							&& PortfolioAnalysisControl2.ApplyRounding(PortfolioSettingsControl3.SelectGreekValue(strategy, 214, 196), 387, '\u018C') < double.Epsilon
							&& PortfolioAnalysisControl2.ApplyRounding(PortfolioSettingsControl4.GetUnrealizedTheta(strategy, 86, 122), 488, '\u01E7') < double.Epsilon
							&& PortfolioAnalysisControl2.ApplyRounding(TextBuilder.GetStrategyExposure(strategy, 514, '\u026A'), 951, '\u03B8') < double.Epsilon
							&& PortfolioAnalysisControl2.ApplyRounding(PortfolioSettingsControl3.SelectGreekValue(strategy, 954, 937), 595, '\u025C') < double.Epsilon)
						{
							continue;
						}
						double primaryValue = PortfolioSettingsControl3.SelectGreekValue(strategy, 809, 827);
						double secondaryValue = PortfolioSettingsControl4.GetUnrealizedTheta(strategy, 122, 86);
						double exposureValue = TextBuilder.GetStrategyExposure(strategy, 192, '\u00A8');
						double tertiaryValue = PortfolioSettingsControl3.SelectGreekValue(strategy, 90, 73);
						// Totals add the unrounded values, not the rounded ones used in the filter
						// above.
						num += primaryValue;
						num2 += secondaryValue;
						num3 += exposureValue;
						num4 += tertiaryValue;
						SetSeriesValue(primarySeries, primaryValue, name);
						SetSeriesValue(secondarySeries, secondaryValue, name);
						SetSeriesValue(chartHost.FourthSeries, exposureValue, name);
						SetSeriesValue(tertiarySeries, tertiaryValue, name);
						// Incremented only for kept strategies, so the k-th kept strategy's label
						// spans k-0.5 to k+0.5; the second spans 1.5 to 2.5.
						position++;
						CustomLabel customLabel = new CustomLabel();
						customLabel.ForeColor = GetContextColor(strategy, 364, '\u017A');
						customLabel.FromPosition = position - 0.5;
						customLabel.ToPosition = position + 0.5;
						customLabel.Text = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetLabelText(name, 487, 428) as string;
						chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Add(customLabel);
					}
					SetSeriesValue(chartHost.PrimaryTotalSeries, num, string.Empty);
					SetSeriesValue(chartHost.SecondaryTotalSeries, num2, string.Empty);
					SetSeriesValue(TotalSeries, num3, string.Empty);
					SetSeriesValue(chartHost.TertiaryTotalSeries, num4, string.Empty);
					// The totals area has a single point, so its label spans 0.5 to 1.5 around
					// x=1.
					CustomLabel totalLabel = new CustomLabel();
					totalLabel.ForeColor = borderColor;
					totalLabel.FromPosition = 0.5;
					totalLabel.ToPosition = 1.5;
					totalLabel.Text = IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 5, 375084390, null);
					chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Add(totalLabel);
					UpdateYAxisScale();
					UpdateSecondaryAxisScale();
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and swallowed; the finally block still runs.
				OptionPanelState.LogError(IxroLio.Portfolio.Resources.Controls.Simulation.GetLogger('\u0234', 590), ex, 389, 390);
			}
			finally
			{
				ResumeSeriesUpdates();
				NRangeSlider slider = chartHost.RangeSlider;
				slider.Minimum = 0.0;
				// The maximum is one past the last point, which matches the right-edge test used
				// to pick FollowEnd.
				slider.Maximum = primarySeries.Points.Count + 1;
				// KeepRange has no case, so the slider range is left unchanged.
				switch (sliderMode)
				{
				case SliderMode.FollowEnd:
				{
					// Keeps the old width and moves the window to the new end; with range 3 to 8
					// and 10 points, end is 11 and begin is 6.
					int width = (int)Math.Round(slider.Range.End - slider.Range.Begin);
					int end = primarySeries.Points.Count + 1;
					int begin = end - width;
					if (begin < 0)
					{
						begin = 0;
					}
					slider.Range = new NRange1DD(begin, end);
					break;
				}
				case SliderMode.ShowLast:
				{
					int end = primarySeries.Points.Count + 1;
					// Shows a window four wide ending at the edge; with 2 points, end is 3 and
					// begin is clamped from -1 to 0.
					int begin = end - 4;
					if (begin < 0)
					{
						begin = 0;
					}
					slider.Range = new NRange1DD(begin, end);
					break;
				}
				case SliderMode.ShowAll:
					slider.Range = new NRange1DD(slider.Minimum, slider.Maximum);
					break;
				}
				stopwatch.Stop();
				// The first measurement seeds the average, and later ones are blended in through
				// XAverage.
				if (Math.Abs(averageElapsedMs) < double.Epsilon)
				{
					averageElapsedMs = stopwatch.ElapsedMilliseconds;
				}
				else
				{
					averageElapsedMs = calneVo.Extensions.XAverage(averageElapsedMs, stopwatch.ElapsedMilliseconds, 50);
				}
			}
		}
	}
}
