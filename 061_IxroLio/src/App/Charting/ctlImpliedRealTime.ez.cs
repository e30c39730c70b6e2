/*
 * Sets up a chart control that compares series and picks its palette from a theme brightness
 * value. It wires mouse, paint, legend and context-menu handlers, then handles a set of private
 * window messages. Those messages drain the concurrent quote queue and the thread-safe latest
 * price inside WndProc, which runs on the thread that owns the window handle. Dispose releases the
 * strategy context, the completion event and the component container. AttachContext swaps the
 * current strategy and then starts a rebuild task that is followed by a label refresh.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;

using IxroLio.UI;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Resources;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Properties;

using galdaLio;
using galdaLio.Strategies;
using beeHistoricalData;
using beeTheoreticals;
using elbeRen;
using calneVo;
using IxroLio.Volatility.Controls.Charts;
using DevComponents.DotNetBar.Metro.ColorTables;
using System.Windows.Forms.DataVisualization.Charting;

namespace App.Charting
{
	internal sealed partial class ComparisonPart : AbstractPartControl
	{
		/// <summary>
		/// WM_USER is 0x0400 in Win32, so these ids are WM_USER+1 to +4, a range private to the
		/// window class. This one only invalidates the chart so that it repaints.
		/// </summary>
		private const int WmRefreshChart = 0x0401;

		/// <summary>
		/// Restores the status and footer labels to fixed text in the neutral color and clears the
		/// time label.
		/// </summary>
		private const int WmResetLabels = 0x0402;

		/// <summary>
		/// Each message of this id dequeues at most one quote, so every enqueued quote needs its
		/// own message to be shown.
		/// </summary>
		private const int WmQuoteReceived = 0x0403;

		/// <summary>
		/// Carries no data itself; the price is read from latestPrice when the message is handled.
		/// </summary>
		private const int WmPriceChanged = 0x0404;

		public ComparisonPart()
		{
			viewState = new ChartSeriesAccessor.ChartViewState();
			pendingQuotes = new System.Collections.Concurrent.ConcurrentQueue<System.Tuple<galdaLio.Underlying, double, double>>();
			latestPrice = new calneVo.ThreadSafeDouble(double.NaN);
			// The value -1 in HoverIndex, SelectedPoint and currentIndex means no point. NaN means
			// no price or value yet. NegativeInfinity keeps lastStrike below any finite strike.
			viewState.HoverIndex = -1;
			viewState.SelectedPoint = -1;
			currentIndex = -1;
			viewState.PointSize = 17;
			lastStrike = double.NegativeInfinity;
			// Created signaled, so a wait on it returns at once until something resets it.
			completionEvent = new ManualResetEvent(true);
			strikeIndexes = new System.Collections.Generic.Dictionary<double, int>();
			viewState.StrikeLookup = new System.Collections.Generic.Dictionary<double, int>();
			strikes = new List<double>();
			spotPrice = double.NaN;
			viewState.LastValue = double.NaN;
			lastUpdate = DateTime.MinValue;
			viewState.PendingActions = new System.Collections.Generic.List<System.Action>();
			// These first colors are placeholders that are overwritten below once the theme
			// brightness is known.
			neutralColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.GetThemeColor(454, 400);
			disabledColor = IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.GetPaletteColor('Ɋ', 'ɒ');
			positiveColor = IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.GetPaletteColor('ȯ', 'Ȳ');
			highlightColor = ChartAccessor.GetColor('ʸ', 684);
			gridColor = IxroLio.Volatility.Controls.VolatilityViewSettings.WithAlpha(64, IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.GetPaletteColor('˭', '˰'), 'Γ', 'λ');
			accentColor = IxroLio.Volatility.Controls.VolatilityViewSettings.WithAlpha(64, IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.GetThemeColor(773, 851), 'Ď', 'Ħ');
			viewState.AutoScale = true;
			InitializeComponent();
			IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.PrepareControl<Control>(this, 'Ɇ', 'Ɉ');
			if (!IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.HasHandle<Control>(this, 491, 496)) {
				CreateHandle();
			}
			// Reading Handle creates the window handle if it does not exist yet, so custom
			// messages can reach WndProc before the control is shown.
			IntPtr intPtr = base.Handle;
			beeUI.CrossHairHelper crossHair = new beeUI.CrossHairHelper();
			ChartFormatter.SetLineColor<beeUI.CrossHairHelper>(crossHair, IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.MakeColor(127, 127, 127, 127, '\u009B', 173), 381, 267);
			viewState.CrossHair = crossHair;
			// Expects the first chart area's axis to hold at least two strip lines: index 1
			// becomes lowerStripLine and index 0 becomes upperStripLine.
			lowerStripLine = ChartDataHelpers.GetStripLines<Axis>(FormatStrings.GetAxis<ChartArea>(IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.GetChartAreas<Chart>(chart, 686, 767)[0], 756, 'ʾ'), '$', 'A')[1];
			upperStripLine = ChartDataHelpers.GetStripLines<Axis>(FormatStrings.GetAxis<ChartArea>(IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.GetChartAreas<Chart>(chart, 627, 546)[0], 232, '¢'), 'ŏ', 'Ī')[0];
			if (upperStripLine != null)
			{
				IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.SetOffset<StripLine>(upperStripLine, double.NegativeInfinity, 677, 713);
			}
			IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard_it.AttachHandler<Control, EventHandler>(chart, new EventHandler(ResetSelection), 921, 967);
			ChartAccessor.AttachMouseHandler<MouseEventHandler, Control>(chart, new MouseEventHandler(OnChartMouseMove), 971, 927);
			ChartAccessor.AttachMouseHandler<MouseEventHandler, Control>(chart, new MouseEventHandler(OnLegendMouseClick), 885, 800);
			chart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(OnCustomizeLegend);
			chart.PrePaint += new EventHandler<ChartPaintEventArgs>(OnChartPaint);
			ChartStyleHelper.AttachPaintHandler<Control, PaintEventHandler>(chart, new PaintEventHandler(PaintOverlay), 682, 650);
			IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.AttachOpeningHandler<CancelEventHandler, ToolStripDropDown>(contextMenu, new CancelEventHandler(OnContextMenuOpening), 125, '\u001B');
			AttachClickHandler<ToolStripItem, EventHandler>(resetMenuItem, new EventHandler(OnSeriesDataChanged), 215, 'î');
			AttachClickHandler<ToolStripItem, EventHandler>(contextMenuItem, new EventHandler(OnRefreshTick), 560, 'ȉ');
			MetroColorGeneratorParameters parameters = IxroLio.Volatility.Resources.CtlSkewness.GetColorParameters('Ȼ', 623);
			// A brightness above 127 selects the first color of each pair below. For example, 200
			// gives series 0 the color (72,0,255) and series 3 the color (79,79,40), while 100
			// gives White and Crimson.
			int brightness = IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.GetBrightness(ChartFormatter.GetColor(ref parameters, 375, 267), 500, 'ƕ');
			neutralColor = ((brightness > 127) ? ChartAccessor.GetColor('Ǌ', 473) : IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.GetThemeColor(22, 64));
			disabledColor = ((brightness > 127) ? IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.GetPaletteColor('Ɛ', 'Ɖ') : IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.GetPaletteColor('˔', 'ˌ'));
			positiveColor = ((brightness > 127) ? IxroLio.Volatility.Properties.Resources.GetColor(210, 197) : IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.GetPaletteColor('Ρ', 'μ'));
			highlightColor = ((brightness > 127) ? IxroLio.Volatility.Properties.Resources.GetColor(618, 626) : ChartAccessor.GetColor('Ȥ', 560));
			gridColor = ((brightness > 127) ? IxroLio.Volatility.Controls.VolatilityViewSettings.WithAlpha(128, IxroLio.Volatility.Properties.Resources.GetColor(263, 272), 'ͽ', '\u0355') : IxroLio.Volatility.Controls.VolatilityViewSettings.WithAlpha(64, IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.GetPaletteColor('ø', 'å'), 'ŏ', 'ŧ'));
			accentColor = ((brightness > 127) ? IxroLio.Volatility.Controls.VolatilityViewSettings.WithAlpha(64, ChartAccessor.GetColor('ϛ', 968), 'Ƈ', 'Ư') : IxroLio.Volatility.Controls.VolatilityViewSettings.WithAlpha(32, IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.GetThemeColor(991, 905), '\u032F', '\u0307'));
			IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.SetStripColor<StripLine>(upperStripLine, neutralColor, 304, 293);
			IxroLio.Volatility.Resources.CtlSkewness.SetBorderColor<StripLine>(upperStripLine, neutralColor, 410, 506);
			IxroLio.Volatility.Resources.CtlSkewness.SetBorderColor<StripLine>(upperStripLine, neutralColor, 925, 962);
			parameters = IxroLio.Volatility.Resources.CtlSkewness.GetColorParameters('ʁ', 725);
			// Three separate parameter sets color the chart control, the chart itself and the
			// legend panel.
			ChartStyleHelper.SetBackColor<Control>(chart, ChartFormatter.GetColor(ref parameters, 739, 671), 206, 232);
			parameters = IxroLio.Volatility.Resources.CtlSkewness.GetColorParameters('V', 2);
			ChartFormatter.SetBackColor<Chart>(chart, ChartFormatter.GetColor(ref parameters, 589, 561), 179, 172);
			parameters = IxroLio.Volatility.Resources.CtlSkewness.GetColorParameters('\u0302', 854);
			ChartStyleHelper.SetBackColor<Control>(viewState.LegendPanel, ChartFormatter.GetColor(ref parameters, 568, 580), 305, 279);
			// Null titles are skipped. The title at index 2 is then recolored with accentColor, so
			// the chart needs at least three titles.
			foreach (Title item in IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.GetTitles<Chart>(chart, 540, 'ȇ')) {
				if (item != null)
				{
					IxroLio.Volatility.Resources.ctlStockVolatility2.SetTitleColor<Title>(item, neutralColor, 651, 647);
				}
			}
			IxroLio.Volatility.Resources.ctlStockVolatility2.SetTitleColor<Title>(IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.GetTitles<Chart>(chart, 186, '¡')[2], accentColor, 104, 100);
			Axis[] array = ChartStyleHelper.GetAxes<ChartArea>(IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.GetChartAreas<Chart>(chart, 234, 187)[0], 415, 409);
			// Each non-null axis gets its line, labels and major tick marks in neutralColor and
			// its major grid in disabledColor, which keeps the grid fainter than the axes.
			for (int i = 0; i < array.Length; i++)
			{
				Axis axis = array[i];
				if (axis != null)
				{
					IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetAxisColor<Axis>(axis, neutralColor, 'ȗ', 'Ȏ');
					IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetLabelColor<LabelStyle>(IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.GetLabelStyle<Axis>(axis, 850, 862), neutralColor, 762, 'ʇ');
					IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetAxisColor<Axis>(axis, neutralColor, 'ş', 'Ņ');
					axis.MajorTickMark.LineColor = neutralColor;
					axis.MajorGrid.LineColor = disabledColor;
				}
			}
			foreach (Legend legend in chart.Legends)
			{
				if (legend != null)
				{
					legend.ForeColor = neutralColor;
					legend.TitleForeColor = neutralColor;
				}
			}
			// Series 0 to 3 are addressed by fixed index, so the chart must define at least four
			// series.
			chart.Series[0].Color = ((brightness > 127) ? Color.FromArgb(72, 0, 255) : Color.White);
			chart.Series[1].Color = ((brightness > 127) ? Color.FromArgb(255, 106, 0) : Color.FromArgb(255, 165, 0));
			chart.Series[2].Color = ((brightness > 127) ? Color.FromArgb(255, 0, 255) : Color.FromArgb(125, 251, 251));
			chart.Series[3].Color = ((brightness > 127) ? Color.FromArgb(79, 79, 40) : Color.Crimson);
			// Borders and marker borders copy each series color, so every series draws in a single
			// color.
			foreach (Series series in chart.Series)
			{
				if (series != null)
				{
					series.BorderColor = series.Color;
					series.MarkerBorderColor = series.Color;
				}
			}
			// Label text comes from FormatStrings.Get; the status and footer texts are replaced
			// again when the reset-labels message arrives.
			headerLabel.Text = FormatStrings.Get(1390265304, 19, 8, 10);
			statusLabel.Text = FormatStrings.Get(1390265300, 28, 4, 10);
			footerLabel.Text = FormatStrings.Get(1390265303, 8, 7, 0);
			headerLabel.ForeColor = neutralColor;
			statusLabel.ForeColor = neutralColor;
			footerLabel.ForeColor = neutralColor;
			// The marker is bound to the primary X axis of the first chart area and drawn in the
			// neutral color.
			skewMarker = new beeUI.HorizontalValueMarker(chart.ChartAreas[0].AxisX, AxisType.Primary, neutralColor, IxroLio.Volatility.Resources.ctlStockVolatility2.GetMarkerSize(2, 7L, 780993167));
		}

		protected override void Dispose(bool disposing)
		{
			// Managed cleanup runs only when disposing; base.Dispose runs in both cases.
			if (disposing)
			{
				// Runs while viewState.Context is still set, before the context is released below.
				ApplyStrategyState();
				if (viewState.Context != null)
				{
					// The settings are marked detached before the context is released, and only
					// when the context has settings.
					if (IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.GetSettings<StrategyContext>(viewState.Context, 1, 40) != null)
					{
						IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.SetDetached<StrategySettings>(IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.GetSettings<StrategyContext>(viewState.Context, 131, 170), true, 'ɘ', 575);
					}
					ChartCollectionAccessor.Release<StrategyContext>(viewState.Context, 415, 482);
					viewState.Context = null;
				}
				// Each resource is nulled after release, so a second Dispose call skips it.
				ManualResetEvent manualResetEvent = completionEvent;
				if (manualResetEvent != null)
				{
					DisposeHandle<WaitHandle>(completionEvent, 539, 634);
					completionEvent = null;
				}
				if (viewState.Components != null)
				{
					viewState.Components.Dispose();
					viewState.Components = null;
				}
			}

			base.Dispose(disposing);
		}

		protected override void WndProc(ref Message m)
		{
			// Handled ids return without calling the base handler; any other message falls through
			// to base.WndProc.
			switch (IxroLio.Volatility.Controls.ctlVolatility.GetMessageId(ref m, 114, '|'))
			{
			case WmRefreshChart:
				IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.InvalidateChart<Chart>(chart, 'Ǯ', 394);
				return;
			case WmResetLabels:
				IxroLio.Volatility.Resources.ctlStockVolatility2.SetText<string, Control>(statusLabel, FormatStrings.Get(1390265304, 27, 8, 15), 327, 'Ā');
				SetForeColor<Control>(statusLabel, neutralColor, 949, 'σ');
				IxroLio.Volatility.Resources.ctlStockVolatility2.SetText<string, Control>(timeLabel, string.Empty, 536, 'ɟ');
				IxroLio.Volatility.Resources.ctlStockVolatility2.SetText<string, Control>(footerLabel, FormatStrings.Get(1390265296, 14, 0, 8), 761, 'ʾ');
				SetForeColor<Control>(footerLabel, neutralColor, 748, 'ʚ');
				return;
			case WmQuoteReceived:
				{
					// An empty queue or a null tuple is dropped without updating the display.
					if (pendingQuotes.TryDequeue(out var result) && result != null)
					{
						UpdateDisplay(result.Item1, result.Item2, result.Item3);
					}
					return;
				}
			case WmPriceChanged:
				{
					// Stores NaN back into latestPrice and forwards the returned value only when
					// it is finite, so a NaN or infinite value raises nothing.
					double num = latestPrice.Set(double.NaN);
					if (!double.IsInfinity(num) && !double.IsNaN(num))
					{
						RaisePriceChanged(num);
					}
					return;
				}
			default:
				base.WndProc(ref m);
				break;
			}
		}

		private void AttachContext(StrategyContext context, bool force)
		{
			// This object carries the owner and the context into the delegates used by the task
			// and its continuation.
			ComparisonPart.ExpiryFilterContext filter = new ComparisonPart.ExpiryFilterContext();
			filter.Owner = this;
			filter.Context = context;
			// The strategy is replaced and suspension is cleared only when a different context
			// object is passed or force is true. The same object without force keeps the current
			// state.
			if (!object.ReferenceEquals(strategy, filter.Context) || force)
			{
				strategy = filter.Context;
				SetSuspended(false);
			}
			// The rebuild starts in every case, even when the strategy did not change.
			// ContinueWith with no options runs RefreshLabels after the task ends, whether it
			// succeeded or faulted.
			IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard_it.StartTask<Action>(new Action(filter.RebuildStrategyOptions), 653, 706).ContinueWith(new Action<Task>(filter.RefreshLabels));
		}
	}
}
