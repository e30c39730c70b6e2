/*
 * Hosts a real-time volatility chart whose running state, statistics and chart live in a
 * worker-state holder, and styles that chart for the current theme when it is built. The
 * constructor sets every statistic and price to NaN and builds the child controls. It then picks a
 * palette and line, fill, strip and title colours from the luminance of the theme canvas colour,
 * and wires the chart's mouse, paint, legend, menu and timer handlers. Values parked in
 * thread-safe holders (the latest value, a progress tuple, acquisition results) are taken out and
 * applied on the UI thread when WndProc receives the matching custom message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using beeTheoreticals;
using DataFeed;
using IxroLio.UI;
using Color = System.Drawing.Color;
using Label = System.Windows.Forms.Label;
using Timer = System.Windows.Forms.Timer;

namespace VolatilityCharts
{
	internal sealed partial class RealTimeVolatilityPanel : AbstractPartControl
	{
		private readonly List<double> historicalValues;

		private List<double> pendingValues;

		private bool isDragging;

		/// <summary>
		/// Starts at -1 as a sentinel before any mouse press on the chart has been recorded.
		/// </summary>
		private int mouseDownX;

		/// <summary>
		/// Starts as NaN, so it holds no value until something assigns it.
		/// </summary>
		private double lastAxisValue;

		/// <summary>
		/// Starts as NaN like lastAxisValue.
		/// </summary>
		private double lastBaseline;

		private readonly Random random;

		/// <summary>
		/// Used when the canvas luminance is 127 or below, meaning a dark background.
		/// </summary>
		private static readonly Color[] LightPalette;

		/// <summary>
		/// Used when the canvas luminance is above 127, meaning a bright background.
		/// </summary>
		private static readonly Color[] DarkPalette;

		/// <summary>
		/// Holds at most one acquisition result at a time. WndProc message 1028 takes it out by
		/// setting null, so the latest result stored before the message runs is applied once, and a
		/// later duplicate message finds null and does nothing.
		/// </summary>
		private readonly ThreadSafeObject<Tuple<bool, TheoreticalSurfacesCollection>> pendingSurfaces;

		private int lastStep;

		/// <summary>
		/// DateTime.MinValue is earlier than any real timestamp, so the first comparison against a
		/// real time always sees it as older.
		/// </summary>
		private DateTime lastUpdateTime;

		private CancellationTokenSource refreshCancellation;

		/// <summary>
		/// Created as false in the constructor.
		/// </summary>
		private readonly ThreadSafeBool isRunning;

		private IContainer components;

		private beeUI.beeTableLayoutPanel layoutPanel;

		private DevComponents.DotNetBar.PanelEx chartPanel;

		private DevComponents.DotNetBar.PanelEx bottomPanel;

		private beeUI.beeTableLayoutPanel chartLayout;

		private Label titleLabel;

		private Label minLabel;

		private Label captionLabel;

		private Label elapsedLabel;

		private Timer refreshTimer;

		private DevComponents.DotNetBar.Controls.ProgressBarX progressBar;

		private IxroLio.Volatility.Resources.ctlImpliedRealTime.ChartWorkerState realTimeView;

		/// <summary>
		/// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
		/// thread's message queue, or zero when there is none.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocus();

		/// <summary>
		/// Hidden from the property grid and never written into designer code, so setting this
		/// property has no effect at design time.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AutoRefresh
		{
			get
			{
				return realTimeView.IsRunning;
			}
			set
			{
				realTimeView.IsRunning = value;
				// Switching auto-refresh off also clears the current selection. Switching it on
				// leaves the selection as it is.
				if (!value)
				{
					ClearSelection();
				}
			}
		}

		public RealTimeVolatilityPanel()
		{
			realTimeView.Selections = new List<OptionChainTradingClassExpirySelection>();
			historicalValues = new List<double>();
			realTimeView.Minimum = double.NaN;
			realTimeView.Maximum = double.NaN;
			realTimeView.Average = double.NaN;
			realTimeView.Spread = double.NaN;
			// These starting line and fill colours are replaced further down, once the canvas
			// luminance is known.
			realTimeView.LineColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('<', 28);
			realTimeView.FillColor = ImpliedVolatilityChart.ColorForCode('Ȧ', 635);
			mouseDownX = -1;
			// -1 marks that no interval has been set yet.
			realTimeView.Interval = -1;
			realTimeView.IsRunning = true;
			realTimeView.LatestValue = new ThreadSafeDouble(double.NaN);
			realTimeView.SeriesLabels = new Dictionary<Series, Label>();
			lastAxisValue = double.NaN;
			realTimeView.LowPrice = double.NaN;
			realTimeView.HighPrice = double.NaN;
			realTimeView.OpenPrice = double.NaN;
			lastBaseline = double.NaN;
			realTimeView.ClosePrice = double.NaN;
			random = new Random();
			// Progress holder that starts empty. WndProc message 1027 drains it.
			realTimeView.SharedState = new ThreadSafeObject<Tuple<string, int, int, int>>(null);
			pendingSurfaces = new ThreadSafeObject<Tuple<bool, TheoreticalSurfacesCollection>>(null);
			lastUpdateTime = DateTime.MinValue;
			isRunning = new ThreadSafeBool(false);
			InitializeComponent();
			IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.InitializeControl<Control>(this, 419, 'ǲ');
			// When the readiness check fails, the window handle is created here, so the control
			// has a window to receive the custom messages handled in WndProc before it is ever
			// shown.
			if (!IxroLio.Volatility.Resources.ctlImpliedRealTime.IsControlReady<Control>(this, 'Ŕ', 337))
			{
				CreateHandle();
			}
			IxroLio.Volatility.Resources.CtlSkewness.InitializeChart<Chart>(realTimeView.PriceChart, 824, 815);
			// Created unsignalled. Dispose releases it.
			realTimeView.StopSignal = new ManualResetEvent(false);
			((Collection<Series>)SerializationExtensions.GetSeriesCollection<Chart>(realTimeView.PriceChart, 520, 576)).Clear();
			IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetStripLineInterval<StripLine>(((Collection<StripLine>)IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetStripLines<Axis>(UiPropertyHelpers.GetChartAxisX<ChartArea>(((Collection<ChartArea>)IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.GetChartAreas<Chart>(realTimeView.PriceChart, 'ɏ', 'ɉ'))[0], 164, 235), 932, 932))[0], double.NegativeInfinity, '\u0317', '\u0301');
			IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetStripLineInterval<StripLine>(((Collection<StripLine>)IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetStripLines<Axis>(UiPropertyHelpers.GetChartAxisX<ChartArea>(((Collection<ChartArea>)IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.GetChartAreas<Chart>(realTimeView.PriceChart, 'ʁ', 'ʇ'))[0], 524, 579), 999, 999))[1], double.NegativeInfinity, 'ŵ', 'ţ');
			SerializationExtensions.AttachMouseDownHandler<Control, MouseEventHandler>(realTimeView.PriceChart, new MouseEventHandler(OnChartMouseDown), 'Ř', 288);
			IxroLio.Volatility.Resources.CtlSkewness.AddMouseUpHandler<MouseEventHandler, Control>(realTimeView.PriceChart, new MouseEventHandler(OnChartMouseDown2), 'ȼ', 565);
			realTimeView.PriceChart.CustomizeLegend += BuildLegend;
			IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.AddMouseWheelHandler(realTimeView.PriceChart, new MouseEventHandler(HandleMouseWheel), 53, '2');
			IxroLio.Volatility.Forms.FrmTriggerLevels.AttachEventHandler(realTimeView.PriceChart, new EventHandler(HandleRefreshTick), 659, '˰');
			IxroLio.Volatility.Forms.FrmTriggerLevels.AttachEventHandler(realTimeView.PriceChart, new EventHandler(RestoreChartFocus), 730, 'ʸ');
			IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.AddMouseMoveHandler<Control, MouseEventHandler>(realTimeView.PriceChart, new MouseEventHandler(HandleChartMouse), 'ǁ', 450);
			realTimeView.PriceChart.PrePaint += OnChartPaint;
			// GetCanvasColor takes the parameters by ref, so a fresh parameter set is fetched
			// before each call that follows.
			DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters = ImpliedVolatilityChart.GetMetroParameters(962, 925);
			int luminance = IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.GetLuminance(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetCanvasColor(ref parameters, 423, 447), 902, 1021);
			// For example, a luminance of 200 selects DarkPalette, dark-on-light line and fill
			// colours, and Navy strip lines. A luminance of 127 or less selects LightPalette and
			// Yellow strip lines.
			realTimeView.Palette = (luminance > 127) ? DarkPalette : LightPalette;
			realTimeView.LineColor = (luminance > 127) ? IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('¬', 141) : IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('o', 79);
			realTimeView.FillColor = (luminance > 127) ? ImpliedVolatilityChart.PickNamedColor('ʻ', 748) : ImpliedVolatilityChart.ColorForCode('Ϗ', 914);
			parameters = ImpliedVolatilityChart.GetMetroParameters(1023, 928);
			IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ApplyBackColor<Control>(realTimeView.PriceChart, IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetCanvasColor(ref parameters, 742, 766), 965, 975);
			parameters = ImpliedVolatilityChart.GetMetroParameters(154, 197);
			StringTable.SetBackSecondaryColor<Chart>(realTimeView.PriceChart, IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetCanvasColor(ref parameters, 15, 23), 'ï', 196);
			parameters = ImpliedVolatilityChart.GetMetroParameters(53, 106);
			IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ApplyBackColor<Control>(layoutPanel, IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetCanvasColor(ref parameters, 236, 244), 993, 1003);
			// Every title first gets a muted colour that depends on luminance. Title 0 is then
			// overridden with the line colour, so this loop must run first.
			foreach (Title title in (Collection<Title>)IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles<Chart>(realTimeView.PriceChart, 784, '\u0305'))
			{
				if (title != null)
				{
					IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.SetTitleForeColor<Title>(title, (luminance > 127) ? IxroLio.Volatility.Forms.FrmTriggerLevels.MakeColor(64, 0, 0, 0, 61, 44) : IxroLio.Volatility.Forms.FrmTriggerLevels.MakeColor(32, 255, 255, 255, 781, 796), 45, 45);
				}
			}
			IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.SetTitleForeColor<Title>(((Collection<Title>)IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles<Chart>(realTimeView.PriceChart, 912, '\u0385'))[0], realTimeView.LineColor, 817, 817);
			Axis[] axes = ImpliedVolatilityChart.GetAxes<ChartArea>(((Collection<ChartArea>)IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.GetChartAreas<Chart>(realTimeView.PriceChart, '\u0337', '\u0331'))[0], 834, 787) as Axis[];
			// Each non-null axis of the first chart area gets the line colour on its line, labels
			// and title and on one grid element. Its other grid element gets the fill colour.
			for (int i = 0; i < axes.Length; i++)
			{
				Axis axis = axes[i];
				if (axis != null)
				{
					IxroLio.Volatility.Resources.CtlSkewness.SetAxisLineColor<Axis>(axis, realTimeView.LineColor, 618, 527);
					IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.SetForeColor<LabelStyle>(IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.GetAxisLabelStyle<Axis>(axis, '˳', 717), realTimeView.LineColor, 936, 996);
					IxroLio.Volatility.Resources.CtlSkewness.SetAxisTitleColor<Axis>(axis, realTimeView.LineColor, 'r', '\u001B');
					IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetGridLineColor<Grid>(IxroLio.Volatility.Resources.CtlSkewness.GetMajorTickMark<Axis>(axis, 535, 639), realTimeView.LineColor, '\u0003', '\u0004');
					IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetGridLineColor<Grid>(IxroLio.Volatility.Resources.CtlSkewness.GetMajorGrid<Axis>(axis, 'ș', 'ɕ'), realTimeView.FillColor, 'ǽ', 'Ǻ');
				}
			}
			// Null legends are skipped. Text and title colours follow the line colour.
			foreach (Legend legend in realTimeView.PriceChart.Legends)
			{
				if (legend != null)
				{
					legend.ForeColor = realTimeView.LineColor;
					legend.TitleForeColor = realTimeView.LineColor;
				}
			}
			((Collection<StripLine>)((Collection<ChartArea>)realTimeView.PriceChart.ChartAreas)[0].AxisX.StripLines)[0].BorderColor = realTimeView.LineColor;
			((Collection<StripLine>)((Collection<ChartArea>)realTimeView.PriceChart.ChartAreas)[0].AxisX.StripLines)[0].BackColor = realTimeView.LineColor;
			((Collection<StripLine>)((Collection<ChartArea>)realTimeView.PriceChart.ChartAreas)[0].AxisX.StripLines)[0].ForeColor = realTimeView.LineColor;
			((Collection<StripLine>)((Collection<ChartArea>)realTimeView.PriceChart.ChartAreas)[0].AxisX.StripLines)[1].BorderColor = ((luminance > 127) ? Color.Navy : Color.Yellow);
			((Collection<StripLine>)((Collection<ChartArea>)realTimeView.PriceChart.ChartAreas)[0].AxisX.StripLines)[1].BackColor = ((luminance > 127) ? Color.Navy : Color.Yellow);
			((Collection<StripLine>)((Collection<ChartArea>)realTimeView.PriceChart.ChartAreas)[0].AxisX.StripLines)[1].ForeColor = ((luminance > 127) ? Color.Navy : Color.Yellow);
			// The menu item starts an acquisition. The timer drives periodic refreshes through
			// OnRefreshTimerTick.
			realTimeView.MenuItem.Click += StartAcquisition;
			refreshTimer.Tick += OnRefreshTimerTick;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The stop signal is released only on an explicit dispose. Nulling it afterwards
				// lets a second Dispose call skip it.
				if (realTimeView.StopSignal != null)
				{
					IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.DisposeHandle<WaitHandle>(realTimeView.StopSignal, 220, 'ë');
					realTimeView.StopSignal = null;
				}
			}
			// Designer components are released whether or not disposing is true.
			if (components != null)
			{
				components.Dispose();
				components = null;
			}
			base.Dispose(disposing);
		}

		protected override void WndProc(ref Message m)
		{
			// Codes 1025 to 1028 are WM_USER plus 1 to 4, private to this window. Any other
			// message goes to the base class.
			switch ((uint)SerializationExtensions.GetMessageCode(ref m, 269, 340))
			{
			case 1025u:
			{
				// Reads the latest value from its thread-safe holder. The value is drawn only when
				// the price check accepts it, so NaN or rejected values leave the display
				// unchanged.
				double value = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetThreadSafeValue<ThreadSafeDouble>(realTimeView.LatestValue, 'ϝ', 928);
				if (ColorPickerForm.CheckPriceValid(value, 'ƒ', 418))
				{
					ShowValueAt(value);
				}
				break;
			}
			case 1026u:
				// Resets the chart through the same initializer the constructor calls.
				IxroLio.Volatility.Resources.CtlSkewness.InitializeChart<Chart>(realTimeView.PriceChart, 708, 732);
				break;
			case 1027u:
			{
				// Takes the pending progress tuple and leaves null behind. Several progress
				// updates stored before this message runs collapse into the last one, and a
				// repeated message with nothing pending does nothing.
				Tuple<string, int, int, int> progress = realTimeView.SharedState.Set(null);
				if (progress != null)
				{
					ReportProgress(progress.Item1, progress.Item2, progress.Item3, progress.Item4);
				}
				break;
			}
			case 1028u:
			{
				// Same take-and-clear pattern for the acquisition result. Item1 and Item2 are
				// passed unchanged to ApplyAcquisitionResult.
				Tuple<bool, TheoreticalSurfacesCollection> result = pendingSurfaces.Set(null);
				if (result != null)
				{
					ApplyAcquisitionResult(result.Item1, result.Item2);
				}
				break;
			}
			default:
				base.WndProc(ref m);
				break;
			}
		}

		protected override void INT_AutoSize()
		{
			base.INT_AutoSize();
		}
	}
}
