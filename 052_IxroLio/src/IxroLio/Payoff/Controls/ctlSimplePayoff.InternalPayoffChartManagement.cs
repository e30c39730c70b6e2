/*
 * Rebuilds one strategy's payoff chart in a single pass on the GUI thread. Before doing any work
 * it checks for disposal, an update in progress, the calling thread and missing data. It then
 * checks the x-axis extent and the y bounds taken from ChartData, clears and refills the fixed
 * series, and places or hides every strip line. It also keeps one line series per strategy
 * security in step with the strategy. Point updates are suspended for the refill, and
 * updatesSuspended lets the finally block resume them if an error cuts the pass short.
 */
#region Using Directives

using System.Collections.Concurrent;

using IxroLio.Payoff.Forms;

using Support;

using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;

using calneVo;
using beeUI;
using zalneBex;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;

#endregion

namespace IxroLio.Payoff.Controls
{
	public partial class ctlSimplePayoff
	{

		/// <summary>
		/// Rebuilds the payoff chart series, strip lines and axis settings from the current chart data.
		/// Calls from a thread other than the GUI thread post a redraw message to the control instead.
		/// </summary>
		protected override void INT_FullRedraw ()
		{

			// A disposed control's chart objects can no longer be used, so the redraw stops here
			// before anything is touched.
			if (IsDisposed)
				return;

			// While the chart reports an update in progress the redraw is skipped. This return
			// happens before the try block, so no after-redraw event is raised and isRunning keeps
			// its value.
			if (chartView.IsUpdating.Value)
				return;

			// WinForms controls must be used from the thread that owns them. A caller on any other
			// thread hands the request to the control's window handle and returns without touching
			// the chart.
			if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
			{
				ctlComparisonPayoff.SendWindowMessage (HWND, 0x0403u, IntPtr.Zero, IntPtr.Zero, 676, 'ʸ');
				return;
			}

			// Returns before the try block, like the checks above, so a missing strategy, template
			// or chart data raises no after-redraw event.
			if (strategy == null || strategy.PayoffTemplate == null || ChartData == null)
				return;

			// The elapsed time is stored in LastRedrawTime only when the pass runs to its end;
			// early returns and exceptions keep the previous value.
			Stopwatch sw = new Stopwatch ();
			sw.Restart ();

			// Set to true once the fixed series are suspended and back to false once they are
			// resumed, so the finally block resumes them only when this pass left them suspended.
			bool updatesSuspended = false;
			try
			{
				PriceFilter filter = new PriceFilter ();
				// Cleared for the length of the redraw and set back to true in the finally block,
				// which also runs after the early returns below.
				isRunning.Value = false;

				// True when the downside break-even value has a magnitude above Epsilon, that is,
				// when it is effectively non-zero. It selects both the label text and the tooltip
				// below.
				bool zoomReverse = Math.Abs (PayoffTemplateSettings.GetDownsideBreakEven (strategy, 'ş', 'Ŭ')) > double.Epsilon;

				// None is 027's AtExpiry_AtNow (0): the same header text and tooltip table as ctlSimplePayoff.Template's default branch
				if (ctlPayoffTemplateOpenInterest.GetInfoBarData (strategy.PayoffTemplate, 'ʛ', 658) == PayoffChartTemplate.InfoBarData.AtExpiry_AtNow)
				{
					greekLabel.Text = zoomReverse ? IxroLio.Payoff.Resources.ctlSimplePayoff.GetSubtitleText () : IxroLio.Payoff.Resources.ctlSimplePayoff.GetHeaderText ();

					// The tooltips are reset only when the wanted text differs from greekLabel's
					// current one, and footerLabel always gets the same text. A tooltip entry that
					// is not a string arrives here as null.
					string currentToolTip = toolTip.GetToolTip (greekLabel);
					object property = zoomReverse ? StrategyContext.PropertiesTooltips [StrategyContext.Properties.UnderlyingZoomPercent] : StrategyContext.PropertiesTooltips [StrategyContext.Properties.FixedFXRate];
					if (currentToolTip != property as string)
					{
						toolTip.SetToolTip (greekLabel, property as string);
						toolTip.SetToolTip (footerLabel, property as string);
					}
				}

				// A strategy value with a magnitude above Epsilon turns on the fourth chart title.
				bool isSpotInvariant      = Math.Abs (ctlChartsCompound.GetStrategyValue (strategy, 88, 112)) > double.Epsilon;

				// Without an underlying the title text is empty, and the next line hides an empty
				// title.
				chartView.Chart.Titles [1].Text     = ctlXHistoryRiskReward.GetUnderlying (strategy, 781, 860) != null ? IxroLio.Payoff.Resources.ctlSimplePayoff.GetSecurityName (ctlXHistoryRiskReward.GetUnderlying (strategy, 723, 642), 592, 'Ȯ') : String.Empty;
				chartView.Chart.Titles [1].Visible  = !string.IsNullOrEmpty (chartView.Chart.Titles [1].Text);
				chartView.Chart.Titles [4].Visible  = isSpotInvariant;

				string labelFormat   = ChartData.GetLabel ();
				string yScalesFormat = ChartData.GetTag ();
				string detailTitle   = ChartData.GetDetailTitle ();
				Tuple<double, double> range       = ChartData.GetRange ();
				Tuple<double, double> detailRange = ChartData.GetDetailRange ();

				// The filter starts at anchorX..MaximumX. GetXAxisExtent may adjust both bounds
				// through its ref parameters, and a false result aborts the redraw.
				filter.LowerBound = anchorX;
				filter.UpperBound = chartView.MaximumX;

				if (!GetXAxisExtent (ref filter.LowerBound, ref filter.UpperBound, false))
					return;

				// Returns from here on happen inside the try block, so the finally block still
				// sets isRunning and raises the after-redraw event, but m_fullRedrawRequired keeps
				// its value.
				if (double.IsNaN (filter.LowerBound) || double.IsNaN (filter.UpperBound))
					return;

				// A bound below Epsilon, meaning zero or negative, is rejected.
				if (filter.LowerBound < double.Epsilon || filter.UpperBound < double.Epsilon)
					return;

				// An empty or inverted extent is rejected. For example, bounds of 100 and 100 give
				// a width of 0, which is below Epsilon, so the method returns.
				if (filter.UpperBound - filter.LowerBound < double.Epsilon)
					return;

				// These two values are the y bounds handed to every PlotPayoffCurve call. Both
				// must be finite and minimum must be strictly below maximum, so a pair such as 5
				// and 5 stops the redraw.
				double minimum = ChartData.GetPayment ();
				double maximum = ChartData.GetDetailAmount ();

				if (double.IsNaN (minimum) || double.IsNaN (maximum) || double.IsInfinity (minimum) || double.IsInfinity (maximum))
					return;

				if (minimum >= maximum)
					return;

				// Cleared only after every check has passed, so an aborted redraw still counts as
				// pending.
				m_fullRedrawRequired = false;

				OpenInterestPayoffPanel.SetAxisRange (chartView.Chart.ChartAreas [0].AxisX, double.NaN, 301, 337);
				OpenInterestPayoffPanel.SetAxisRange (chartView.Chart.ChartAreas [0].AxisX, double.NaN, 955, 960);

				// The x-axis title is built by inserting detailTitle into a format string returned
				// by DecodeString.
				chartView.Chart.ChartAreas [0].AxisX.Title = string.Format (ctlXHistoryRiskReward.DecodeString (14, 2, 1851094999), detailTitle);

				// Point updates stay suspended while every series is cleared and refilled, so the
				// chart repaints once at the end rather than after each added point. Each suspend
				// here is matched by a resume near the end of the method, or in the finally block
				// after an error.
				// The constructor's series by position (first-commit names there: TodayPayOff 0, ExpiryPayOff 1, MaxLossOff 2,
				// MaxProfit 3, ProbabilitySeries 4, MarkerSeries 8, UpperSeries 10, LowerSeries 11; the holder's Series1..Series8).
				// Joined here: Samples (at-now) -> Series1 (TodayPayOff), Grid (at-expiry) -> Series2 (ExpiryPayOff), the one range
				// point -> Series6 (the holder's point series, as ctlComparisonPayoff plots its range into its MarkerSeries). Guesses:
				// Buffer (montecarlo) -> Series5 (ProbabilitySeries), the two price caches -> Series7/Series8 (the Upper/Lower pair),
				// option prices -> Series3, the measure curve -> Series4 (named OptionPriceSeries, PayoffCurveSeries, ...).
				chartView.Series3.Points.SuspendUpdates ();
				chartView.Series4.Points.SuspendUpdates ();
				chartView.Series1.Points.SuspendUpdates ();
				chartView.Series5.Points.SuspendUpdates ();
				chartView.Series2.Points.SuspendUpdates ();
				payoffSeries.Points.SuspendUpdates ();
				breakEvenSeries.Points.SuspendUpdates ();
				chartView.Series7.Points.SuspendUpdates ();
				currentSeries.Points.SuspendUpdates ();
				chartView.Series8.Points.SuspendUpdates ();
				CurrentPriceSeries.Points.SuspendUpdates ();
				chartView.Series6.Points.SuspendUpdates ();
				updatesSuspended = true;

				// Every fixed series is emptied first. A series that is not refilled later in this
				// pass stays empty, for example currentSeries when its template flag is off, or
				// CurrentPriceSeries when the range point falls outside the extent.
				chartView.Series3.Points.Clear ();
				chartView.Series4.Points.Clear ();
				chartView.Series1.Points.Clear ();
				chartView.Series5.Points.Clear ();
				chartView.Series2.Points.Clear ();
				payoffSeries.Points.Clear ();
				breakEvenSeries.Points.Clear ();
				chartView.Series7.Points.Clear ();
				currentSeries.Points.Clear ();
				chartView.Series8.Points.Clear ();
				CurrentPriceSeries.Points.Clear ();
				chartView.Series6.Points.Clear ();

				// Series4's legend text is set here before the y-axis title is built, because that
				// title embeds it when no DPD forecast is drawn.
				switch (strategyProperties)
				{
					case StrategyContext.Properties.PayoffAmount:
						chartView.Series4.LegendText = frmComparisonPayoffSettings.DecodeString (null, 1854200986, 6);
						break;
					case StrategyContext.Properties.PayoffPercent:
						chartView.Series4.LegendText = frmComparisonPayoffSettings.DecodeString (null, 1854200961, 5);
						break;
					case StrategyContext.Properties.PayoffPoints:
						chartView.Series4.LegendText = frmComparisonPayoffSettings.DecodeString (null, 1854200969, 5);
						break;
					case StrategyContext.Properties.PayoffReturnOnMargin:
						chartView.Series4.LegendText = frmComparisonPayoffSettings.DecodeString (null, 1854201020, 8);
						break;
					case StrategyContext.Properties.PayoffReturnOnRisk:
						chartView.Series4.LegendText = frmComparisonPayoffSettings.DecodeString (null, 1854201016, 3);
						break;
					default:
						chartView.Series4.LegendText = frmComparisonPayoffSettings.DecodeString (null, 1854200999, 6);
						break;
				}

				// All four curves share the same y bounds and x extent.
				PlotPayoffCurve (chartView.Series4, ChartData.Curve, minimum, maximum, filter.LowerBound, filter.UpperBound);
				PlotPayoffCurve (chartView.Series1, ChartData.Samples, minimum, maximum, filter.LowerBound, filter.UpperBound);
				PlotPayoffCurve (chartView.Series5, ChartData.Buffer, minimum, maximum, filter.LowerBound, filter.UpperBound);
				PlotPayoffCurve (chartView.Series2, ChartData.Grid, minimum, maximum, filter.LowerBound, filter.UpperBound);

				// FindPeakProfit gets only the x extent, not the y bounds.
				FindPeakProfit (payoffSeries, ChartData.TertiaryPriceCache, filter.LowerBound, filter.UpperBound);
				FindPeakProfit (breakEvenSeries, ChartData.Cache, filter.LowerBound, filter.UpperBound);
				FindPeakProfit (chartView.Series7, ChartData.Prices, filter.LowerBound, filter.UpperBound);
				FindPeakProfit (chartView.Series8, ChartData.SecondaryPriceCache, filter.LowerBound, filter.UpperBound);

				// currentSeries is refilled from the Ledger data only while this template flag is
				// set.
				if (PayoffSettingsControl2.GetPayoffFlag (strategy.PayoffTemplate, 994, 'λ'))
				{
					PlotPayoffCurve (currentSeries, ChartData.Ledger, minimum, maximum, filter.LowerBound, filter.UpperBound);
				}

				// The single range point is added only when its x lies inside the extent, bounds
				// included. With bounds 90..110, x = 110 is plotted and x = 111 is not; a null
				// tuple is skipped.
				if (range != null && range.Item1 >= filter.LowerBound && range.Item1 <= filter.UpperBound)
				{
					CurrentPriceSeries.Points.AddXY (range.Item1, range.Item2);
				}

				// The detail range point follows the same inclusive rule and goes into Series6.
				if (detailRange != null && detailRange.Item1 >= filter.LowerBound && detailRange.Item1 <= filter.UpperBound)
				{
					chartView.Series6.Points.AddXY (detailRange.Item1, detailRange.Item2);
				}

				// Gamma scalping counts as active only when all four conditions hold. Because &&
				// short-circuits, the second GetStrategy call runs only when the strategy exists
				// and scalping is enabled. When it is active, every level line below is hidden.
				GammaScalping gammaScalping = frmPayoffTemplateSettings.GetGammaScalpingStrategy (ctlComparisonPayoff.GetStrategy (this, 230, 201), 310, 369);
				bool gammaScalpingActive = gammaScalping != null
					&& IxroLio.Payoff.Resources.ctlXHistoryRiskReward.IsGammaScalpingEnabled (gammaScalping, 874, 784)
					&& PayoffColorSettingsPanel.GetBoolOption (ctlComparisonPayoff.GetStrategy (this, 59, 20).PayoffTemplate, 'Ô', 191)
					&& HasGammaScalping;

				if (!gammaScalpingActive)
				{
					// Both values come from ChartData, and each one is checked for being finite on
					// its own.
					double strike = ChartData.GetStrike ();
					double rate   = ChartData.GetRate ();

					// A line is shown only when its value is finite and its display flag in the
					// payoff template is set; otherwise it is hidden.
					// The lower break-even line is StartStripLine (1), the neighbour of ProfitStripLine (2), which takes the upper one
					// (written StrikeStripLine; ApplyTemplate gives the two one colour).
					if (!double.IsInfinity (strike) && !double.IsNaN (strike) && PayoffColorSettingsPanel.GetDisplayFlag (strategy.PayoffTemplate, 'Ȝ', 'Ɏ'))
						chartView.StartStripLine.IntervalOffset = strike;
					else
						chartView.StartStripLine.IntervalOffset = double.NegativeInfinity;

					// A finite rate with its display flag set places ProfitStripLine; otherwise
					// the line gets NegativeInfinity, the offset this method uses for any hidden
					// line.
					if (!double.IsInfinity (rate) && !double.IsNaN (rate) && PayoffColorSettingsPanel.GetDisplayFlag (strategy.PayoffTemplate, 'Œ', 'Ā'))
						ProfitStripLine.IntervalOffset = rate;
					else
						ProfitStripLine.IntervalOffset = double.NegativeInfinity;

					// The premium and detail-weight lines follow the same finite-and-flag rule.
					double premium      = ChartData.GetPremium ();
					double detailWeight = ChartData.GetDetailWeight ();

					if (!double.IsInfinity (premium) && !double.IsNaN (premium) && PayoffColorSettingsPanel.GetDisplayFlag (strategy.PayoffTemplate, 'Ȍ', 'ɟ'))
						lowerStrip.IntervalOffset = premium;
					else
						lowerStrip.IntervalOffset = double.NegativeInfinity;

					if (!double.IsInfinity (detailWeight) && !double.IsNaN (detailWeight) && PayoffColorSettingsPanel.GetDisplayFlag (strategy.PayoffTemplate, '˿', 'ʬ'))
						LossStripLine.IntervalOffset = detailWeight;
					else
						LossStripLine.IntervalOffset = double.NegativeInfinity;
				}
				else
				{
					// With gamma scalping active, all four lines are hidden whatever values
					// ChartData holds.
					chartView.StartStripLine.IntervalOffset = double.NegativeInfinity;
					ProfitStripLine.IntervalOffset           = double.NegativeInfinity;
					lowerStrip.IntervalOffset                = double.NegativeInfinity;
					LossStripLine.IntervalOffset             = double.NegativeInfinity;
				}

				// The yield and notional lines are shown only while Series5 is enabled and gamma
				// scalping is not active; otherwise both are hidden.
				if (chartView.Series5 != null && chartView.Series5.Enabled && !gammaScalpingActive)
				{
					double yield    = ChartData.GetYield ();
					double notional = ChartData.GetNotional ();

					if (!double.IsInfinity (yield) && !double.IsNaN (yield) && PayoffColorSettingsPanel.GetDisplayFlag (strategy.PayoffTemplate, 'Μ', 'ψ'))
						BreakEvenStripLine.IntervalOffset = yield;
					else
						BreakEvenStripLine.IntervalOffset = double.NegativeInfinity;

					if (!double.IsInfinity (notional) && !double.IsNaN (notional) && PayoffColorSettingsPanel.GetDisplayFlag (strategy.PayoffTemplate, 'V', '\u0002'))
						expiryStrip.IntervalOffset = notional;
					else
						expiryStrip.IntervalOffset = double.NegativeInfinity;
				}
				else
				{
					BreakEvenStripLine.IntervalOffset = double.NegativeInfinity;
					expiryStrip.IntervalOffset        = double.NegativeInfinity;
				}

				// With this display flag set, one series per security is added, refilled or
				// removed. Without it, every series tagged with a Security is taken off the chart.
				if (PayoffColorSettingsPanel.GetDisplayFlag (strategy.PayoffTemplate, '\u03A2', 'ϻ'))
				{
					List<Series> obsoleteSeries = new List<Series> ();
					List<Security> securities = new List<Security> (strategy.Securities);
					Dictionary<Security, Series> securitySeries = new Dictionary<Security, Series> ();

					// A series counts as a security series when its Tag is a Security. It is
					// marked obsolete when that security is no longer in the strategy or its value
					// is zero. Two series tagged with the same security make the dictionary Add
					// throw, and the general catch then logs the error.
					foreach (Series series in chartView.Chart.Series)
					{
						if (series == null)
							continue;

						Security security = series.Tag as Security;
						if (security == null)
							continue;

						if (!securities.Contains (security) || ctlPayoffTemplateGammaExposure.GetSecurityValue (security, 'ó', 'Õ') == 0d)
						{
							obsoleteSeries.Add (series);
						}

						securitySeries.Add (security, series);
					}

					// Removal waits until the loop above has finished, because changing the
					// collection while enumerating it throws.
					foreach (Series series in obsoleteSeries)
					{
						chartView.Chart.Series.Remove (series);
					}

					// A new series is created only for a security that has a trade list, has a
					// non-zero value and has no series yet.
					foreach (Security security in securities)
					{
						if (security == null)
							continue;

						if (IxroLio.Payoff.Resources.ctlSimplePayoff.GetTradeList (security, 625, 527) == null)
							continue;

						if (ctlPayoffTemplateGammaExposure.GetSecurityValue (security, 'Ɠ', 'Ƶ') == 0d)
							continue;

						if (securitySeries.ContainsKey (security))
							continue;

						// Each new series is a line plotted against the secondary y axis and
						// coloured by its leg. It is inserted at position 0, ahead of the fixed
						// series in the collection.
						Series series = new Series ();
						series.Name       = IxroLio.Payoff.Resources.ctlSimplePayoff.GetSecurityName (security, 262, 'Ÿ');
						series.LegendText = IxroLio.Payoff.Resources.ctlSimplePayoff.GetSecurityName (security, 355, 'ĝ');

						Option option = security as Option;
						if (option != null)
						{
							// For an option, the option description replaces the name-based legend
							// text.
							series.LegendText = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.GetOptionDescription (option, 'ϣ', 917);
						}

						series.Tag       = security;
						series.YAxisType = AxisType.Secondary;
						PayoffSettingsControl2.ApplyMarkerStyle (series, 2, 295, 301);
						series.ChartType   = SeriesChartType.Line;
						series.XValueType  = ChartValueType.Double;
						series.YValueType  = ChartValueType.Double;
						series.BorderColor = ctlPayoffTemplateOpenInterest.GetLegColor (security, 353, 342);
						series.Color       = ctlPayoffTemplateOpenInterest.GetLegColor (security, 279, 288);

						chartView.Chart.Series.Insert (0, series);
						securitySeries.Add (security, series);
					}

					// Each security series is suspended, cleared and refilled on its own,
					// separately from the fixed series handled by updatesSuspended.
					foreach (KeyValuePair<Security, Series> entry in securitySeries)
					{
						Security security = entry.Key;
						Series series = entry.Value;

						if (security == null || series == null)
							continue;

						series.Points.SuspendUpdates ();
						series.Points.Clear ();

						ConcurrentDictionary<double, double> curve;
						// A leg with no curve, or an empty one, is left cleared, with its updates
						// resumed.
						if (!ChartData.SecurityCurves.TryGetValue (security, out curve) || curve == null || curve.Count < 1)
						{
							series.Points.ResumeUpdates ();
							continue;
						}

						// A ConcurrentDictionary has no order, so the points are filtered to the
						// extent and sorted by x to make the line run from left to right.
						foreach (KeyValuePair<double, double> point in curve.Where (filter.IsInRange).OrderBy (Callbacks.Instance.ReadPairKeyChecked))
						{
							series.Points.AddXY (point.Key, point.Value);
						}

						series.Points.ResumeUpdates ();

						// The leg colours are applied again on every redraw, so a colour change
						// shows up on the next pass.
						series.Color       = ctlPayoffTemplateOpenInterest.GetLegColor (security, 1023, 968);
						series.BorderColor = ctlPayoffTemplateOpenInterest.GetLegColor (security, 798, 809);
					}
				}
				else
				{
					// The series are collected first and removed afterwards, because the chart
					// collection cannot be changed while it is being enumerated.
					List<Series> securitySeries = new List<Series> ();

					foreach (Series series in chartView.Chart.Series)
					{
						if (series != null && series.Tag is Security)
						{
							securitySeries.Add (series);
						}
					}

					foreach (Series series in securitySeries)
					{
						chartView.Chart.Series.Remove (series);
					}
				}

				// The label format is written to the axis and to each price marker only when it
				// differs from the current one, and null markers are skipped.
				if (chartView.Chart.ChartAreas [0].AxisX.LabelStyle.Format != labelFormat)
				{
					chartView.Chart.ChartAreas [0].AxisX.LabelStyle.Format = labelFormat;
				}

				if (PriceMarker != null && PriceMarker.Format != labelFormat)
				{
					PriceMarker.Format = labelFormat;
				}

				if (chartView.SecondaryPriceMarker != null && chartView.SecondaryPriceMarker.Format != labelFormat)
				{
					chartView.SecondaryPriceMarker.Format = labelFormat;
				}

				// A null or empty option price cache leaves Series3 empty. Otherwise its points
				// are filtered with IsInRangeTracked rather than IsInRange and sorted by x.
				ConcurrentDictionary<double, double> optionPrices = ChartData.OptionPriceCache;
				if (optionPrices != null && optionPrices.Count > 0)
				{
					IOrderedEnumerable<KeyValuePair<double, double>> orderedPrices = optionPrices.Where (filter.IsInRangeTracked).OrderBy (Callbacks.Instance.GetPairKey);

					foreach (KeyValuePair<double, double> point in orderedPrices)
					{
						chartView.Series3.Points.AddXY (point.Key, point.Value);
					}
				}

				// With a DPD forecast, the y-axis labels are made transparent, which hides them
				// while keeping their space. Otherwise the title combines Series4's legend text
				// with detailTitle, and the labels take the template's foreground colour.
				if (CanDrawDPDForecast ())
				{
					chartView.Chart.ChartAreas [0].AxisY.Title = ctlXHistoryRiskReward.DecodeString (15, 0, 1851094948);
					chartView.Chart.ChartAreas [0].AxisY.LabelStyle.ForeColor = Color.Transparent;
				}
				else
				{
					chartView.Chart.ChartAreas [0].AxisY.Title = string.Format (frmComparisonPayoffSettings.DecodeString (null, 1854201000, 1), chartView.Series4.LegendText, detailTitle);

					var clrX = Color.White;
					if (strategy != null && strategy.PayoffTemplate != null)
					{
						clrX = strategy.PayoffTemplate.ForegroundColor;
					}

					chartView.Chart.ChartAreas [0].AxisY.LabelStyle.ForeColor = clrX;
				}

				// The excursion levels map NaN or infinite values to NegativeInfinity so their
				// lines are hidden, and a null strip line is skipped.
				if (strategy.PayoffTemplate.ShowUnderlyingExcursion && !gammaScalpingActive)
				{
					double low  = ChartData.GetConvexity ();
					double high = ChartData.GetDuration ();

					if (double.IsNaN (low) || double.IsInfinity (low))
						low = double.NegativeInfinity;

					if (double.IsNaN (high) || double.IsInfinity (high))
						high = double.NegativeInfinity;

					if (MarkerStripLine != null)
						MarkerStripLine.IntervalOffset = low;

					if (stripLine != null)
						stripLine.IntervalOffset = high;
				}
				else
				{
					if (MarkerStripLine != null)
						MarkerStripLine.IntervalOffset = double.NegativeInfinity;

					if (stripLine != null)
						stripLine.IntervalOffset = double.NegativeInfinity;
				}

				// The theoretical excursion reads the Rate and Price properties of ChartData and
				// applies the same NaN and infinity mapping.
				if (strategy.PayoffTemplate.ShowTheoreticalExcursion && !gammaScalpingActive)
				{
					double rateLevel  = ChartData.Rate;
					double priceLevel = ChartData.Price;

					if (double.IsNaN (rateLevel) || double.IsInfinity (rateLevel))
						rateLevel = double.NegativeInfinity;

					if (double.IsNaN (priceLevel) || double.IsInfinity (priceLevel))
						priceLevel = double.NegativeInfinity;

					if (chartView.RateStripLine != null)
						chartView.RateStripLine.IntervalOffset = rateLevel;

					if (ZeroLine != null)
						ZeroLine.IntervalOffset = priceLevel;
				}
				else
				{
					if (chartView.RateStripLine != null)
						chartView.RateStripLine.IntervalOffset = double.NegativeInfinity;

					if (ZeroLine != null)
						ZeroLine.IntervalOffset = double.NegativeInfinity;
				}

				// The trigger levels are assigned by index, and unlike the other lines their
				// values are not checked for being finite.
				if (strategy.PayoffTemplate.ShowTriggerLevels && !gammaScalpingActive)
				{

					IList<double> oneS = ChartData.Series,
						twoS = ChartData.Labels;

					// Only as many trigger lines as are available are set; extra levels are
					// ignored. Lines past the count of levels, and all lines of a null level
					// list, are hidden.
					int minCount = Math.Min (chartView.UpperStripLines.Length, oneS is IList <double> ? oneS.Count : 0);

					for (int i = 0; i < chartView.UpperStripLines.Length; i++)
					{
						chartView.UpperStripLines [i].IntervalOffset = i < minCount ? oneS [i] : double.NegativeInfinity;
					}

					// A null lower level list gives a count of 0, which hides every lower line.
					minCount = Math.Min (chartView.LowerStripLines.Length, twoS != null ? twoS.Count : 0);

					for (int i = 0; i < chartView.LowerStripLines.Length; i++)
					{
						chartView.LowerStripLines [i].IntervalOffset = i < minCount ? twoS [i] : double.NegativeInfinity;
					}
				}
				else
				{
					foreach (var x in chartView.UpperStripLines)
					{
						x.IntervalOffset = double.NegativeInfinity;
					}

					foreach (var x in chartView.LowerStripLines)
					{
						x.IntervalOffset = double.NegativeInfinity;
					}
				}

				// Resumes the updates suspended at the start. After an exception thrown earlier,
				// the finally block resumes them instead.
				chartView.Series3.Points.ResumeUpdates ();
				chartView.Series4.Points.ResumeUpdates ();
				chartView.Series1.Points.ResumeUpdates ();
				chartView.Series5.Points.ResumeUpdates ();
				chartView.Series2.Points.ResumeUpdates ();
				payoffSeries.Points.ResumeUpdates ();
				breakEvenSeries.Points.ResumeUpdates ();
				chartView.Series7.Points.ResumeUpdates ();
				currentSeries.Points.ResumeUpdates ();
				chartView.Series8.Points.ResumeUpdates ();
				CurrentPriceSeries.Points.ResumeUpdates ();
				chartView.Series6.Points.ResumeUpdates ();
				// Cleared right after the resume so the finally block does not resume the same
				// series a second time.
				updatesSuspended = false;

				// The y-scale format is applied only after updates have been resumed.
				UIExtensions.SetYScalesFormatString (chartView.Chart, yScalesFormat);

				// The |= makes HasFullGrid sticky. A Grid of 300 points sets it, and a later Grid
				// of 100 points leaves it true.
				chartView.HasFullGrid |= ChartData.Grid != null && ChartData.Grid.Length >= 250;

				sw.Stop ();
				LastRedrawTime  = sw.ElapsedMilliseconds;

			} catch (ObjectDisposedException ex)
			{
				// A control torn down during the redraw is reported on the console instead of to
				// the logger.
				Console.WriteLine (ex.ExtendedMessage (-1));
			} catch (Exception ex)
			{
				// Any other error is logged and not rethrown, so callers never see a failed
				// redraw.
				Logger.Iceberg.Error (ex);
			} finally
			{
				try
				{
					// Series an error left suspended are resumed, the running flag is set again and
					// the after-redraw event is raised even when the redraw returned early or failed,
					// but only while the control is not being disposed. Errors from those handlers
					// are caught here so they cannot escape the finally block.
					if (!IsDisposed && !Disposing)
					{
						if (updatesSuspended)
						{
							chartView.Series3.Points.ResumeUpdates ();
							chartView.Series4.Points.ResumeUpdates ();
							chartView.Series1.Points.ResumeUpdates ();
							chartView.Series5.Points.ResumeUpdates ();
							chartView.Series2.Points.ResumeUpdates ();
							payoffSeries.Points.ResumeUpdates ();
							breakEvenSeries.Points.ResumeUpdates ();
							chartView.Series7.Points.ResumeUpdates ();
							currentSeries.Points.ResumeUpdates ();
							chartView.Series8.Points.ResumeUpdates ();
							CurrentPriceSeries.Points.ResumeUpdates ();
							chartView.Series6.Points.ResumeUpdates ();
						}
						// isRunning is restored before the event is raised, so handlers already
						// see it as true.
						isRunning.Value = true;
						FireAfterFullRedraw ();
					}
				} catch (Exception _exp)
				{
					// Errors raised by the resume calls or by event handlers end here, so they
					// cannot escape the finally block.
					Console.WriteLine (_exp.ExtendedMessage (-1));
				}
			}
		}

	
	}
}
