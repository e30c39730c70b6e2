/*
 * A Windows Forms control that shows a volatility chart and keeps its settings in one shared
 * viewState object. The constructor sets colors and a one-minute default time frame, builds a
 * context menu with one entry per available time frame, links the strip line, series and
 * last-value marker to the chart, then wires the mouse, paint, legend, timer and range-slider
 * handlers. Dispose releases the stop event and components, then clears the references that
 * viewState holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using DataFeed;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Comparison;
using VolatilityCharts;
using períodos = galdaLio.Misc.MultiTimeframeHistoryConstants;
namespace IxroLio.Volatility.Controls.Charts
{
	public partial class CtlRealTimeImpliedVolatility : AbstractPartControl
	{
		/// <summary>
		/// Shared state for the chart (colors, labels, time frame, strip line, series, marker,
		/// slider); most of it is set in the constructor and released in Dispose.
		/// </summary>
		private ctlVolatility.ChartComponents viewState = new ctlVolatility.ChartComponents();

		private string LocalizedText = "";

		/// <summary>
		/// Created unsignaled; Dispose closes it and sets it to null.
		/// </summary>
		private ManualResetEvent StopEvent = new ManualResetEvent(initialState: false);

		private Dictionary<Series, LastValueMarker> lastValueMarkers = new Dictionary<Series, LastValueMarker>();

		private Label HeaderLabel;

		private Chart volatilityChart;

		private System.Windows.Forms.Timer refreshTimer;

		private ContextMenuStrip chartContextMenu;

		/// <summary>
		/// Win32 call returning the handle of the window that has keyboard focus in the calling
		/// thread's message queue.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern IntPtr GetFocus();

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PeriodicityPair TimeFrame
		{
			get
			{
				return this.viewState.timeFrame;
			}
			set
			{
				this.ApplyPeriodicity(value);
			}
		}

		public CtlRealTimeImpliedVolatility()
		{
			this.viewState.primaryColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ˎ', 750);
			this.viewState.secondaryColor = ImpliedVolatilityChart.ColorForCode('Õ', 136);
			this.viewState.pointCount = -1;
			this.viewState.seriesLabels = new Dictionary<Series, Label>();
			this.viewState.showLabels = true;
			// Must run before the code below, which uses the chart and context menu fields it
			// creates.
			this.InitializeComponent();
			IxroLio.Volatility.Resources.CtlSkewness.InitializeChart(this.volatilityChart, 873, 894);
			// Set before the menu loop, because each item's check mark is compared against this
			// value.
			this.viewState.timeFrame = new PeriodicityPair(Periodicity.Minutely, 1);
			PeriodicityPair[] availableTimeFrames = períodos.AvailableTimeFrames;
			foreach (PeriodicityPair item in availableTimeFrames)
			{
				// Null entries in the time-frame list get no menu item.
				if (item != null)
				{
					ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(item.ToString());
					toolStripMenuItem.Tag = item;
					// Items are compared by their second counts, so an item is checked when its
					// length matches the current time frame.
					toolStripMenuItem.Checked = (SnapshotCache.GetSeconds(item, 'ê', 138) == SnapshotCache.GetSeconds(this.viewState.timeFrame, 'u', 21));
					toolStripMenuItem.Click += this.OnPeriodicityMenuItemClick;
					this.chartContextMenu.Items.Add(toolStripMenuItem);
				}
			}
			this.chartContextMenu.Opening += new CancelEventHandler(this.OnChartContextMenuOpening);
			this.viewState.stripLine = this.volatilityChart.ChartAreas[0].AxisX.StripLines[0];
			if (this.viewState.stripLine != null)
			{
				SetStripLineInterval(this.viewState.stripLine, double.NegativeInfinity, '\u0092', '\u0084');
			}
			this.viewState.series = this.volatilityChart.Series[0];
			ColorPickerForm.SetAxisTitle(CtlHistoricalImpliedComparison.GetChartAxis(this.volatilityChart.ChartAreas[0], 112, 120), IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.TooltipText(), 863, 890);
			ColorPickerForm.SetAxisTitle(CtlHistoricalImpliedComparison.GetChartAxis(this.volatilityChart.ChartAreas[0], 423, 416), IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.AxisLabelText(), 561, 532);
			this.viewState.lastValueMarker = new LastValueMarker(this.volatilityChart.ChartAreas[0], this.viewState.series, StringTable.LookupString(11L, 5, 1668619133, null));
			this.ApplyChartColors();
			this.volatilityChart.CustomizeLegend += this.BuildChartLegend;
			this.volatilityChart.MouseUp += this.ToggleSeriesOnClick;
			this.volatilityChart.MouseEnter += this.FocusChartOnActivate;
			this.volatilityChart.MouseLeave += this.RefreshStripLines;
			this.volatilityChart.MouseMove += this.TrackMouseIndex;
			this.volatilityChart.MouseWheel += this.OnMouseRangeSelect;
			this.volatilityChart.PrePaint += this.HandleChartPaint;
			this.volatilityChart.Paint += this.DrawLastValueMarkers;
			// The timer drives chart refreshes through RefreshChart.
			this.refreshTimer.Tick += this.RefreshChart;
			this.viewState.rangeSlider.RangeChanged += this.OnRangeSliderChanged;
		}

		protected override void Dispose(bool disposing)
		{
			// Managed cleanup runs only when disposing is true; the base call always runs.
			if (disposing)
			{
				if (StopEvent != null)
				{
					StopEvent.Close();
					StopEvent = null;
				}
				if (viewState.components != null)
				{
					viewState.components.Dispose();
					viewState.components = null;
				}
				if (viewState.seriesLabels != null)
				{
					viewState.seriesLabels.Clear();
					viewState.seriesLabels = null;
				}
				// Clearing these references stops the disposed control from keeping the chart
				// objects alive.
				viewState.hostControl = null;
				viewState.timeFrame = null;
				viewState.stripLine = null;
				viewState.series = null;
				HeaderLabel = null;
			}
			base.Dispose(disposing);
		}

		protected override void INT_AutoSize()
		{
			base.INT_AutoSize();
		}
	}
}
