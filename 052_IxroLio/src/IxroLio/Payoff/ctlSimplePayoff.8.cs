/*
 * Rebuilds the whole payoff chart from the current strategy and its computed payoff data. The
 * redraw runs only on the GUI thread and only when the control is live, redraw is not suspended,
 * and the strategy, its template and the payoff data all exist. It first validates the visible X
 * range and the Y value range. It then refills every main series, keeping each one's updates
 * suspended until all are filled. Next it shows or hides the level, range, hedge, excursion and
 * trigger lines and keeps one chart series per traded leg. Completion is always signalled from the
 * finally block once the main work has started.
 */
namespace IxroLio.Payoff;

using calneVo;
using zalneBex;
using galdaLio;
using beeUI;

using IxroLio.UI;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;

public partial class ctlSimplePayoff : AbstractPartControl
{
	/// <summary>
	/// Guard failures before the try block return without clearing or setting m_fullRedrawDone and
	/// without firing the after-redraw event. Returns inside the try still pass through the finally
	/// block, so they mark the redraw done and fire the event.
	/// </summary>
	protected override void INT_FullRedraw()
	{
		if (IsDisposed)
			return;
		if (Disposing)
			return;
		if (m_redrawSuspended.Value)
			return;

		// Chart objects are only touched on the thread that owns the control; from any other
		// thread a message is posted to the control's window handle and the call returns at once.
		if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
		{
			NativeMethods.PostMessage(HWND, 1027u, IntPtr.Zero, IntPtr.Zero);
			return;
		}

		if (strategy == null)
			return;
		if (strategy.PayoffTemplate == null)
			return;
		if (payoffData == null)
			return;

		var sw = new Stopwatch();
		sw.Start();
		try
		{
			// Cleared at the start and set again only in the finally block, so observers can tell
			// a redraw is in progress.
			m_fullRedrawDone.Value = false;

			// info bar
			var hasClosedPnL = Math.Abs(strategy.ClosedPnL) > double.Epsilon;
			if (strategy.PayoffTemplate.InfoBar == PayoffChartTemplate.InfoBarData.Default)
			{
				bc.InfoLabel.Text = hasClosedPnL ? Resources.ctlSimplePayoff.ClosedPnLText() : Resources.ctlSimplePayoff.OpenPnLText();
				var currentToolTip = bc.ToolTip.GetToolTip(bc.InfoLabel);
				var toolTip = hasClosedPnL
					? StrategyContext.PropertiesTooltips[StrategyContext.Properties.ClosedPnL]
					: StrategyContext.PropertiesTooltips[StrategyContext.Properties.OpenPnL];
				if (currentToolTip != toolTip)
				{
					bc.ToolTip.SetToolTip(bc.InfoLabel, toolTip);
					bc.ToolTip.SetToolTip(infoIcon, toolTip);
				}
			}

			// titles
			var hasCommissions = Math.Abs(strategy.Commissions) > double.Epsilon;
			bc.Chart.Titles[1].Text = strategy.Underlying != null ? strategy.Underlying.Symbol : string.Empty;
			bc.Chart.Titles[1].Visible = !string.IsNullOrEmpty(bc.Chart.Titles[1].Text);
			bc.Chart.Titles[4].Visible = hasCommissions;

			var xLabelFormat = payoffData.GetXLabelFormat();
			var yLabelFormat = payoffData.GetYLabelFormat();
			var valueUnit = payoffData.GetValueUnit();
			var currentPoint = payoffData.GetCurrentPoint();
			var theoreticalPoint = payoffData.GetTheoreticalPoint();

			// visible range
			var xMin = bc.XMin;
			var xMax = bc.XMax;
			// The extent helper may adjust the bounds through the ref parameters. A false result,
			// a NaN, a bound at or below zero, or an empty width aborts the redraw with every
			// series left unchanged.
			if (!GetXAxisExtent(ref xMin, ref xMax, false))
				return;
			if (double.IsNaN(xMin) || double.IsNaN(xMax))
				return;
			if (xMin < double.Epsilon || xMax < double.Epsilon)
				return;
			if (xMax - xMin < double.Epsilon)
				return;

			var yMin = payoffData.GetMinValue();
			var yMax = payoffData.GetMaxValue();
			if (double.IsNaN(yMin) || double.IsNaN(yMax))
				return;
			// An empty or inverted value range (yMin >= yMax) is treated as nothing to plot.
			if (yMin >= yMax)
				return;

			// Reset only after both ranges pass validation, so a failed check leaves the flag as
			// it was.
			m_fullRedrawRequired = false;

			var chartArea = bc.Chart.ChartAreas[0];
			chartArea.AxisX.Interval = double.NaN;
			chartArea.AxisX.IntervalOffset = double.NaN;
			chartArea.AxisX.Title = string.Format("", valueUnit);

			// reset the main series
			bc.OverlaySeries.Points.SuspendUpdates();
			expirationSeries.Points.SuspendUpdates();
			todaySeries.Points.SuspendUpdates();
			bc.TargetDateSeries.Points.SuspendUpdates();
			bc.TheoreticalSeries.Points.SuspendUpdates();
			bc.BreakEvenSeries.Points.SuspendUpdates();
			strikeSeries.Points.SuspendUpdates();
			bc.ExtremeSeries.Points.SuspendUpdates();
			bc.GammaScalpingSeries.Points.SuspendUpdates();
			bc.MarkerSeries.Points.SuspendUpdates();
			bc.CurrentPointSeries.Points.SuspendUpdates();
			bc.TheoreticalPointSeries.Points.SuspendUpdates();
			bc.OverlaySeries.Points.Clear();
			expirationSeries.Points.Clear();
			todaySeries.Points.Clear();
			bc.TargetDateSeries.Points.Clear();
			bc.TheoreticalSeries.Points.Clear();
			bc.BreakEvenSeries.Points.Clear();
			strikeSeries.Points.Clear();
			bc.ExtremeSeries.Points.Clear();
			bc.GammaScalpingSeries.Points.Clear();
			bc.MarkerSeries.Points.Clear();
			bc.CurrentPointSeries.Points.Clear();
			bc.TheoreticalPointSeries.Points.Clear();

			switch (payoffProperty)
			{
			case StrategyContext.Properties.PnL:
				expirationSeries.LegendText = "";
				break;
			case StrategyContext.Properties.PnLPercent:
				expirationSeries.LegendText = "";
				break;
			case StrategyContext.Properties.ReturnOnMargin:
				expirationSeries.LegendText = "";
				break;
			case StrategyContext.Properties.ReturnOnCapital:
				expirationSeries.LegendText = "";
				break;
			case StrategyContext.Properties.ReturnOnRisk:
				expirationSeries.LegendText = "";
				break;
			default:
				expirationSeries.LegendText = "";
				break;
			}

			PlotCurve(expirationSeries, payoffData.GetExpirationCurve(), yMin, yMax, xMin, xMax);
			PlotCurve(todaySeries, payoffData.GetTodayCurve(), yMin, yMax, xMin, xMax);
			PlotCurve(bc.TargetDateSeries, payoffData.GetTargetDateCurve(), yMin, yMax, xMin, xMax);
			PlotCurve(bc.TheoreticalSeries, payoffData.GetTheoreticalCurve(), yMin, yMax, xMin, xMax);
			PlotPoints(bc.BreakEvenSeries, payoffData.BreakEvenPoints, xMin, xMax);
			PlotPoints(strikeSeries, payoffData.StrikePoints, xMin, xMax);
			PlotPoints(bc.ExtremeSeries, payoffData.ExtremePoints, xMin, xMax);
			PlotPoints(bc.MarkerSeries, payoffData.MarkerPoints, xMin, xMax);

			if (strategy.PayoffTemplate.ShowGammaScalping)
				PlotCurve(bc.GammaScalpingSeries, payoffData.GetGammaScalpingCurve(), yMin, yMax, xMin, xMax);

			// The current and theoretical markers are added only when their X lies inside [xMin,
			// xMax]; a null tuple means no marker.
			if (currentPoint != null && currentPoint.Item1 >= xMin && currentPoint.Item1 <= xMax)
				bc.CurrentPointSeries.Points.AddXY(currentPoint.Item1, currentPoint.Item2);

			if (theoreticalPoint != null && theoreticalPoint.Item1 >= xMin && theoreticalPoint.Item1 <= xMax)
				bc.TheoreticalPointSeries.Points.AddXY(theoreticalPoint.Item1, theoreticalPoint.Item2);

			// While gamma scalping is enabled, shown by the template and available, the level,
			// range, hedge, excursion and trigger lines are all hidden.
			var gammaScalping = Strategy.GammaScalping;
			var gammaScalpingActive = gammaScalping != null
				&& gammaScalping.Enabled
				&& Strategy.PayoffTemplate.ShowGammaScalping
				&& HasGammaScalping;

			// level lines
			if (!gammaScalpingActive)
			{
				var lowerLevel = payoffData.GetLowerLevel();
				var upperLevel = payoffData.GetUpperLevel();
				// Negative infinity is the offset used throughout for a line that is not shown. A
				// NaN level or a template flag that is off falls back to it.
				bc.LowerLevelLine.IntervalOffset = !double.IsNaN(lowerLevel) && strategy.PayoffTemplate.ShowLegs ? lowerLevel : double.NegativeInfinity;
				upperLevelLine.IntervalOffset = !double.IsNaN(upperLevel) && strategy.PayoffTemplate.ShowLegs ? upperLevel : double.NegativeInfinity;
			}
			else
			{
				bc.LowerLevelLine.IntervalOffset = double.NegativeInfinity;
				upperLevelLine.IntervalOffset = double.NegativeInfinity;
			}

			// range lines
			if (!gammaScalpingActive)
			{
				var lowerRange = payoffData.GetLowerRange();
				var upperRange = payoffData.GetUpperRange();
				lowerRangeLine.IntervalOffset = !double.IsNaN(lowerRange) && strategy.PayoffTemplate.ShowRange ? lowerRange : double.NegativeInfinity;
				upperRangeLine.IntervalOffset = !double.IsNaN(upperRange) && strategy.PayoffTemplate.ShowRange ? upperRange : double.NegativeInfinity;
			}
			else
			{
				lowerRangeLine.IntervalOffset = double.NegativeInfinity;
				upperRangeLine.IntervalOffset = double.NegativeInfinity;
			}

			// hedge lines
			if (bc.TargetDateSeries != null && bc.TargetDateSeries.Enabled && !gammaScalpingActive)
			{
				var lowerHedge = payoffData.GetLowerHedgeLevel();
				var upperHedge = payoffData.GetUpperHedgeLevel();
				lowerHedgeLine.IntervalOffset = !double.IsNaN(lowerHedge) && strategy.PayoffTemplate.ShowGammaScalping ? lowerHedge : double.NegativeInfinity;
				upperHedgeLine.IntervalOffset = !double.IsNaN(upperHedge) && strategy.PayoffTemplate.ShowGammaScalping ? upperHedge : double.NegativeInfinity;
			}
			else
			{
				lowerHedgeLine.IntervalOffset = double.NegativeInfinity;
				upperHedgeLine.IntervalOffset = double.NegativeInfinity;
			}

			// legs
			if (strategy.PayoffTemplate.ShowLegs)
			{
				// Leg series are recognised by carrying a Security in their Tag. Series for
				// securities no longer in the strategy, or with zero quantity, are collected first
				// and removed afterwards, because removing them inside the foreach would change
				// the collection being enumerated.
				var seriesToRemove = new List<Series>();
				var securities = new List<Security>(strategy.Securities);
				var legSeries = new Dictionary<Security, Series>();

				foreach (Series s in bc.Chart.Series)
				{
					var security = s.Tag as Security;
					if (security == null)
						continue;

					if (!securities.Contains(security) || security.Quantity == 0d)
						seriesToRemove.Add(s);
					legSeries.Add(security, s);
				}

				foreach (var s in seriesToRemove)
					bc.Chart.Series.Remove(s);

				// A new series is created only for a leg that has market data, a non-zero quantity
				// and no existing series. Options use their description as legend text, and each
				// new series is plotted against the secondary Y axis.
				foreach (Security security in securities)
				{
					if (security == null || security.MarketData == null || security.Quantity == 0d)
						continue;
					if (legSeries.ContainsKey(security))
						continue;

					var s = new Series();
					s.Name = security.Symbol;
					s.LegendText = security.Symbol;
					if (security is Option option)
						s.LegendText = option.Description;
					s.Tag = security;
					s.YAxisType = AxisType.Secondary;
					s.BorderWidth = 2;
					s.ChartType = SeriesChartType.Line;
					s.XValueType = ChartValueType.Double;
					s.YValueType = ChartValueType.Double;
					s.BorderColor = security.Color;
					s.Color = security.Color;
					// Inserting at index 0 places the new leg series ahead of all existing series
					// in the chart's collection.
					bc.Chart.Series.Insert(0, s);
					legSeries.Add(security, s);
				}

				foreach (KeyValuePair<Security, Series> item in legSeries)
				{
					var security = item.Key;
					var s = item.Value;
					if (security == null || s == null)
						continue;

					// Every leg series is emptied; a leg without payoff data is left empty.
					s.Points.SuspendUpdates();
					s.Points.Clear();

					// Leg points are kept only within the visible X range and are added in
					// ascending X order. For example, with a range of 90..110, keys of 120, 95 and
					// 100 plot as 95 and then 100.
					if (payoffData.LegPayoffs.TryGetValue(security, out var legPayoff) && legPayoff != null && legPayoff.Count >= 1)
					{
						foreach (var kvp in legPayoff.Where(kvp => kvp.Key >= xMin && kvp.Key <= xMax).OrderBy(kvp => kvp.Key))
							s.Points.AddXY(kvp.Key, kvp.Value);
					}

					s.Points.ResumeUpdates();
					// Colours are reapplied on every redraw so that a changed security colour
					// appears without recreating the series.
					s.Color = security.Color;
					s.BorderColor = security.Color;
				}
			}
			else
			{
				// With legs hidden, every security-tagged series is removed, again collected
				// before removal.
				var securitySeries = new List<Series>();
				foreach (Series s in bc.Chart.Series)
				{
					if (s.Tag is Security)
						securitySeries.Add(s);
				}

				foreach (var s in securitySeries)
					bc.Chart.Series.Remove(s);
			}

			// label formats
			if (chartArea.AxisX.LabelStyle.Format != xLabelFormat)
				chartArea.AxisX.LabelStyle.Format = xLabelFormat;
			if (cursorMarker != null && cursorMarker.Format != xLabelFormat)
				cursorMarker.Format = xLabelFormat;
			if (referenceMarker != null && referenceMarker.Format != xLabelFormat)
				referenceMarker.Format = xLabelFormat;

			var overlayPayoff = payoffData.OverlayPayoff;
			if (overlayPayoff != null && overlayPayoff.Count > 0)
			{
				// The overlay uses the same filter and ordering as the legs: only points inside
				// the visible range, in ascending X order.
				foreach (var kvp in overlayPayoff.Where(kvp => kvp.Key >= xMin && kvp.Key <= xMax).OrderBy(kvp => kvp.Key))
					bc.OverlaySeries.Points.AddXY(kvp.Key, kvp.Value);
			}

			// Y axis
			if (CanDrawDPDForecast())
			{
				chartArea.AxisY.Title = "";
				chartArea.AxisY.LabelStyle.ForeColor = Color.Transparent;
			}
			else
			{
				chartArea.AxisY.Title = string.Format("", expirationSeries.LegendText, valueUnit);
				var foreColor = Color.White;
				if (strategy != null && strategy.PayoffTemplate != null)
					foreColor = strategy.PayoffTemplate.ForegroundColor;
				chartArea.AxisY.LabelStyle.ForeColor = foreColor;
			}

			// underlying excursion
			if (strategy.PayoffTemplate.ShowUnderlyingExcursion && !gammaScalpingActive)
			{
				var low = payoffData.GetUnderlyingExcursionLow();
				var high = payoffData.GetUnderlyingExcursionHigh();
				// A non-finite excursion bound is mapped to negative infinity, so a high of
				// +Infinity hides the line instead of placing it at infinity.
				if (double.IsNaN(low) || double.IsInfinity(low))
					low = double.NegativeInfinity;
				if (double.IsNaN(high) || double.IsInfinity(high))
					high = double.NegativeInfinity;

				if (underlyingExcursionLowLine != null)
					underlyingExcursionLowLine.IntervalOffset = low;
				if (bc.UnderlyingExcursionHighLine != null)
					bc.UnderlyingExcursionHighLine.IntervalOffset = high;
			}
			else
			{
				if (underlyingExcursionLowLine != null)
					underlyingExcursionLowLine.IntervalOffset = double.NegativeInfinity;
				if (bc.UnderlyingExcursionHighLine != null)
					bc.UnderlyingExcursionHighLine.IntervalOffset = double.NegativeInfinity;
			}

			// theoretical excursion
			if (strategy.PayoffTemplate.ShowTheoreticalExcursion && !gammaScalpingActive)
			{
				var low = payoffData.GetTheoreticalExcursionLow();
				var high = payoffData.GetTheoreticalExcursionHigh();
				if (double.IsNaN(low) || double.IsInfinity(low))
					low = double.NegativeInfinity;
				if (double.IsNaN(high) || double.IsInfinity(high))
					high = double.NegativeInfinity;

				if (bc.TheoreticalExcursionLowLine != null)
					bc.TheoreticalExcursionLowLine.IntervalOffset = low;
				if (theoreticalExcursionHighLine != null)
					theoreticalExcursionHighLine.IntervalOffset = high;
			}
			else
			{
				if (bc.TheoreticalExcursionLowLine != null)
					bc.TheoreticalExcursionLowLine.IntervalOffset = double.NegativeInfinity;
				if (theoreticalExcursionHighLine != null)
					theoreticalExcursionHighLine.IntervalOffset = double.NegativeInfinity;
			}

			// trigger levels
			if (strategy.PayoffTemplate.ShowTriggerLevels && !gammaScalpingActive)
			{
				var lowerTriggers = payoffData.GetLowerTriggerLevels();
				var upperTriggers = payoffData.GetUpperTriggerLevels();

				// Only as many trigger lines as exist are set; with fewer levels than lines, the
				// extra lines are hidden.
				var count = Math.Min(bc.LowerTriggerLines.Length, lowerTriggers != null ? lowerTriggers.Count : 0);
				for (var i = 0; i < bc.LowerTriggerLines.Length; i++)
					bc.LowerTriggerLines[i].IntervalOffset = i < count ? lowerTriggers[i] : double.NegativeInfinity;

				count = Math.Min(upperTriggerLines.Length, upperTriggers != null ? upperTriggers.Count : 0);
				for (var i = 0; i < upperTriggerLines.Length; i++)
					upperTriggerLines[i].IntervalOffset = i < count ? upperTriggers[i] : double.NegativeInfinity;
			}
			else
			{
				foreach (var line in bc.LowerTriggerLines)
					line.IntervalOffset = double.NegativeInfinity;
				foreach (var line in upperTriggerLines)
					line.IntervalOffset = double.NegativeInfinity;
			}

			// The resume calls mirror the earlier suspend block, so the chart repaints each series
			// once with all its new points.
			bc.OverlaySeries.Points.ResumeUpdates();
			expirationSeries.Points.ResumeUpdates();
			todaySeries.Points.ResumeUpdates();
			bc.TargetDateSeries.Points.ResumeUpdates();
			bc.TheoreticalSeries.Points.ResumeUpdates();
			bc.BreakEvenSeries.Points.ResumeUpdates();
			strikeSeries.Points.ResumeUpdates();
			bc.ExtremeSeries.Points.ResumeUpdates();
			bc.GammaScalpingSeries.Points.ResumeUpdates();
			bc.MarkerSeries.Points.ResumeUpdates();
			bc.CurrentPointSeries.Points.ResumeUpdates();
			bc.TheoreticalPointSeries.Points.ResumeUpdates();

			UIExtensions.SetYScalesFormatString(bc.Chart, yLabelFormat);
			// The OR keeps fast rendering switched on once any redraw has enabled it. It is turned
			// on when the theoretical curve has 250 or more points.
			bc.FastRendering = bc.FastRendering
				| (payoffData.GetTheoreticalCurve() != null && !(payoffData.GetTheoreticalCurve().Length < 250));

			sw.Stop();
			// The elapsed time is stored only when the try block runs to its end; early returns
			// and exceptions leave the previous value.
			bc.LastRedrawTime = sw.ElapsedMilliseconds;
		}
		catch (ObjectDisposedException disposedEx)
		{
			// A disposed-object failure is only written to the console, while any other exception
			// goes to the error log.
			var message = disposedEx.ExtendedMessage(-1);
			Console.WriteLine(message);
		}
		catch (Exception ex)
		{
			var value = ex;
			Logger.Iceberg.Error(value);
		}
		finally
		{
			// This inner try keeps an exception from the completion event or its handlers from
			// leaving the finally block.
			try
			{
				// A control that is disposed or being disposed is neither marked as redrawn nor
				// announced to listeners.
				if (!IsDisposed && !Disposing)
				{
					m_fullRedrawDone.Value = true;
					FireAfterFullRedraw();
				}
			}
			catch (Exception ex)
			{
				var message = ex.ExtendedMessage(-1);
				Console.WriteLine(message);
			}
		}
	}
}
