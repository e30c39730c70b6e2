/*
 * Rebuilds the portfolio bar chart from the current strategies and then repositions the range
 * slider. PopulateSeries picks a slider mode from the state of the previous build, clears and
 * suspends every series, and adds one bar per strategy to four series plus one total bar per
 * series. It then resumes updates and resets the slider in a finally block, so both happen even on
 * an early return or an exception. ApplyRedrawMode sets the chart's second title and sets
 * m_fullRedrawRequired when the label style changes.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

using IxroLio.UI;

using zalneBex;

using galdaLio;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;


namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl : AbstractPartControl
	{
		#region Bar (CustomLabel) Update

		private void PopulateSeries()
		{
			if (portfolio == null || portfolio.Strategies == null)
			{
				return;
			}

			// The mode must be chosen before the series are cleared, because FollowEnd compares
			// against the previous point count. For example, with 10 old points and a slider end
			// rounding to 11, the slider follows the end. KeepRange has no case below, so the
			// range is left as it is.
			SliderMode sliderMode = SliderMode.KeepRange;

			if (isDirty)
			{
				sliderMode = SliderMode.FullRange;
			}
			else if ((Int32) PayoffSettingsPanel.RoundValue(chartHost.Slider.Range.End, '\u0355', 802) == primarySeries.Points.Count + 1)
			{
				sliderMode = SliderMode.FollowEnd;
			}

			isDirty = false;

			Stopwatch stopwatch = new Stopwatch();

			try
			{
				stopwatch.Start();

				// Suspends updates on every series. The matching ResumeSeriesUpdates call runs in
				// finally, including after the early return just below.
				ClearSeriesPoints();

				chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Clear();
				chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Clear();

				// On this return the finally block still runs, so the slider maximum becomes 1,
				// because the point count is 0.
				if (portfolio.Strategies.Count <= 0)
				{
					return;
				}

				double firstTotal = default;
				double secondTotal = default;
				double thirdTotal = default;
				double fourthTotal = default;

				var position = 0;

				// Ordering by Name keeps the bar order stable between rebuilds.
				foreach (StrategyContext strategyContext in portfolio.Strategies.Values.OrderBy(x => x.Name))
				{
					if (strategyContext == null)
					{
						continue;
					}

					string label = StrategyHedgeForm.GetDisplayName(strategyContext, '=', 3) as string;

					double firstValue = PortfolioSettingsControl3.SelectGreekValue(strategyContext, 245, 231) + AxisHelper.GetBaseValue(strategyContext, '\u0315', 862);
					double secondValue = PortfolioSettingsControl4.GetUnrealizedTheta(strategyContext, 158, 178) + PortfolioSettingsControl3.SelectGreekValue(strategyContext, 954, 939);
					double thirdValue = TextBuilder.GetBaseValue(strategyContext, 397, '\u01E5') + IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetExtraValue(strategyContext, 930, '\u0385');
					double fourthValue = PortfolioSettingsControl3.SelectGreekValue(strategyContext, 93, 78) + StrategyHedgeForm.GetRiskValue(strategyContext, 297, 278);

					// A strategy whose four values are all within double.Epsilon of zero gets no
					// bars and no label, and it does not advance position.
					if (System.Math.Abs(firstValue) < double.Epsilon
						&& System.Math.Abs(secondValue) < double.Epsilon
						&& System.Math.Abs(thirdValue) < double.Epsilon
						&& System.Math.Abs(fourthValue) < double.Epsilon)
					{
						continue;
					}

					firstTotal += firstValue;
					secondTotal += secondValue;
					thirdTotal += thirdValue;
					fourthTotal += fourthValue;

					addDataPoint(primarySeries, firstValue, label);
					addDataPoint(secondarySeries, secondValue, label);
					addDataPoint(chartHost.ThirdSeries, thirdValue, label);
					addDataPoint(tertiarySeries, fourthValue, label);

					// Position is advanced before the label is built, so the nth kept strategy's
					// label spans n-0.5 to n+0.5. The first label spans 0.5 to 1.5.
					++position;

					CustomLabel customLabel = new CustomLabel()
					{
						ForeColor = GetContextColor(strategyContext, 185, '\u00AF'),
						FromPosition = position - 0.5,
						ToPosition = position + 0.5,
						Text = frmHedgeSettings.FormatLabelText(label, 597, 542)
					};

					chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Add(customLabel);
				}

				// The totals are added even if every strategy was skipped, in which case they are
				// zero.
				addDataPoint(chartHost.PrimaryTotalSeries, firstTotal, string.Empty);
				addDataPoint(chartHost.SecondaryTotalSeries, secondTotal, string.Empty);
				addDataPoint(TotalSeries, thirdTotal, string.Empty);
				addDataPoint(chartHost.TertiaryTotalSeries, fourthTotal, string.Empty);

				// This label spans 0.5 to 1.5 and covers the single total point in the second
				// chart area.
				CustomLabel totalLabel = new CustomLabel()
				{
					ForeColor = borderColor,
					FromPosition = 0.5,
					ToPosition = 1.5,
					Text = IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 8, 375084395, null)
				};

				chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Add(totalLabel);

				UpdateYAxisScale();
				UpdateSecondaryAxisScale();
			}
			catch (Exception exception)
			{
				Logger.Error("Getting Portfolio Greek Values", exception);
			}
			finally
			{
				ResumeSeriesUpdates();

				chartHost.Slider.Minimum = 0;

				// The maximum is the point count plus one, matching the upper bound the slider
				// modes use.
				chartHost.Slider.Maximum = primarySeries.Points.Count + 1;

				Int32 from;
				Int32 to;

				switch (sliderMode)
				{
					case SliderMode.FollowEnd:
						// FollowEnd keeps the old width and slides it to the new end. For example,
						// range 6..11 gives width 5; with 12 points, to is 13 and from is 8. A
						// negative from is clamped to 0.
						Int32 width = (Int32) System.Math.Round(chartHost.Slider.Range.End - chartHost.Slider.Range.Begin);

						to = primarySeries.Points.Count + 1;

						from = to - width;

						if (from < 0)
						{
							from = 0;
						}

						chartHost.Slider.Range = new Nevron.GraphicsCore.NRange1DD((double) from, (double) to);
						break;
					case SliderMode.LastPoints:
						to = primarySeries.Points.Count + 1;

						from = to - 4;

						if (from < 0)
						{
							from = 0;
						}

						chartHost.Slider.Range = new Nevron.GraphicsCore.NRange1DD((double) from, (double) to);
						break;
					case SliderMode.FullRange:
						chartHost.Slider.Range = new Nevron.GraphicsCore.NRange1DD(chartHost.Slider.Minimum, chartHost.Slider.Maximum);
						break;
				}

				stopwatch.Stop();

				// The first timing is stored directly. Later timings are combined with the running
				// value through XAverage.
				if (System.Math.Abs(averageElapsedMs) < double.Epsilon)
				{
					averageElapsedMs = stopwatch.ElapsedMilliseconds;
				}
				else
				{
					averageElapsedMs = calneVo.Extensions.XAverage(averageElapsedMs, (double) stopwatch.ElapsedMilliseconds, 50);
				}
			}
		}

		private void ClearSeriesPoints()
		{
			// Null entries are skipped, which matches the skipping in ResumeSeriesUpdates.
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

		#endregion Bar (CustomLabel) Update

		#region Charts Color Settings

		private void ApplyRedrawMode(LabelStyleSet labelStyle)
		{
			// The title is rewritten on every call for these three styles. Any other style leaves
			// the title unchanged.
			switch (labelStyle)
			{
				case LabelStyleSet.Distribution:
					chartHost.Chart.Titles[1].Text = ctlGreeksHistogram.RelativeGreekTitle();
					break;
				case LabelStyleSet.Call:
					chartHost.Chart.Titles[1].Text = ctlGreeksHistogram.DivGreekTitle();
					break;
				case LabelStyleSet.Put:
					chartHost.Chart.Titles[1].Text = ctlGreeksHistogram.MultiGreekTitle();
					break;
			}

			// A full redraw is flagged only when the style actually changes.
			if (labelStyle == labelStyles)
			{
				return;
			}

			labelStyles = labelStyle;

			m_fullRedrawRequired = true;
		}

		#endregion Charts Color Settings
	}
}
