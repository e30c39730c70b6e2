/*
 * Rebuilds the gamma exposure chart from the cached per-strike exposure values. It places the call
 * wall, put wall and flip lines, then fills four series in ascending strike order: call, negated
 * put, net and running cumulative net. It also derives the x-axis label format and the smallest
 * strike step, and sets which titles are visible. Point updates are suspended while the series are
 * cleared and refilled, and resumed in a finally block even when an exception is logged. A timer
 * callback stops the refresh timer and runs chart initialization on the UI thread.
 */
using calneVo;

using zalneBex;

using elbeRen;

using galdaLio;
using galdaLio.Underlyings;

using beeSettings;

using beeUI;


using DataFeed;
using DataFeed.Symbology;

using IxroLio.GammaExposure.Classes;
using IxroLio.GammaExposure.Resources;
using IxroLio.UI;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace GammaExposureCharts
{
	internal sealed partial class GammaExposureChartControl2 : AbstractPartControl
	{
		private void RefreshChartData(object m, EventArgs am)
		{
			// Stays true only when no strike produces a point, which later makes the status title
			// visible.
			bool flag = true;
			chart.Titles[2].Text = viewModel.ContextMenuItem.Enabled ? CtlStrikes.GetResourceText09() : CtlStrikes.GetResourceText08();
			chart.Titles[3].Text = string.Empty;
			Series callSeries = chart.Series[0];
			Series putSeries = chart.Series[1];
			Series netSeries = chart.Series[2];
			Series cumulativeSeries = chart.Series[3];
			if (callSeries == null || putSeries == null || netSeries == null || cumulativeSeries == null)
			{
				// Returning before the try means finally never resumes updates on series that were
				// never suspended.
				return;
			}
			OptionChainTradingClassExpirySelection selection = viewModel.ExpiryCombo.SelectedItem as OptionChainTradingClassExpirySelection;
			try
			{
				Underlying underlying = strategy?.UserDefinedMainUnderlying;
				double callWall;
				double putWall;
				GammaExposureByStrike.GetCallPutWalls(underlying, selection, out callWall, out putWall);
				// Wall prices that fail the validity check become NaN, and the labels copy the
				// resulting X so they sit with their lines.
				viewModel.UpperLine.X = calneVo.Extensions.IsValidPrice(callWall) ? callWall : double.NaN;
				viewModel.LowerLine.X = calneVo.Extensions.IsValidPrice(putWall) ? putWall : double.NaN;
				CallWallLabel.X = viewModel.UpperLine.X;
				PutWallLabel.X = viewModel.LowerLine.X;
				RefreshChart();
				callSeries.Points.SuspendUpdates();
				putSeries.Points.SuspendUpdates();
				netSeries.Points.SuspendUpdates();
				cumulativeSeries.Points.SuspendUpdates();
				callSeries.Points.Clear();
				putSeries.Points.Clear();
				netSeries.Points.Clear();
				cumulativeSeries.Points.Clear();
				chart.Titles[2].Text = string.Format(CtlStrikes.GetResourceText05(), SelectedTradingClass);
				chart.Titles[3].Text = string.Format(CtlStrikes.GetResourceText01(), lastUpdate.ToString(CtlStrikes.DecodeString(1028762376, null, 3)));
				if (viewModel.Loader != null)
				{
					// With a loader active, the series are left cleared; finally still resumes
					// updates and sets the titles.
					return;
				}
				Underlying mainUnderlying = strategy?.UserDefinedMainUnderlying;
				SymbolSelection symbol = mainUnderlying == null ? null : SyntheticGexEstimator.GetSecuritySymbol(mainUnderlying, '\u0265', 614);
				double cumulative = 0d;
				foreach (KeyValuePair<double, GammaExposureData> item in exposureCache.OrderBy(kv => kv.Key))
				{
					if (item.Value == null)
					{
						continue;
					}
					// Strikes whose call and put are both below double.Epsilon add no points and
					// do not change the cumulative total.
					if (Math.Abs(item.Value.Call) < double.Epsilon && Math.Abs(item.Value.Put) < double.Epsilon)
					{
						continue;
					}
					SetPointTag(callSeries, item.Key, item.Value.Call, symbol);
					// Puts are negated so they plot below zero, while the cumulative series sums
					// net values; nets 5, -2, 4 give 5, 3, 7.
					SetPointTag(putSeries, item.Key, -item.Value.Put, symbol);
					SetPointTag(netSeries, item.Key, item.Value.Net, symbol);
					cumulative += item.Value.Net;
					SetPointTag(cumulativeSeries, item.Key, cumulative, symbol);
					flag = false;
				}
				// Built from every cached key, including strikes skipped above, so the step and
				// range checks cover them too.
				strikeLevels = exposureCache.Keys.OrderBy(k => k).ToList();
				if (strikeLevels.Count > 1)
				{
					int decimals = 0;
					double minStep = double.PositiveInfinity;
					// For strikes 100, 102.5 and 105 both steps are 2.5, so ReferenceStrike is
					// 2.5; if GetDecimalPlaces reports 1 for 102.5, the format becomes "0.0".
					for (int i = 1; i < strikeLevels.Count; i++)
					{
						double strike = strikeLevels[i];
						decimals = Math.Max(CtlViewGammaExposure.GetDecimalPlaces(strike, 981, 903), decimals);
						double step = strike - strikeLevels[i - 1];
						minStep = Math.Min(minStep, step);
					}
					ReferenceStrike = minStep;
					chart.ChartAreas[0].AxisX.LabelStyle.Format = (decimals > 0) ? ("0." + new string('0', decimals)) : "0";
					// The second chart area copies the format so both x axes label strikes the
					// same way.
					chart.ChartAreas[1].AxisX.LabelStyle.Format = chart.ChartAreas[0].AxisX.LabelStyle.Format;
				}
				double flip = ComputeGammaFlip();
				// A non-finite flip becomes NaN, and the spot label follows the flip line.
				viewModel.FlipLine.X = (double.IsNaN(flip) || double.IsInfinity(flip)) ? double.NaN : flip;
				spotLabel.X = viewModel.FlipLine.X;
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				callSeries.Points.ResumeUpdates();
				putSeries.Points.ResumeUpdates();
				netSeries.Points.ResumeUpdates();
				cumulativeSeries.Points.ResumeUpdates();
				SyncAxisRangeFromSlider();
				UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Secondary, true, 0d, true);
				// The status title shows only without a loader, and only when nothing was plotted
				// or the view is dirty with ShowLast enabled.
				chart.Titles[2].Visible = viewModel.Loader == null && (flag || (viewModel.IsDirty && beeSettings.Iceberg.Charts.ShowLast));
				chart.Titles[3].Visible = viewModel.IsDirty && beeSettings.Iceberg.Charts.ShowDateTime;
				if (strategy?.UserDefinedMainUnderlying != null && strikeLevels != null && strikeLevels.Count > 0)
				{
					double last = strategy.UserDefinedMainUnderlying.Last;
					// Warns when the underlying's valid last price lies outside the
					// lowest-to-highest cached strike range.
					if (selection != null && calneVo.Extensions.IsValidPrice(last) && (last < strikeLevels[0] || last > strikeLevels[strikeLevels.Count - 1]))
					{
						DialogHolder dialogHolder = new DialogHolder();
						dialogHolder.closingForm = beeDialogs.ShowTaskMessage(CtlStrikes.GetResourceText12(), CtlStrikes.GetResourceText11(), false, null);
						if (dialogHolder.closingForm != null)
						{
							dialogHolder.closingForm.FormClosed += dialogHolder.OnFormClosed;
						}
					}
				}
			}
		}

		private void ToggleRefreshTimer(object m)
		{
			// Invoke on a disposed control throws, so a late timer tick is dropped here.
			if (IsDisposed)
			{
				return;
			}
			// Change(-1, -1) disables the threading timer so it cannot fire again while the chart
			// is reinitialized.
			viewModel.RefreshTimer?.Change(-1, -1);
			base.Invoke((MethodInvoker)delegate
			{
				InitializeChart();
			});
		}
	}
}
