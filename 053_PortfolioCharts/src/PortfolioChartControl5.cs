/*
 * Shows a portfolio as a line chart with one series per strategy, plus a range slider and a
 * periodicity menu. Assigning Portfolio applies view settings and marks the chart for a full
 * rebuild. INT_FullRedraw then recreates the series in strategy-key order, calls INT_Redraw, and
 * resizes the slider to the longest series. Periodicity, labels, menu items, the cursor strip line
 * and history editors live in one view-state object built in the constructor. Each full rebuild is
 * timed, and the timing feeds a static average shared by every instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using beeUI;
using DataFeed;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using IxroLio.UI.Forms.Portfolio;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using IxroLio.Payoff.Controls;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioChartControl5 : AbstractPartControl
	{
		#region Private Properties

		private ChartMode activeTab;
		private string caption;
		private int selectedIndex;
		private Color accentColor2;
		private Color downColor;
		private Color accentColor;
		private PortfolioData portfolio;
		/// <summary>
		/// Maps each chart series to its legend cell; the concurrent map is cleared and released on
		/// dispose.
		/// </summary>
		private ConcurrentDictionary<Series, LegendCell> legendCells;
		/// <summary>
		/// Static, so one running average covers all instances, in milliseconds; zero means no
		/// sample yet, so the next rebuild seeds it directly.
		/// </summary>
		private static double averageRedrawMs;
		private Control focusedControl;
		private IContainer components;
		private Panel contentPanel;
		private beeTableLayoutPanel layoutPanel;
		private Label captionLabel;
		private Label headerLabel;
		private Label statusLabel;
		private Label footerLabel;
		private Chart chart;
		private ContextMenuStrip chartMenu;
		private ToolStripMenuItem viewMenuItem;
		private ToolStripMenuItem compactViewMenuItem;
		private ToolStripMenuItem exportMenuItem;
		private ToolStripMenuItem monthItem;
		private ToolStripSeparator firstSeparator;
		private ToolStripMenuItem weekItem;
		private ToolStripSeparator secondSeparator;
		private ToolStripMenuItem dayItem;
		private NHRangeSlider rangeSlider;
		/// <summary>
		/// Shared view state holding the periodicity, labels, menu items, cursor line, redraw event
		/// and open history editors.
		/// </summary>
		private PortfolioTabView.ViewControls state;

		#endregion

		#region Private Methods

		/// <summary>
		/// Win32 GetFocus returns the handle of the window with keyboard focus on the calling
		/// thread.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern nint GetFocus();

		#endregion

		#region Public Properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PortfolioData Portfolio
		{
			get => portfolio;
			// View settings are applied before the rebuild flag is set, and the chart itself is
			// not redrawn here.
			set
			{
				portfolio = value;
				ApplyViewSettings();
				m_fullRedrawRequired = true;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StrategyContext Strategy
		{
			get => null;
			set => strategy = null;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PeriodicityPair Periodicity
		{
			get => state.Periodicity;
			// Goes through SetPeriodicity rather than writing the view state directly.
			set => SetPeriodicity(value);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static double AverageRenderTime => averageRedrawMs;

		#endregion

		#region Constructor, Deconstructor

		public PortfolioChartControl5()
		{
			// The view state must exist before InitializeComponent and the tagging calls below,
			// which reference its labels and menu items.
			state                                          = new PortfolioTabView.ViewControls();
			state.Periodicity                              = new PeriodicityPair(DataFeed.Periodicity.Daily, 1);
			caption                                        = string.Empty;
			// Starts at -1 rather than a valid index.
			selectedIndex                                  = -1;
			state.RedrawEvent                              = new ManualResetEvent(initialState: false);
			accentColor2                                   = PortfolioColorPanel.PickColor('\u0164', '\u0100');
			downColor                                      = PortfolioColorPanel.PickColor(477, 394);
			accentColor                                    = PortfolioChartControl3.PickColor(938, 953);
			state.LineColor                                = PortfolioSettingsControl4.ResolveColor('\u0095', '\u008F');
			legendCells                                    = new ConcurrentDictionary<Series, LegendCell>();
			// DateTime.MaxValue is the starting value, so any real date compares earlier;
			// INT_FullRedraw resets it the same way.
			state.FirstDate                                = DateTime.MaxValue;
			state.HistoryEditors                           = new Dictionary<StrategyContext, frmPortfolioHistoryDataEditor>();
			InitializeComponent();
			PortfolioAnalysisControl2.InitializeChart(chart, '\u0202', 590);
			strategy = null;
			HedgeSettingsForm2.SetTag<object, Control>(headerLabel,          ChartMode.Header,   811, '\u037F');
			HedgeSettingsForm2.SetTag<object, Control>(state.TitleLabel,     ChartMode.Title,    563, '\u0267');
			HedgeSettingsForm2.SetTag<object, Control>(state.SubtitleLabel,  ChartMode.Subtitle, 991, '\u038B');
			HedgeSettingsForm2.SetTag<object, Control>(statusLabel,          ChartMode.Status,   945, '\u03E5');
			HedgeSettingsForm2.SetTag<object, Control>(state.SummaryLabel,   ChartMode.Summary,  348, '\u0108');
			HedgeSettingsForm2.SetTag<object, Control>(footerLabel,          ChartMode.Footer,   334, '\u011A');
			HedgeSettingsForm2.SetTag<object, Control>(state.LegendLabel,    ChartMode.Legend,   360, '\u013C');
			HedgeSettingsForm2.SetTag<object, Control>(state.ScaleLabel,     ChartMode.Scale,    146, '\u00C6');
			HedgeSettingsForm2.SetTag<object, Control>(captionLabel,         ChartMode.Caption,  488, '\u01BC');
			HedgeSettingsForm2.SetTag<object, Control>(state.RangeLabel,     ChartMode.Range,    721, '\u0285');
			HedgeSettingsForm2.SetTag<object, Control>(state.TotalLabel,     ChartMode.Total,    858, '\u030E');
			ApplyForeColors();
			state.CursorLine = HedgeSettingsForm2.GetAxis(chart.ChartAreas[0], 8, '\u0001').StripLines[0];
			if (state.CursorLine != null)
				PortfolioSettingsControl3.SetStripLineOffset(state.CursorLine, double.NegativeInfinity, 11, 63);
			chart.CustomizeLegend += CustomizeLegend;
			RenameDialog.AddMouseHandlers<MouseEventHandler, Control>(chart, new MouseEventHandler(ToggleSeriesOnLegendClick), 140, '\u00A9');
			RenameDialog.AddMouseMoveHandler<MouseEventHandler, Control>(chart, new MouseEventHandler(OnChartMouseMove), 386, 453);
			PortfolioColorPanel.AttachEventHandler<Control, EventHandler>(chart, new EventHandler(UpdateFocusedControl), 321, 304);
			BloombergRatesRow.AttachEventHandler<EventHandler, Control>(chart, new EventHandler(RefreshStripLines), '\u0348', 782);
			CashFlowValueResolver.AttachMouseHandler<Control, MouseEventHandler>(chart, new MouseEventHandler(ApplySliderRange), 140, 254);
			chart.PrePaint += OnChartPaint;
			// Removes any series left from component setup, so series come only from
			// INT_FullRedraw.
			chart.Series.Clear();
			// Each periodicity menu item carries its PeriodicityPair in Tag. viewMenuItem,
			// compactViewMenuItem, exportMenuItem and monthItem hold the 15-minute, 1-hour, 4-hour
			// and weekly values.
			state.OneMinuteItem.Tag     = new PeriodicityPair(DataFeed.Periodicity.Minutely, 1);
			state.FiveMinutesItem.Tag   = new PeriodicityPair(DataFeed.Periodicity.Minutely, 5);
			state.TenMinutesItem.Tag    = new PeriodicityPair(DataFeed.Periodicity.Minutely, 10);
			viewMenuItem.Tag            = new PeriodicityPair(DataFeed.Periodicity.Minutely, 15);
			state.ThirtyMinutesItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutely, 30);
			compactViewMenuItem.Tag     = new PeriodicityPair(DataFeed.Periodicity.Hourly,   1);
			state.TwoHoursItem.Tag      = new PeriodicityPair(DataFeed.Periodicity.Hourly,   2);
			exportMenuItem.Tag          = new PeriodicityPair(DataFeed.Periodicity.Hourly,   4);
			state.OneDayItem.Tag        = new PeriodicityPair(DataFeed.Periodicity.Daily,    1);
			monthItem.Tag               = new PeriodicityPair(DataFeed.Periodicity.Weekly,   1);
			// Checks the one-day item to match the default Daily/1 periodicity set above.
			state.OneDayItem.Checked = true;
			UIStyler.SetMetroStyle(rangeSlider);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Iterates over a copy so that changes to HistoryEditors while forms close cannot
				// break the enumeration.
				var tc = new Dictionary<StrategyContext, frmPortfolioHistoryDataEditor>(state.HistoryEditors);
				foreach (var kvp in tc)
					if (kvp.Value != null)
						PortfolioSettingsControl2.CloseForm(kvp.Value, '\u00F2', 186);
				if (state.RedrawEvent != null)
				{
					state.RedrawEvent.Dispose();
					state.RedrawEvent = null;
				}
				legendCells?.Clear();
				legendCells = null;
				components?.Dispose();
				components = null;
				state.Periodicity = null;
				state.CursorLine = null;
				portfolio   = null;
				state.SelectedLegendCell = null;
				// Because the field is static, disposing any one instance resets the shared
				// render-time average for all of them.
				averageRedrawMs       = 0;
			}
			base.Dispose(disposing);
		}
		protected override void WndProc(ref Message m)
		{
			// Message 1025 only invalidates the chart and returns, so the base window procedure
			// never sees it.
			if (m.Msg == 1025)
			{
				StateCodeAttribute.InvalidateChart(chart, 223, 128);
				return;
			}
			base.WndProc(ref m);
		}
		protected override void INT_FullRedraw()
		{
			// The finally block below runs even on the early return, so the slider is reset and a
			// timing sample is taken for an empty chart too.
			var stopwatch = new Stopwatch();
			try
			{
				stopwatch.Start();
				// Series are cleared before the null checks, so a missing portfolio, strategy set
				// or periodicity leaves an empty chart rather than stale lines.
				chart.Series.Clear();
				state.FirstDate = DateTime.MaxValue;
				if (portfolio == null || portfolio.Strategies == null || state.Periodicity == null)
					return;
				SetTitleText(chart.Titles[2], string.Concat(PortfolioChartControl2.DecodeText(2, 975719482, null), state.Periodicity.ToString()), 933, '\u03CC');
				// Ordering by key keeps series order stable between rebuilds, whatever the
				// dictionary's internal order.
				foreach (KeyValuePair<string, StrategyContext> kvp in portfolio.Strategies.OrderBy(pair => pair.Key))
				{
					var series = new Series
					{
						Name = StrategyHedgeForm.GetDisplayName(kvp.Value, '\u036D', 851) as string,
						ChartType = SeriesChartType.Line
					};
					PortfolioChartControl2.SetPointColor(series, ChartPartControl.GetContextColor(kvp.Value, 103, 'q'), '\u0312', 789);
					ExecutionHelper.ApplyColor(series, ChartPartControl.GetContextColor(kvp.Value, 875, '\u037D'), '\u021E', '\u025A');
					ctlViewHistoryMesh.ApplyWidth(series, 3, '\u025F', 624);
					PortfolioChartControl3.SetXAxisType(series, AxisType.Primary, '\u00D2', 251);
					PortfolioLine.SetYAxisType(series, AxisType.Secondary, 952, '\u03B4');
					// The strategy key is stored on the series as its tag.
					ChartPartControl.SetElementTag(series, kvp.Key, '\u00BF', '\u00F4');
					// Suspended strategies still get a series but start disabled, which keeps one
					// series per strategy.
					CashFlowSettingsControl.SetSeriesEnabled(series, !PortfolioGridControl.IsSuspended(kvp.Value, '\u023C', 631), 919, 897);
					chart.Series.Add(series);
				}
				// INT_Redraw runs only after every strategy has its series.
				INT_Redraw();
			}
			finally
			{
				// The stopwatch may still be running when an exception or early return reaches
				// this block.
				if (stopwatch.IsRunning)
					stopwatch.Stop();
				rangeSlider.Minimum = 0;
				// One slider unit per point of the longest series, never below 1, so a chart with
				// no points still gives a 0..1 range.
				rangeSlider.Maximum = portfolio != null && portfolio.Strategies != null && chart.Series.Count > 0
					? Math.Max(val1: chart.Series.Max(s => s.Points.Count), val2: 1)
					: 1;
				// Resets the selection to span the whole new scale, so a range chosen for the
				// previous portfolio never points past the last point.
				rangeSlider.Range = new NRange1DD(0, rangeSlider.Maximum);
				// A zero average seeds from this sample; otherwise the sample is folded in through
				// XAverage with 50. For example, an average of 0 and a rebuild taking 40 ms gives
				// exactly 40. A rebuild that itself measures 0 ms leaves the average at 0, so the
				// next one seeds again.
				if (Math.Abs(averageRedrawMs) < double.Epsilon)
					averageRedrawMs = stopwatch.ElapsedMilliseconds;
				else
					averageRedrawMs = averageRedrawMs.XAverage(stopwatch.ElapsedMilliseconds, 50);
			}
		}

		#endregion
	}
}
