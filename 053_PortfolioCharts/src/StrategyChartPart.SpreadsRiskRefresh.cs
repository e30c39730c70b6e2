/*
 * Rebuilds the strategy histogram from the portfolio's strategies, plotting each strategy's four
 * combined greek values and a totals column. RefreshCharts clears every series under suspended
 * updates, refills them in name order, labels the axes, and always resumes updates and re-fits the
 * range slider in its finally block. It decides beforehand whether the slider should show
 * everything, stay pinned to the right edge, or keep its range. ApplyRedrawKind updates the chart
 * subtitle and flags a full redraw only when the view mode changes.
 */
namespace PortfolioCharts
{
	using calneVo;
	using zalneBex;
	using galdaLio;
	using IxroLio.Portfolio.Properties;
	using IxroLio.Portfolio.Resources.Controls;
	using IxroLio.UI;
	using Nevron.GraphicsCore;
	using System;
	using System.Diagnostics;
	using System.Linq;
	using System.Windows.Forms.DataVisualization.Charting;
	using Series = System.Windows.Forms.DataVisualization.Charting.Series;
	using NRange1DD = global::Nevron.GraphicsCore.NRange1DD;

	internal sealed partial class StrategyChartPart : AbstractPartControl
	{
		#region operation

		private void RefreshCharts()
		{
			if (portfolio == null || portfolio.Strategies == null)
				return;

			// The stage is chosen before the points are cleared, so the slider check compares
			// against the old point count. If the slider's end sat at count + 1, the view keeps
			// following the right edge after the rebuild.
			var stage = ChartStage.Unchanged;

			if (canRedraw)
				stage = ChartStage.ShowAll;
			else if ((int)Math.Round(rangeSlider.Range.End) == chartHost.StrategySeries.Points.Count + 1)
				stage = ChartStage.FollowEnd;

			// Reset so that only the first refresh after a redraw request widens the slider to the
			// full range.
			canRedraw = false;
			var stopwatch = new Stopwatch();

			try
			{
				stopwatch.Start();

				// This suspends updates on every series; the finally block must resume them, which
				// it also does after the early return below.
				ClearSeriesPoints();

				chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Clear();
				chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Clear();

				if (portfolio.Strategies.Count <= 0)
					return;

				CustomLabel label = null;
				double totalDelta = 0d, totalGamma = 0d, totalVega = 0d, totalCarry = 0d;
				int index = 0;

				var strategies = portfolio.Strategies.Values
					.OrderBy(x => x.Name);

				foreach (var strategy in strategies)
				{
					if (strategy == null)
						continue;

					string name = strategy.Name;

					double delta = strategy.Greeks.Delta + strategy.MktGreeksEffect.Delta,
						gamma = strategy.Greeks.Gamma + strategy.MktGreeksEffect.Gamma,
						vega = strategy.Greeks.Vega + strategy.MktGreeksEffect.Vega,
						carry = strategy.Greeks.Carry + strategy.MktGreeksEffect.Carry;

					// Math.Abs(x) < double.Epsilon holds only for zero, so a strategy is skipped
					// only when all four values are exactly zero. It then gets no point and no
					// label and adds nothing to the totals.
					if (Math.Abs(delta) < double.Epsilon
						&& Math.Abs(gamma) < double.Epsilon
						&& Math.Abs(vega) < double.Epsilon
						&& Math.Abs(carry) < double.Epsilon)
						continue;

					totalDelta += delta;
					totalGamma += gamma;
					totalVega += vega;
					totalCarry += carry;

					FormatDataPoint(chartHost.StrategySeries, delta, name);
					FormatDataPoint(PrimarySeries, gamma, name);
					FormatDataPoint(ResultSeries, vega, name);
					FormatDataPoint(chartHost.StrategyMarginSeries, carry, name);
					// Index is incremented before the label is built, so the first plotted
					// strategy's label spans 0.5 to 1.5, centred on x = 1.
					index++;

					label = new CustomLabel();
					label.ForeColor = strategy.Color;
					label.FromPosition = index - 0.5;
					label.ToPosition = index + 0.5;
					label.Text = name.Trim();

					chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Add(label);
				}

				FormatDataPoint(TotalSeries, totalDelta, string.Empty);
				FormatDataPoint(chartHost.TotalPrimarySeries, totalGamma, string.Empty);

				FormatDataPoint(chartHost.TotalResultSeries, totalVega, string.Empty);
				FormatDataPoint(MarginSeries, totalCarry, string.Empty);

				// The totals column has a single point, so its label in the second chart area
				// spans 0.5 to 1.5.
				label = new CustomLabel();
				label.ForeColor = chartHost.TotalLabelColor;
				label.FromPosition = 0.5;
				label.ToPosition = 1.5;
				label.Text = Resources.TotalsLabel;

				chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Add(label);

				UpdateAxisRange();
				UpdateAxisLabels();
			}
			catch (Exception ex)
			{
				Logger.Instance.Error(ex);
			}
			finally
			{
				ResumeSeriesUpdates();

				rangeSlider.Minimum = 0d;
				// The maximum is one past the last strategy slot: with 8 points, the slider runs
				// from 0 to 9.
				rangeSlider.Maximum = chartHost.StrategySeries.Points.Count + 1;

				switch (stage)
				{
					case ChartStage.FollowEnd:
						{
							// This keeps the previous window width at the new right edge. For a
							// range of 2 to 6 with 8 points, the width is 4, the end is 9 and the
							// begin is 5.
							int width = (int)Math.Round(rangeSlider.Range.End - rangeSlider.Range.Begin);
							int end = chartHost.StrategySeries.Points.Count + 1;
							int begin = end - width;

							if (begin < 0)
								begin = 0;

							rangeSlider.Range = new NRange1DD(begin, end);
							break;
						}
					case ChartStage.LastPoints:
						{
							int end = chartHost.StrategySeries.Points.Count + 1;
							int begin = end - 4;

							if (begin < 0)
								begin = 0;

							rangeSlider.Range = new NRange1DD(begin, end);
							break;
						}
					case ChartStage.ShowAll:
						rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
						break;
				}

				stopwatch.Stop();

				// averageElapsedMs is zero until the first refresh has been timed, so that first
				// measurement seeds it directly.
				if (Math.Abs(averageElapsedMs) < double.Epsilon)
					averageElapsedMs = stopwatch.ElapsedMilliseconds;
				else
					calneVo.Extensions.XAverage(averageElapsedMs, stopwatch.ElapsedMilliseconds, 50);
			}
		}

		private void ApplyRedrawKind(ChartViewMode mode)
		{
			switch (mode)
			{
				case ChartViewMode.Standard:
					chartHost.Chart.Titles[1].Text = ctlGreeksHistogram.StandardTitle;
					break;
				case ChartViewMode.Cash:
					chartHost.Chart.Titles[1].Text = ctlGreeksHistogram.CashTitle;
					break;
				case ChartViewMode.Normalized:
					chartHost.Chart.Titles[1].Text = ctlGreeksHistogram.NormalizedTitle;
					break;
			}

			// The title is set on every call, but a full redraw is requested only when the mode
			// differs from the last one applied.
			if (mode == lastRedrawKind)
				return;

			lastRedrawKind = mode;

			m_fullRedrawRequired = true;
		}

		private void ClearSeriesPoints()
		{
			foreach (Series series in chartHost.Chart.Series)
			{
				series.Points.SuspendUpdates();

				series.Points.Clear();
			}
		}

		private void ResumeSeriesUpdates()
		{
			foreach (Series series in chartHost.Chart.Series)
			{
				series.Points.ResumeUpdates();
			}
		}

		#endregion operation
	}
}
