/*
 * Sets up a profile chart control on top of a Nevron Cartesian chart and feeds it from history
 * sessions. Both constructors set the same default view state, force a window handle, fill the
 * grid and call InitializeChart, which attaches the custom series, the two watermark markers and
 * the mouse handlers. UpdateHistory ends any earlier session and starts a new one under a fresh
 * sessionId. That session's callbacks route full bar data through Invoke and pass live quotes to
 * the series only after filtering. Dispose stops the session and then releases the timer, the
 * options and the components.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Formatting;
using velroLio.Resources;
using DataFeed;
using Nevron.Chart;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace velroLio
{
	public partial class TPOChart : UserControl
	{
		/// <summary>
		/// Parameterless form: unlike the selection overload it starts the refresh timer right away
		/// and never calls UpdateHistory.
		/// </summary>
		public TPOChart()
		{
			this.GroupInfo = new TPOProfitGroupInfo.ChartControls();
			this.chartId = Guid.NewGuid();
			this.sessionId = Guid.Empty;
			this.AnchorPoint = Point.Empty;
			this.GroupInfo.DragOrigin = Point.Empty;
			this.AxisMaximum = 1.0;
			// NaN means no scale end is set yet; UpdateHistory tests this value before it picks
			// MinPriceStep.
			this.GroupInfo.ScaleEnd = double.NaN;
			this.GroupInfo.SelectedIndex = 4;
			this.PanelWidth = 150;
			int[] array = new int[]
			{
				50,
				75,
				100,
				150,
				200,
				250,
				300
			};
			this.GroupInfo.Buckets = array;
			// Runs before any child control (ToolPanel, PriceRangeSlider, GridView) is touched
			// below.
			this.InitializeComponent();
			this.Refresh();
			if (!IsControlUsable(this, 793, 776))
			{
				base.CreateHandle();
			}
			// Reading Handle forces the window handle to exist, so later Invoke calls from history
			// callbacks have a target even if the control has not been shown.
			IntPtr intPtr = base.Handle;
			// Options must exist before InitializeChart, which reads its colours and hands it to
			// TPOSeries.
			this.GroupInfo.Options = new TPOOptions(false);
			this.GroupInfo.ToolPanel.Visible = false;
			this.GroupInfo.PriceRangeSlider.PaletteInheritance = PaletteInheritance.None;
			Quadrant.ApplyMetroStyle(this.GroupInfo.PriceRangeSlider, 28, 116);
			for (int i = 0; i < 24; i++)
			{
				this.GridView.Rows.Add();
			}
			this.InitializeChart();
			// Every 100 ms the tick runs HandleRefreshTimerTick.
			this.GroupInfo.RefreshTimer = new System.Windows.Forms.Timer();
			this.GroupInfo.RefreshTimer.Interval = 100;
			this.GroupInfo.RefreshTimer.Tick += new EventHandler(this.HandleRefreshTimerTick);
			this.GroupInfo.RefreshTimer.Start();
		}

		public TPOChart(ChartSelection selection)
		{
			this.GroupInfo = new TPOProfitGroupInfo.ChartControls();
			this.chartId = Guid.NewGuid();
			this.sessionId = Guid.Empty;
			this.AnchorPoint = Point.Empty;
			this.GroupInfo.DragOrigin = Point.Empty;
			this.AxisMaximum = 1.0;
			this.GroupInfo.ScaleEnd = double.NaN;
			this.GroupInfo.SelectedIndex = 4;
			this.PanelWidth = 150;
			int[] array = new int[]
			{
				50,
				75,
				100,
				150,
				200,
				250,
				300
			};
			this.GroupInfo.Buckets = array;
			this.InitializeComponent();
			this.Refresh();
			if (!IsControlUsable(this, 182, 167))
			{
				base.CreateHandle();
			}
			IntPtr intPtr = base.Handle;
			this.GroupInfo.Options = new TPOOptions(false);
			this.GroupInfo.ToolPanel.Visible = false;
			this.GroupInfo.PriceRangeSlider.PaletteInheritance = PaletteInheritance.None;
			Quadrant.ApplyMetroStyle(this.GroupInfo.PriceRangeSlider, 152, 240);
			for (int i = 0; i < 24; i++)
			{
				this.GridView.Rows.Add();
			}
			this.InitializeChart();
			this.GroupInfo.RefreshTimer = new System.Windows.Forms.Timer
			{
				Interval = 100
			};
			this.GroupInfo.RefreshTimer.Tick += new EventHandler(this.HandleRefreshTimerTick);
			// selection must be stored before RefreshInfoLabel and UpdateHistory, which read it;
			// UpdateHistory returns at once while it is null.
			this.selection = selection;
			this.RefreshInfoLabel();
			this.UpdateHistory();
		}

		/// <summary>
		/// The session is stopped first so that no further history callbacks reach a half-disposed
		/// control. Each field is nulled after release, so a second call skips it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.sessionId != Guid.Empty)
				{
					HistoryContextManager.Stop(this.sessionId);
					this.sessionId = Guid.Empty;
				}
				if (this.GroupInfo.RefreshTimer != null)
				{
					this.GroupInfo.RefreshTimer.Stop();
					this.GroupInfo.RefreshTimer.Tick -= new EventHandler(this.HandleRefreshTimerTick);
					this.GroupInfo.RefreshTimer.Dispose();
					this.GroupInfo.RefreshTimer = null;
				}
				if (this.GroupInfo.Options != null)
				{
					this.GroupInfo.Options.Dispose();
					this.GroupInfo.Options = null;
				}
				if (this.GroupInfo.Components != null)
				{
					this.GroupInfo.Components.Dispose();
					this.GroupInfo.Components = null;
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeChart()
		{
			// Reuses the designer's first chart if it is an NCartesianChart; otherwise all charts
			// are replaced by a new one sized to 100% of its parent.
			this.CartesianChart = this.chartControl.Charts[0] as NCartesianChart;
			if (this.CartesianChart == null)
			{
				this.CartesianChart = new NCartesianChart();
				this.chartControl.Charts.Clear();
				this.chartControl.Charts.Add(this.CartesianChart);
				this.CartesianChart.Location = new NPointL(0, 0);
				this.CartesianChart.Size = new NSizeL(new NLength(100f, NRelativeUnit.ParentPercentage), new NLength(100f, NRelativeUnit.ParentPercentage));
				WatermarkPainter.GetAxisZoneSize(this.CartesianChart, AxisDockZone.FrontBottom, 749, 669);
				NMarginsL margins = new NMarginsL(0f, 0f, 8f, 4f);
				SetContentMargins(this.CartesianChart, margins, 'Λ', 'Ϸ');
			}
			// The background gradient runs from BackgroundColorTop to BackgroundColorBottom, and
			// the panel takes the top colour so it blends with the chart.
			this.chartControl.BackgroundStyle.FillStyle = new NGradientFillStyle(this.GroupInfo.Options.BackgroundColorTop, this.GroupInfo.Options.BackgroundColorBottom);
			this.GroupInfo.ChartPanel.BackColor = this.GroupInfo.Options.BackgroundColorTop;
			this.GroupInfo.ChartPanel.ForeColor = this.GroupInfo.Options.ForegroundColor;
			this.CartesianChart.BoundsMode = BoundsMode.Stretch;
			// The profiles are laid out on a date-time X scale; the designer chart state that set it is not in the source.
			this.CartesianChart.Axis(StandardAxis.PrimaryX).ScaleConfigurator = new NDateTimeScaleConfigurator();
			this.CartesianChart.RangeSelections.Add(new NRangeSelection());
			// The TPOSeries becomes the NCustomSeries callback, so Nevron draws the profile
			// through it; PreviousOptions keeps a reference to the options the series was built
			// with.
			this.GroupInfo.Series = new TPOSeries(this, this.GroupInfo.Options);
			this.GroupInfo.PreviousOptions = this.GroupInfo.Options;
			this.CustomSeries = new NCustomSeries();
			this.CustomSeries.Callback = this.GroupInfo.Series;
			this.CartesianChart.Series.Add(this.CustomSeries);
			this.chartControl.MouseMove += new MouseEventHandler(this.OnChartMouseMove);
			this.chartControl.Controller.Selection.SelectedObjects.Add(this.CartesianChart);
			this.chartControl.Legends[0].Mode = LegendMode.Disabled;
			this.GroupInfo.StartMarker = new WatermarkPainter();
			this.GroupInfo.StartMarker.WatermarkFont = this.Font;
			this.GroupInfo.EndMarker = new WatermarkPainter();
			this.GroupInfo.EndMarker.WatermarkFont = this.Font;
			this.GroupInfo.EndMarker.FontStyle = FontStyle.Regular;
			this.GroupInfo.EndMarker.TextColor = this.GroupInfo.Options.ForegroundColor;
			this.GroupInfo.EndMarker.FontSize = 8f;
			this.GroupInfo.EndMarker.Text = ChartOptionsForm.DecodeString('p', 6, 1082194973, 4);
			this.GroupInfo.EndMarker.IsVisible = false;
			((NChartElementCollection)this.CartesianChart.ChildPanels).Add(this.GroupInfo.EndMarker.GetWatermark());
			((NChartElementCollection)this.CartesianChart.ChildPanels).Add(this.GroupInfo.StartMarker.GetWatermark());
			// MouseUp ends a drag through ResetDragState; the other handlers cover wheel, press,
			// enter and leave.
			this.chartControl.MouseWheel += new MouseEventHandler(this.ApplyZoom);
			this.CartesianChart.ContentAreaChanged += new EventHandler(this.HandleContentAreaChanged);
			this.chartControl.MouseDown += new MouseEventHandler(this.HandleChartMouseDown);
			this.chartControl.MouseUp += new MouseEventHandler(this.ResetDragState);
			this.chartControl.MouseEnter += new EventHandler(this.FocusChartIfNotActive);
			this.chartControl.MouseLeave += new EventHandler(this.HandleFocusChanged);
			// Printing works on the same chart document that is shown on screen.
			this.printManager = new NPrintManager(this.chartControl.Document);
		}

		/// <summary>
		/// Restarts loading for the current selection: it shows the status and control panel,
		/// disables the slider, replaces the session and then subscribes to data and quote
		/// callbacks.
		/// </summary>
		public void UpdateHistory()
		{
			if (this.selection == null)
			{
				return;
			}
			this.StatusLabel.Text = ResourceAccessor.ResourceText6();
			this.ControlPanel.Visible = true;
			this.GroupInfo.PriceRangeSlider.Enabled = false;
			base.Show();
			// Repaints at once so the status text is visible before the new session starts.
			this.Refresh();
			// Ends the earlier session; its quotes then fail the sessionId check in
			// HandleNewQuote.
			if (this.sessionId != Guid.Empty)
			{
				HistoryContextManager.Stop(this.sessionId);
				this.sessionId = Guid.Empty;
			}
			this.GroupInfo.RefreshTimer.Stop();
			this.RefreshInfoLabel();
			// MinPriceStep falls back to 0.0005 when ScaleEnd is invalid or equals the current
			// step. For example, a step of 0.01 with ScaleEnd 0.01 gives a difference of 0, which
			// is below double.Epsilon, so the step becomes 0.0005.
			if (TPOViewPoint.IsInvalidPrice(this.GroupInfo.ScaleEnd, 929, '΄'))
			{
				this.GroupInfo.Options.MinPriceStep = 0.0005;
			}
			else if (Math.Abs(this.GroupInfo.Options.MinPriceStep - this.GroupInfo.ScaleEnd) < double.Epsilon)
			{
				this.GroupInfo.Options.MinPriceStep = 0.0005;
			}
			// The new id is assigned before Start, so callbacks tagged with it pass the check in
			// HandleNewQuote.
			this.sessionId = Guid.NewGuid();
			if (this.selection.SymbolSelection != null)
			{
				this.GroupInfo.Series.TickID = this.selection.SymbolSelection.TickID;
				if (this.GroupInfo.StartMarker != null)
				{
					this.GroupInfo.StartMarker.Text = this.selection.SymbolSelection.Name;
				}
			}
			else
			{
				// With no symbol, TickID becomes -1 and the start marker text is cleared.
				this.GroupInfo.Series.TickID = -1;
				this.GroupInfo.StartMarker.Text = string.Empty;
			}
			// Handlers are attached before Start so that even the earliest callbacks are
			// delivered.
			HistoryContextEvents events = new HistoryContextEvents();
			events.OnDataAvailable += new HistoryContextEvents.OnDataAvailableDelegate(this.HandleDataAvailable);
			events.OnNewQuote += new HistoryContextEvents.OnNewQuoteDelegate(this.HandleNewQuote);
			HistoryContextManager.Start(this.sessionId, this.selection, events);
		}

		/// <summary>
		/// Handles a finished history load. Bars are loaded on the UI thread through Invoke by a
		/// SeriesUpdater that carries this control and the data. A null history logs an error,
		/// writes a status message (formatted with the symbol name when one is known) and ends the
		/// session.
		/// </summary>
		private void HandleDataAvailable(Guid id, BarSerie history)
		{
			TPOChart.SeriesUpdater updater = new TPOChart.SeriesUpdater();
			updater.Owner = this;
			updater.Series = history;
			// A disposed control gets no Invoke; the updater is simply discarded.
			if (base.IsDisposed)
			{
				return;
			}
			if (updater.Series != null)
			{
				base.Invoke(new MethodInvoker(updater.LoadSeriesData));
				return;
			}
			WatermarkPainter.LogError(GetMainLogger(123, 'N'), KeyResolver.DecodeString(75000526, '\u0018', 6), 'ʐ', 681);
			if (this.selection != null && this.selection.SymbolSelection != null)
			{
				base.Invoke((MethodInvoker)delegate { this.StatusLabel.Text = string.Format(ResourceAccessor.ResourceText5(), this.selection.SymbolSelection.Name); });
			}
			else
			{
				base.Invoke((MethodInvoker)delegate { this.StatusLabel.Text = ResourceAccessor.ResourceText4(); });
			}
			// The failed session is stopped so that no quotes arrive for it.
			if (this.sessionId != Guid.Empty)
			{
				HistoryContextManager.Stop(this.sessionId);
				this.sessionId = Guid.Empty;
			}
		}

		/// <summary>
		/// A quote reaches AddPoint only if the control is alive, the session id is current, both
		/// symbols exist and CompareForRealtime returns 0, the price is valid and TradeVolume is at
		/// least 1. A tick with volume 0.5, for example, is dropped.
		/// </summary>
		private void HandleNewQuote(Guid id, Tick tick, int barIndex)
		{
			if (base.IsDisposed)
			{
				return;
			}
			if (id != this.sessionId)
			{
				return;
			}
			if (tick == null)
			{
				return;
			}
			if (tick.SymbolSelection == null)
			{
				return;
			}
			if (this.selection == null)
			{
				return;
			}
			if (this.selection.SymbolSelection == null)
			{
				return;
			}
			if (this.selection.SymbolSelection.CompareForRealtime(tick.SymbolSelection) != 0)
			{
				return;
			}
			if (!calneVo.Extensions.IsValidPrice(tick.Price))
			{
				return;
			}
			if (tick.TradeVolume < 1.0)
			{
				return;
			}
			this.GroupInfo.Series.AddPoint(tick);
		}

		/// <summary>
		/// Runs on MouseUp: it clears the drag flag, the start X and the marker count, and restores
		/// the default cursor.
		/// </summary>
		private void ResetDragState(object sender, MouseEventArgs e)
		{
			this.IsDragging = false;
			this.DragStartX = 0;
			this.GroupInfo.MarkerCount = 0;
			this.chartControl.Cursor = Cursors.Default;
		}
	}
}
