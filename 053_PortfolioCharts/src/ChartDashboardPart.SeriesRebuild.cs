/*
 * Keeps the chart's line series in step with the portfolio's securities, and handles the chart's
 * wheel zoom, focus and mouse-down state. RebuildSeries reuses a series whose Tag is a
 * still-present Security, removes the rest, then adds one series per uncovered security.
 * ClearSeriesPoints suspends point updates that ResumeSeriesUpdates later resumes, so the two
 * should be called as a pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
	internal sealed partial class ChartDashboardPart : AbstractPartControl
	{
		private void RebuildSeries()
		{
			PortfolioData portfolio = chartState.Portfolio;
			if (portfolio == null)
			{
				return;
			}
			// Each security matched to an existing series is removed from this list, so what
			// remains after the loop needs a new series.
			List<StrategyContext> strategies = chartState.Portfolio.Strategies.Values.ToList();
			List<Security> securities = CollectSecurities(strategies);
			List<Series> obsoleteSeries = new List<Series>();
			foreach (Series series in chart.Series)
			{
				if (series == null)
				{
					continue;
				}
				// Series without a Security tag are treated as obsolete; if two series share one
				// security, only the first match is kept.
				Security security = series.Tag as Security;
				if (security == null)
				{
					obsoleteSeries.Add(series);
					continue;
				}
				if (securities.Contains(security))
				{
					securities.Remove(security);
				}
				else
				{
					obsoleteSeries.Add(series);
				}
			}
			// Removal is deferred so chart.Series is not modified while it is being enumerated.
			foreach (Series series in obsoleteSeries)
			{
				chart.Series.Remove(series);
			}
			foreach (Security security in securities)
			{
				if (security == null || security.Strategy == null)
				{
					continue;
				}
				System.Drawing.Color color = ChartPartControl.GetContextColor(security.Strategy, 52, '"');
				Series series = new Series();
				series.ChartType = SeriesChartType.Line;
				PortfolioChartControl2.SetPointColor<DataPointCustomProperties>(series, color, 'ˮ', 745);
				DoubleComparer.SetBorderColor<DataPointCustomProperties>(series, color, 'ȓ', 'ɗ');
				ctlViewHistoryMesh.SetBorderWidth<DataPointCustomProperties>(series, 2, '»', 148);
				series.BorderDashStyle = ChartDashStyle.Solid;
				// The trailing Guid keeps names unique even when strategy and security repeat.
				series.Name = string.Concat(
					TextBuilder.GetName(security.Strategy, 635, 'ȏ'),
					frmHedgeSettings.Ⴓ(634196609, 7, 9, 12),
					CsvImport.Ⴍ(security, 586, 607),
					frmHedgeSettings.Ⴓ(634196611, 5, 7, 12),
					Guid.NewGuid().ToString());
				series.LegendText = security.Name;
				series.YAxisType = AxisType.Secondary;
				// New series start hidden when their strategy is disabled in the portfolio.
				series.Enabled = !chartState.Portfolio.IsStrategyDisabled(security.Strategy);
				series.Tag = security;
				chart.Series.Insert(0, series);
			}
		}

		private void ClearSeriesPoints()
		{
			if (chart == null)
			{
				return;
			}
			foreach (Series series in chart.Series)
			{
				if (series != null)
				{
					// Updates stay suspended until ResumeSeriesUpdates runs.
					series.Points.SuspendUpdates();
					series.Points.Clear();
				}
			}
		}

		private void ResumeSeriesUpdates()
		{
			try
			{
				if (chart == null)
				{
					return;
				}
				foreach (Series series in chart.Series)
				{
					if (series != null)
					{
						series.Points.ResumeUpdates();
					}
				}
			}
			catch (Exception ex)
			{
				// Failures while resuming are logged, not rethrown.
				Logger.Iceberg.Error(ex);
			}
		}

		private void OnChartMouseWheel(object sender, MouseEventArgs e)
		{
			double delta = e.Delta / 120d;
			// Each notch moves both bounds inward by a fiftieth of the range: 0..100 with Delta
			// 120 becomes 2..98; negative Delta widens it.
			double step = (axisMaximum - axisMinimum) * delta / 50d;
			double newMinimum = axisMinimum + step;
			double newMaximum = axisMaximum - step;
			// Rejects a step that would collapse or invert the range.
			if (!(newMinimum >= newMaximum))
			{
				axisMinimum = newMinimum;
				axisMaximum = newMaximum;
			}
		}

		private void ResetFocusedControl(object sender, EventArgs e)
		{
			// -1 clears the current selection.
			chartState.SelectedIndex = -1;
			if (focusedControl != null)
			{
				focusedControl.Focus();
			}
		}

		private void UpdateFocusedControl(object sender, EventArgs e)
		{
			focusedControl = null;
			// Focus is only captured while this control's form is active.
			if (Form.ActiveForm != FindForm())
			{
				return;
			}
			IntPtr handle = GetFocus();
			if (handle != IntPtr.Zero)
			{
				// Can be null when the focused window is not a managed control.
				focusedControl = Control.FromHandle(handle);
			}
			chart.Focus();
		}

		private void OnChartMouseDown(object sender, MouseEventArgs e)
		{
			chartState.Loaded = false;
			// -1 and NaN mark the drag start, last axis maximum and scale as unset.
			dragStartX = -1;
			lastAxisMaximum = double.NaN;
			chartState.Scale = double.NaN;
		}
	}
}
