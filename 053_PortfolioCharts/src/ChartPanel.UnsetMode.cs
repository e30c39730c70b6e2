/*
 * Rebuilds the portfolio charts from the current strategies. Per-strategy values go into four
 * series with colored axis labels in the first chart area, and their sums go into four total
 * series in the second. The range slider is then resized and repositioned, and the refresh time is
 * folded into averageElapsed. The slider mode is chosen before the series are rebuilt, because
 * FollowEnd compares the slider end with the old point count.
 */
using galdaLio;
using IxroLio.Portfolio.Import;
using IxroLio.UI;
using Nevron.GraphicsCore;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class ChartPanel : AbstractPartControl
	{
		private void UpdateCharts()
		{
			if (this.Context.Portfolio == null || this.Context.Portfolio.Strategies == null)
				return;

			// None leaves the slider range as it is. ShowAll widens it to the full span once after
			// IsEnabled was set. FollowEnd is chosen when the slider end sat at the old point
			// count plus one, so the view keeps tracking the newest points.
			RefreshPhase phase = RefreshPhase.None;
			if (this.Context.IsEnabled)
			{
				phase = RefreshPhase.ShowAll;
			}
			else if ((Int32)Math.Round(this.Context.RangeSlider.Range.End) == this.Context.PrimarySeries.Points.Count + 1)
			{
				phase = RefreshPhase.FollowEnd;
			}

			// Reset here so that ShowAll is used only for the refresh right after IsEnabled is
			// set.
			this.Context.IsEnabled = false;

			Stopwatch stopwatch = new Stopwatch();
			try
			{
				stopwatch.Restart();

				this.ClearSeriesPoints();

				this.chart.ChartAreas[0].AxisX.CustomLabels.Clear();
				this.chart.ChartAreas[1].AxisX.CustomLabels.Clear();

				if (this.Context.Portfolio.Strategies.Count > 0)
				{
					CustomLabel customLabel;
					Double primaryTotal = 0d;
					Double thetaTotal = 0d;
					Double vegaTotal = 0d;
					Double netTotal = 0d;
					Int32 cnt = 0;

					// Strategies are ordered by GetSecondLabel, which fixes their x positions.
					// Null entries and those whose four values are all zero are skipped, so they
					// get neither points nor labels and cnt does not advance.
					foreach (StrategyContext it in this.Context.Portfolio.Strategies.Values.OrderBy(LabelSelectors.Instance.GetSecondLabel))
					{
						if (it == null)
							continue;

						String name = PortfolioViewSettingsPanel.GetSuggestedStrategyName(it, 911, 996) as String;
						Double primary = frmHedgeSettings.GetPrimaryMeasure(it, 684, 720);
						Double theta = BloombergCurrencyForm.GetRiskValue(it, 580, '\u0256');
						Double vega = GallalorImport.GetVegaMeasure(it, 696, '\u02DF');
						Double net = PortfolioCorrelationPanel.GetRealizedVega(it, 153, 211);

						if (Math.Abs(primary) < Double.Epsilon
							&& Math.Abs(theta) < Double.Epsilon
							&& Math.Abs(vega) < Double.Epsilon
							&& Math.Abs(net) < Double.Epsilon)
							continue;

						primaryTotal += primary;
						thetaTotal += theta;
						vegaTotal += vega;
						netTotal += net;

						this.FormatDataPoint(this.Context.PrimarySeries, primary, name);
						this.FormatDataPoint(this.ThetaSeries, theta, name);
						this.FormatDataPoint(this.VegaSeries, vega, name);
						this.FormatDataPoint(this.netSeries, net, name);
						cnt += 1;

						customLabel = new CustomLabel();
						customLabel.ForeColor = ColorReader.ReadColor(it, '\u0355', '\u0361');
						// Each label spans one unit centered on its point's position: the first
						// kept strategy (cnt 1) gets 0.5 to 1.5, and the second gets 1.5 to 2.5.
						customLabel.FromPosition = cnt - 0.5;
						customLabel.ToPosition = cnt + 0.5;
						customLabel.Text = HitTestHelpers.ToLabelChars(name, '\u01FD', 503) as String;
						this.chart.ChartAreas[0].AxisX.CustomLabels.Add(customLabel);
					}

					// The sums are added only once, after the loop, so the second chart area holds
					// one total point per series, labeled across 0.5 to 1.5 below.
					this.FormatDataPoint(this.Context.SecondarySeries, primaryTotal, String.Empty);
					this.FormatDataPoint(this.Context.TertiarySeries, thetaTotal, String.Empty);
					this.FormatDataPoint(this.ReferenceVegaSeries, vegaTotal, String.Empty);
					this.FormatDataPoint(this.rhoSeries, netTotal, String.Empty);

					CustomLabel customLabelTotal = new CustomLabel();
					customLabelTotal.ForeColor = this.Context.StartColor;
					customLabelTotal.FromPosition = 0.5;
					customLabelTotal.ToPosition = 1.5;
					customLabelTotal.Text = PortfolioChartControl2.DecodeString(1773931656, 4, '\u001A', null);
					this.chart.ChartAreas[1].AxisX.CustomLabels.Add(customLabelTotal);

					this.RefreshPrimaryAxis();
					this.RefreshAllAxes();
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.HandleException(frmHedgeSettings.DecodeString(764, 753), ex);
			}
			finally
			{
				// Runs in finally, so series updates resume and the slider is reset even when the
				// refresh throws and the exception is logged.
				this.ResumeSeriesUpdates();

				this.Context.RangeSlider.Minimum = 0d;
				this.Context.RangeSlider.Maximum = this.Context.PrimarySeries.Points.Count + 1;

				switch (phase)
				{
					case RefreshPhase.FollowEnd:
						{
							// Keeps the previous window width and slides it to the new end. For
							// example, a range of 6 to 11 (width 5) with 12 points becomes 8 to
							// 13. It is clamped at 0 when there are fewer points than the width.
							Int32 width = (Int32)Math.Round(this.Context.RangeSlider.Range.End - this.Context.RangeSlider.Range.Begin);
							Int32 end = this.Context.PrimarySeries.Points.Count + 1;
							Int32 begin = end - width;
							if (begin < 0)
								begin = 0;
							this.Context.RangeSlider.Range = new NRange1DD(begin, end);
							break;
						}

					case RefreshPhase.ShowLast:
						{
							Int32 end = this.Context.PrimarySeries.Points.Count + 1;
							Int32 begin = end - 4;
							if (begin < 0)
								begin = 0;
							this.Context.RangeSlider.Range = new NRange1DD(begin, end);
							break;
						}

					case RefreshPhase.ShowAll:
						this.Context.RangeSlider.Range = new NRange1DD(this.Context.RangeSlider.Minimum, this.Context.RangeSlider.Maximum);
						break;
				}

				stopwatch.Stop();

				// A zero average means there is no earlier sample, so the first measurement seeds
				// it directly instead of being blended by XAverage.
				if (Math.Abs(averageElapsed) < Double.Epsilon)
				{
					averageElapsed = stopwatch.ElapsedMilliseconds;
				}
				else
				{
					averageElapsed = calneVo.Extensions.XAverage(averageElapsed, stopwatch.ElapsedMilliseconds, 50);
				}
			}
		}
	}
}
