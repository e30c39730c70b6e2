/*
 * Builds the implied-volatility comparison chart control and tears it down. The constructor fills
 * the shared chartState with empty thread-safe holders, a 500-bar, one-minute setup and hover
 * sentinels. It then forces a window handle and binds the designer's four series and their
 * last-value markers by index. Next it wires a 100 ms refresh timer and the chart's paint, mouse
 * and legend handlers, and themes every chart part from the canvas luminance. InitializeComponent
 * must run before any chart access, and Dispose releases the timer, close event and designer
 * components.
 */
using calneVo;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Volatility.Controls.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using VolatilityCharts;
namespace IxroLio.Volatility.Controls.Charts {
	public partial class ctlImpliedCompare : System.Windows.Forms.UserControl { 
		 public ctlImpliedCompare() {
			 // chartState is created first because nearly every later step stores into or reads
			 // from its fields.
			 chartState = new ImpliedVolatilityChart.ChartControls();
			 // Both thread-safe holders start with a null payload rather than an empty list or
			 // tuple.
			 SafeItems = new ThreadSafeObject<List<ImpliedPoint>>(null);
			 chartState.ValueCache = new ThreadSafeObject<Tuple<double, double, double, double, double, double>>(null);
			 barCount = 500;
			 periodicity = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 1);
			 chartState.IsRunning = true;
			 hasCrosshair = true;
			 // Both hover values start at -1, below any valid pixel column or point index.
			 hoverX = -1;
			 hoverIndex = -1;
			 // These starting colors are placeholders that the luminance-based choices further
			 // down overwrite.
			 accentColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ƛ', 443);
			 chartState.LineColor = ImpliedVolatilityChart.ColorForCode('ͥ', 824);
			 // InitializeComponent creates chart and the other designer controls, so it has to
			 // precede every line that touches them.
			 InitializeComponent();
			 InitializeControl(this, 417, 'ǰ');
			 // A native window is forced into existence here so that the Handle captured on the
			 // next line is real.
			 if (!IxroLio.Volatility.Resources.ctlImpliedRealTime.IsControlReady(this, 'ǖ', 467)) CreateHandle();
			 // HandleRef pairs the raw handle with this control, keeping the control reachable
			 // while the handle is used in interop calls.
			 windowHandle = new System.Runtime.InteropServices.HandleRef(this, Handle);
			 IxroLio.Volatility.Resources.CtlSkewness.InitializeChart(chart, 827, 812);
			 SerializationExtensions.ApplyMetroStyle(chartState.RangeSlider, 'ΐ', 909);
			 // The cached strip line is the first one on the X axis of the first chart area.
			 stripLine = ((Collection<StripLine>)
				 IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetStripLines(UiPropertyHelpers.GetChartAxisX(((Collection<ChartArea>)
						 ctlVolatilityCone.GetChartAreas(chart, 'Ŗ', 'Ő'))[0], 895, 816), 288, 288))[0];
			 // Series roles come purely from position in the designer collection: 0 primary, 1
			 // compare, 2 secondary, 3 benchmark. Reordering them in the designer swaps their
			 // roles and colors.
			 chartState.PrimarySeries = ((Collection<Series>)
				 SerializationExtensions.GetSeriesCollection(chart, 629, 573))[0] as Series;
			 compareSeries = ((Collection<Series>)
				 SerializationExtensions.GetSeriesCollection(chart, 704, 648))[1];
			 chartState.SecondarySeries = ((Collection<Series>) 
				SerializationExtensions.GetSeriesCollection(chart, 136, 192))[2] as Series;
			 benchmarkSeries = ((Collection<Series>)
				 SerializationExtensions.GetSeriesCollection(chart, 632, 560))[3];
			 chartState.CrossHair = new beeUI.CrossHairHelper();
			 closeEvent = new ManualResetEvent(false);
			 // The timer is created inline and stored in chartState, then given a 100 ms interval
			 // between two ConfigureTimer calls.
			 IVCompareDataSerializationSupport.ConfigureTimer(chartState.RefreshTimer = new System.Timers.Timer(), true, 973, 'σ');
			 IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.SetTimerInterval(chartState.RefreshTimer, 100d, '·', 170);
			 IVCompareDataSerializationSupport.ConfigureTimer(chartState.RefreshTimer, true, 825, '̶');
			 // System.Timers.Timer raises Elapsed on a thread-pool thread, so
			 // OnRefreshTimerElapsed runs off the UI thread.
			 CtlRealTimeImpliedVolatility.AddElapsedHandler(chartState.RefreshTimer, new ElapsedEventHandler(OnRefreshTimerElapsed), 'Ǌ', 444);
			 // Four markers follow: lastValueMarker tracks series 0, PrimaryMarker series 1,
			 // secondaryMarker series 2 and SecondaryMarker series 3, all on the first chart area.
			 lastValueMarker = new beeUI.LastValueMarker(
				 ((Collection<ChartArea>)ctlVolatilityCone.GetChartAreas(chart, 'Ϊ', 'ά'))[0], 
				 chartState.PrimarySeries, StringTable.LookupString(10L, 4, 1668618783, null));
			 chartState.PrimaryMarker = new beeUI.LastValueMarker(
				 ((Collection<ChartArea>)ctlVolatilityCone.GetChartAreas(chart, 'Ą', 'Ă'))[0], 
				 compareSeries, StringTable.LookupString(7L, 0, 1668618779, null));
			 secondaryMarker = new beeUI.LastValueMarker(
				 ((Collection<ChartArea>)ctlVolatilityCone.GetChartAreas(chart, '̠', '̦'))[0], 
				 chartState.SecondarySeries, StringTable.LookupString(3L, 6, 1668618781, null));
			 chartState.SecondaryMarker = new beeUI.LastValueMarker(
				 ((Collection<ChartArea>)ctlVolatilityCone.GetChartAreas(chart, 'Ɏ', 'Ɉ'))[0], 
				 benchmarkSeries, StringTable.LookupString(14L, 6, 1668618781, null));
			 // Paint, two plain event handlers, mouse wheel, mouse move, legend customization and
			 // mouse up are all attached to the one chart.
			 SerializationExtensions.AttachPaintHandler(chart, new PaintEventHandler(OnChartPaint), 680, '˟');
			 IxroLio.Volatility.Forms.FrmTriggerLevels.AttachEventHandler(chart, new EventHandler(RefreshFocus), 868, '̆');
			 IxroLio.Volatility.Forms.FrmTriggerLevels.AttachEventHandler(chart, new EventHandler(ClearTrackingState), 614, 'ȅ');
			 CtlPriceLevelsView.AddMouseWheelHandler(chart, new MouseEventHandler(UpdateRangeFromSlider), 705, 'ˆ');
			 CtlRealTimeImpliedVolatility.AddMouseMoveHandler(chart, new MouseEventHandler(OnChartMouseMove), 'ǭ', 494);
			 chart.CustomizeLegend += BuildLegendItems;
			 IxroLio.Volatility.Resources.CtlSkewness.AddMouseUpHandler(chart, new MouseEventHandler(ToggleSeriesOnLegendClick), 'G', 78);
			 // The theme's canvas color is reduced to a luminance value, and the fixed threshold
			 // 127 splits light from dark backgrounds for every later color choice.
			 MetroColorGeneratorParameters metroParameters = ImpliedVolatilityChart.GetMetroParameters(492, 435);
			 int luminance = GetLuminance(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetCanvasColor(ref metroParameters, 230, 254), 630, 525);
			 // On a light canvas (say luminance 200) the first branch of each conditional wins, so
			 // the darker variants are picked. For MaxLabel that means (0, 96, 128) instead of (0,
			 // 192, 255).
			 accentColor = luminance > 127 ? 
				 IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ƈ', 425) : 
				 IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ǲ', 466);
			 chartState.LineColor = luminance > 127 ? ImpliedVolatilityChart.PickNamedColor('Ɠ', 452) : ImpliedVolatilityChart.ColorForCode('Ư', 498);
			 metroParameters = ImpliedVolatilityChart.GetMetroParameters(179, 236);
			 IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ApplyBackColor(chartState.ChartPanel, IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetCanvasColor(ref metroParameters, 105, 113), 3, 9);
			 IxroLio.Volatility.Properties.Resources.SetControlForeColor(chartState.MaxLabel,
				 luminance > 127 ? ImpliedVolatilityChart.MakeColor(0, 96, 128, 'ύ', 972) :
				 ImpliedVolatilityChart.MakeColor(0, 192, 255, '̝', 796), 675, 676);
			 IxroLio.Volatility.Properties.Resources.SetControlForeColor(chartState.AverageLabel, luminance > 127 ? 
				 ImpliedVolatilityChart.MakeColor(128, 0, 128, 'ï', 238) : 
				 IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('2', 21), 407, 400);
			 metroParameters = ImpliedVolatilityChart.GetMetroParameters(953, 998);
			 IxroLio.Volatility.Properties.Resources.SetControlForeColor(chartState.StatusLabel, 
				 IxroLio.Volatility.Resources.CtlSkewness.GetBaseColor(ref metroParameters, '-', 35), 836, 835);
			 metroParameters = ImpliedVolatilityChart.GetMetroParameters(977, 910);
			 // statusLabel gets the inverse of the base color, while chartState.StatusLabel above
			 // got the base color itself.
			 IxroLio.Volatility.Properties.Resources.SetControlForeColor(statusLabel, 
				 ImpliedVolatilityChart2.InvertColor(IxroLio.Volatility.Resources.CtlSkewness.GetBaseColor(ref metroParameters, 'ǥ', 491), 19, 81), 332, 331);
			 metroParameters = ImpliedVolatilityChart.GetMetroParameters(75, 20);
			 IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ApplyBackColor(chart, IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetCanvasColor(ref metroParameters, 385, 409), 705, 715);
			 metroParameters = ImpliedVolatilityChart.GetMetroParameters(535, 584);
			 StringTable.SetBackSecondaryColor(chart, IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetCanvasColor(ref metroParameters, 966, 990), 'Ú', 241);
			 SnapshotCache.SetBorderlineColor(chart, accentColor, 483, 'ƭ');
			 // Every title first takes the accent color. The second title is overridden right
			 // after, so this loop must run before that override.
			 foreach (Title title in (Collection<Title>)IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(chart, 568, 'ȭ')) {
				if (title != null) IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.SetTitleForeColor(title, accentColor, 442, 442);
			 }
			 IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.SetTitleForeColor(((Collection<Title>)
				IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(chart, 374, 'ţ'))[1], 
				 luminance > 127 ? IxroLio.Volatility.Forms.FrmTriggerLevels.MakeColor(64, 0, 0, 0, 645, 660) : 
				 IxroLio.Volatility.Forms.FrmTriggerLevels.MakeColor(32, 255, 255, 255, 526, 543), 682, 682);
			 Axis[] axes = (Axis[])ImpliedVolatilityChart.GetAxes(
				 ((Collection<ChartArea>)ctlVolatilityCone.GetChartAreas(chart, '¹', '¿'))[0], 973, 924);
			 // For each axis the line, labels, title and major tick marks take the accent color,
			 // while the major grid takes chartState.LineColor.
			 for (int index = 0; index < axes.Length; index++) {
				Axis axis = axes[index];
				if (axis != null) {
					IxroLio.Volatility.Resources.CtlSkewness.SetAxisLineColor(axis, accentColor, 91, 62);
					SetForeColor(CtlRealTimeImpliedVolatility.GetAxisLabelStyle(axis, 'ʪ', 660), accentColor, 962, 910);
					IxroLio.Volatility.Resources.CtlSkewness.SetAxisTitleColor(axis, accentColor, 'ͨ', '́');
					IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetGridLineColor(
							IxroLio.Volatility.Resources.CtlSkewness.GetMajorTickMark(axis, 980, 956), accentColor, '±', '¶');
					IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetGridLineColor(
							IxroLio.Volatility.Resources.CtlSkewness.GetMajorGrid(axis, 'Ƀ', 'ȏ'), chartState.LineColor, 'ŕ', 'Œ');
				}
			 }
			 foreach (Legend legend in (Collection<Legend>)SnapshotCache.GetLegends(chart, 'Ņ', 'ŗ')) {
				if (legend != null) {
					ImpliedVolatilityChart.StyleLegend(legend, accentColor, 'ˊ', 658);
					legend.TitleForeColor = accentColor;
				}
			 }
			 // All series first get the accent for border and labels. The lines that follow then
			 // replace fill and border colors per role.
			 foreach (Series series in chart.Series) {
				if (series != null) {
					series.BorderColor = accentColor;
					series.LabelForeColor = accentColor;
				}
			 }
			 // Color.FromArgb(128, accentColor) keeps the accent's RGB at half opacity. The
			 // alpha-32 fills below are roughly one-eighth opaque.
			 chartState.PrimarySeries.BorderColor = Color.FromArgb(128, accentColor);
			 chartState.PrimarySeries.Color = luminance > 127 ? Color.FromArgb(32, 0, 96, 128) : Color.FromArgb(32, 0, 192, 255);
			 chartState.PrimarySeries.BackSecondaryColor = luminance > 127 ? Color.FromArgb(32, 0, 0, 64) : Color.FromArgb(32, 0, 0, 128);
			 compareSeries.BorderColor = luminance > 127 ? Color.FromArgb(128, 128, 0, 128) : Color.FromArgb(128, 255, 0, 255);
			 compareSeries.Color = luminance > 127 ? Color.FromArgb(32, 128, 0, 128) : Color.FromArgb(32, 255, 0, 255);
			 compareSeries.BackSecondaryColor = luminance > 127 ? Color.FromArgb(32, 64, 0, 64) : Color.FromArgb(32, 128, 0, 128);
			 // The secondary series follows the Metro base color, and the benchmark takes
			 // Inverse() of that color, so the two contrast.
			 chartState.SecondarySeries.BorderColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
			 chartState.SecondarySeries.Color = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
			 benchmarkSeries.BorderColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor.Inverse();
			 benchmarkSeries.Color = benchmarkSeries.BorderColor;
			 // The first X-axis strip line and the X cursor are recolored to the accent value
			 // chosen above.
			 chart.ChartAreas[0].AxisX.StripLines[0].BorderColor = accentColor;
			 chart.ChartAreas[0].AxisX.StripLines[0].BackColor = accentColor;
			 chart.ChartAreas[0].AxisX.StripLines[0].ForeColor = accentColor;
			 chart.ChartAreas[0].CursorX.LineColor = accentColor;
			 chartState.ToolbarPanel.BackColor = accentColor;
			 // The compare layout is set up only after all styling is in place.
			 InitializeCompareLayout();
		}
		/// <summary>
		/// Each resource is nulled after release, so a repeated Dispose(true) call skips what is
		/// already gone.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// The refresh timer is stopped and released first, so no new Elapsed callbacks are
				// raised while the rest is torn down.
				if (chartState.RefreshTimer != null) { chartState.RefreshTimer.Dispose(); chartState.RefreshTimer = null; }
				if (closeEvent != null) { IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.DisposeHandle(closeEvent, 303, 'Ę'); closeEvent = null; }
				if (components != null) { components.Dispose(); components = null; }
			}
			// The base class is disposed on every path, including when disposing is false.
			base.Dispose(disposing);
		}
	}
}
