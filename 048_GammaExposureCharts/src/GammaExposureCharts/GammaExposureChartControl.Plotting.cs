/*
 * Drives the gamma exposure chart. A strategy change is moved to the UI thread and updates the
 * chart titles. Resetting the series disposes any previous calculator and starts a new one, whose
 * Completed event goes to OnGammaCalculated. Plotting copies the per-expiry call and put exposures
 * into expiryStates, then redraws four series in key order, the fourth being a running total of
 * net exposure. DetachGammaWatcher has to run before Mode is replaced so the old calculator stops
 * raising Completed.
 */
using zalneBex;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using IxroLio.GammaExposure.Classes;
using IxroLio.UI;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace GammaExposureCharts
{
	internal sealed partial class GammaExposureChartControl : AbstractPartControl
	{
		private void ApplyStrategyState(StrategyContext strategy)
		{
			{
				if (IsDisposed)
					return;
				if (Disposing)
					return;
				// Off the UI thread the call re-posts itself with BeginInvoke and returns at once,
				// so the new state is applied later.
				if (InvokeRequired)
				{
					BeginInvoke((MethodInvoker)delegate { ApplyStrategyState(strategy); });
					return;
				}
				// Passing the strategy already held returns before InvalidateCanvas, so nothing is
				// redrawn.
				if (strategy == base.Strategy)
					return;
				base.Strategy = strategy;
			}

			if (strategy?.UserDefinedMainUnderlying != null)
			{
				// Because checkEnabled is always true, titles 2 and 3 follow only the two chart
				// settings.
				bool checkEnabled = true;
				view.SignalsMenuItem.Enabled = checkEnabled;
				chart.Titles[2].Visible = checkEnabled && beeSettings.Iceberg.Charts.ShowLast;
				chart.Titles[3].Visible = checkEnabled && beeSettings.Iceberg.Charts.ShowDateTime;

				chart.Titles[1].Text = strategy.UserDefinedMainUnderlying.Name;
				// A full redraw is flagged only when there is an underlying, but the canvas is
				// invalidated either way.
				m_fullRedrawRequired = true;
			}
			InvalidateCanvas();
		}

		private void ResetChartSeries()
		{
			// Detaching first keeps the old calculator's results out of the series cleared below.
			DetachGammaWatcher();

			Series callSeries = chart.Series[0];
			Series putSeries = chart.Series[1];
			Series netSeries = chart.Series[2];
			Series overallExposureSeries = chart.Series[3];

			if (callSeries != null)
				callSeries.Points.Clear();
			if (putSeries != null)
				putSeries.Points.Clear();
			if (netSeries != null)
				netSeries.Points.Clear();
			if (overallExposureSeries != null)
				overallExposureSeries.Points.Clear();

			StrategyContext strategy = base.Strategy;
			Mode = new GammaExposureCalculator(strategy == null ? null : strategy.UserDefinedMainUnderlying, null, GammaExposureCalculator.GexOptions.Add);
			Mode.Completed += OnGammaCalculated;
			// With no strategy or no underlying, the calculation is given NaN as the price.
			Mode.ComputeGamma(strategy?.UserDefinedMainUnderlying?.Last ?? double.NaN);
		}

		private void PlotGammaData(ConcurrentDictionary<OptionChainTradingClassExpirySelection, GammaExposureData> optionChainGammaExposures)
		{
			if (optionChainGammaExposures == null)
				return;
			{
				// Clearing first drops expiries that are missing from the new result.
				expiryStates.Clear();

				foreach (var kvp in optionChainGammaExposures)
				{
					ExpiryRequestState netExposure = new ExpiryRequestState();
					netExposure.CallExposure = kvp.Value.Call;
					netExposure.PutExposure = kvp.Value.Put;

					expiryStates.TryAdd(kvp.Key, netExposure);
				}
			}

			{
				Series callSeries = chart.Series[0];
				Series putSeries = chart.Series[1];
				Series netSeries = chart.Series[2];
				Series overallExposureSeries = chart.Series[3];

				if (callSeries == null || putSeries == null || netSeries == null || overallExposureSeries == null)
					return;

				try
				{
					{
						// Updates are suspended so the chart does not repaint after each point,
						// and the finally block resumes them even after an error.
						callSeries.Points.SuspendUpdates();
						putSeries.Points.SuspendUpdates();
						netSeries.Points.SuspendUpdates();
						overallExposureSeries.Points.SuspendUpdates();
					}

					callSeries.Points.Clear();
					putSeries.Points.Clear();
					netSeries.Points.Clear();
					overallExposureSeries.Points.Clear();

					double overallExposure = 0.0;
					int index = 0;
					foreach (var keyValuePair in expiryStates.OrderBy(kvp => kvp.Key))
					{
						if (keyValuePair.Value != null)
						{
							ApplyPointTooltip(callSeries, keyValuePair.Key, keyValuePair.Value.CallExposure, index);
							// Put exposure is negated so it plots on the opposite side of zero
							// from calls.
							ApplyPointTooltip(putSeries, keyValuePair.Key, -keyValuePair.Value.PutExposure, index);
							ApplyPointTooltip(netSeries, keyValuePair.Key, keyValuePair.Value.NetExposure, index);
							overallExposure += keyValuePair.Value.NetExposure;
							// Nets of 5, -2 and 3 plot as 5, 3 and 6. The index grows only for
							// non-null entries, so x positions stay contiguous.
							ApplyPointTooltip(overallExposureSeries, keyValuePair.Key, overallExposure, index++);
						}
					}
					// A total of 2,500,000 shows as "Overall: 2.50M".
					chart.Titles[4].Text = "Overall: " + ((overallExposure / 1000000.0).ToString("F2") + "M");

					// A total of exactly zero gets NegativeColor.
					chart.Titles[4].ForeColor = overallExposure.CompareTo(0.0) > 0 ? view.PositiveColor : view.NegativeColor;
				}
				catch (Exception ex)
				{
					Logger.Iceberg.Error(ex);
				}
				finally
				{
					{
						callSeries.Points.ResumeUpdates();
						putSeries.Points.ResumeUpdates();
						netSeries.Points.ResumeUpdates();
						overallExposureSeries.Points.ResumeUpdates();
					}

					// These titles are hidden after every plot, whatever the settings.
					chart.Titles[2].Visible = false;
					chart.Titles[3].Visible = false;

					ApplyRangeToAxes();
					beeUI.UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Secondary, true, 0d, true);
				}
			}
		}

		private void DetachGammaWatcher()
		{
			// With no calculator this returns, so repeated calls do nothing.
			if (Mode == null)
				return;
			Mode.Completed -= OnGammaCalculated;
			Mode.Dispose();
			Mode = null;
		}

		public void ClearStatus()
		{
			Label = string.Empty;
		}
	}
}
