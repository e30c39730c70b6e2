/*
 * Sets up a chart control that plots open-interest data for a selected option-chain expiry, with
 * value markers, strip lines, a range slider, a refresh timer and menu items. The constructor
 * fills default values, builds the designer controls, then configures the chart and wires mouse,
 * paint, legend, menu and slider handlers to it. Most chart state (the chart, markers, labels,
 * slider and two handler lists) lives in the shared chartView object. Changing the expiry
 * selection flags a full redraw, and turning IsRunning off clears the cursor labels. Four add and
 * remove methods manage handler lists with lock-free swaps so they can be called from any thread.
 */
using calneVo;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.UI;
using Nevron.GraphicsCore;
using OpenInterest;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using AssemblyResolver = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver;
using ChartPanelControls = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.ChartPanelControls;
using ControlHelpers = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers;
using ExpiryResources = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry;
using ViewResources = IxroLio.OpenInterest.Resources.CtlViewOpenInterest;
using ViewHelpers = IxroLio.OpenInterest.Views.CtlViewOpenInterest;

namespace OpenInterestCharts
{
	internal sealed partial class OpenInterestChartControl : AbstractPartControl
	{
		private static readonly System.Drawing.Point DefaultLocation;

		private System.Windows.Forms.Control hostControl;

		private bool isDragging;

		private OptionChainTradingClassExpirySelection expirySelection;

		private OpenInterestOptionPainDB optionPainDb;

		private System.DateTime lastUpdate;

		private string statusText;

		private System.Threading.Timer refreshTimer;

		private List<double> priceLevels;

		private double lastPrice;

		private HorizontalValueMarker priceMarker;

		private bool isCursorEnabled;

		private EventHandler selectionChanged;

		private EventHandler changeHandler;

		private System.ComponentModel.IContainer components;

		private ToolStripMenuItem permissionMenuItem;

		private PanelEx chartPanel;

		private PanelEx toolbarPanel;

		private System.Windows.Forms.Label statusLabel;

		private ComboBoxEx expiryComboBox;

		private ContextMenuStrip contextMenu;

		private ToolStripMenuItem contextMenuItem;

		private System.Windows.Forms.Label infoLabel;

		private ToolStripSeparator contextMenuSeparator;

		private ToolStripMenuItem exportMenuItem;

		/// <summary>
		/// Holds the chart, its markers, labels, slider and the ChangedHandler and ClosedHandler
		/// lists that the state and price methods below manage.
		/// </summary>
		private ChartPanelControls chartView = new ChartPanelControls();

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionChainTradingClassExpirySelection ExpirySelection
		{
			get
			{
				return expirySelection;
			}
			set
			{
				// Only a selection the comparer reports as different is stored, so setting an
				// equal selection causes no full redraw.
				if (ControlHelpers.CompareExpirySelections(expirySelection, value, 769, 887) != 0)
				{
					expirySelection = value;
					base.m_fullRedrawRequired = true;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override StrategyContext Strategy
		{
			get
			{
				return base.Strategy;
			}
			set
			{
				ApplyStrategyContext(value);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsRunning
		{
			get
			{
				return isCursorEnabled;
			}
			set
			{
				// The flag is stored first, and when it is switched off the cursor level, center
				// line and labels are cleared.
				isCursorEnabled = value;
				if (!value)
				{
					ResetLabels();
				}
			}
		}

		public void AddSelectionChangedHandler(EventHandler handler)
		{
			// A lock-free update: read the list, build a combined copy, then swap it in only if
			// the field still holds what was read. If another thread changed it in between,
			// CompareExchange returns the newer list and the loop retries on it. Delegate.Combine
			// with a null list just returns the handler.
			EventHandler current = selectionChanged;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref selectionChanged, combined, previous);
			}
			while (current != previous);
		}

		public void RemoveSelectionChangedHandler(EventHandler handler)
		{
			EventHandler current = selectionChanged;
			EventHandler previous;
			do
			{
				previous = current;
				// Delegate.Remove returns the list unchanged when the handler is not in it, so
				// removing an unknown handler is a no-op that still ends the loop.
				EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref selectionChanged, remaining, previous);
			}
			while (current != previous);
		}

		public void AddDataRefreshedHandler(EventHandler handler)
		{
			// Same compare-and-swap loop as AddSelectionChangedHandler, but on the changeHandler
			// list.
			EventHandler current = changeHandler;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref changeHandler, combined, previous);
			}
			while (current != previous);
		}

		public void RemoveDataRefreshedHandler(EventHandler handler)
		{
			EventHandler current = changeHandler;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref changeHandler, remaining, previous);
			}
			while (current != previous);
		}

		public void AddStateChangedHandler(EventHandler handler)
		{
			// Works on chartView.ChangedHandler rather than a field of this control, using the
			// same compare-and-swap retry.
			EventHandler current = chartView.ChangedHandler;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref chartView.ChangedHandler, combined, previous);
			}
			while (current != previous);
		}

		public void RemoveStateChangedHandler(EventHandler handler)
		{
			EventHandler current = chartView.ChangedHandler;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref chartView.ChangedHandler, remaining, previous);
			}
			while (current != previous);
		}

		public void AddPriceChangedHandler(EventHandler handler)
		{
			// Despite the method name, handlers are stored in chartView.ClosedHandler.
			EventHandler current = chartView.ClosedHandler;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref chartView.ClosedHandler, combined, previous);
			}
			while (current != previous);
		}

		public void RemovePriceChangedHandler(EventHandler handler)
		{
			EventHandler current = chartView.ClosedHandler;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref chartView.ClosedHandler, remaining, previous);
			}
			while (current != previous);
		}

		private void InitializeStripLines()
		{
			// The center line gets a 1-wide solid border and an offset of negative infinity, the
			// same value ResetLabels uses when it clears the line, before being added to the X
			// axis of the first chart area.
			this.chartView.CenterLine = new StripLine();
			ViewResources.SetStripLineBorderWidth(this.chartView.CenterLine, 1, 599, 617);
			ControlHelpers.SetStripLineDashStyle(this.chartView.CenterLine, ChartDashStyle.Solid, 408, 'Ǭ');
			ControlHelpers.SetIntervalOffset(this.chartView.CenterLine, double.NegativeInfinity, '©', '\u008D');
			AssemblyResolver.GetChartAreas(this.chartView.ChartView, 896, 904)[0].AxisX.StripLines.Add(this.chartView.CenterLine);
		}

		private void ResetLabels()
		{
			// Controls must only be touched on the UI thread, so a call from another thread hands
			// Refresh2 to the UI thread through InvokeDelegate and returns without changing
			// anything here.
			if (base.InvokeRequired)
			{
				ExpiryResources.InvokeDelegate(this, new MethodInvoker(Refresh2), 852, '͌');
				return;
			}
			// A level of -1 is the same value the constructor starts with, and the center line is
			// only reset when InitializeStripLines has created it.
			this.chartView.Level = -1;
			if (this.chartView.CenterLine != null)
			{
				ControlHelpers.SetIntervalOffset(this.chartView.CenterLine, double.NegativeInfinity, 'ʧ', 'ʃ');
			}
			this.chartView.NoteLabel.Text = string.Empty;
			this.infoLabel.Text = string.Empty;
		}

		public OpenInterestChartControl()
		{
			// Defaults are set before InitializeComponent, so they are in place when the designer
			// controls are built.
			this.chartView.MaxRows = -1;
			// MinValue makes any real update time compare later.
			this.lastUpdate = DateTime.MinValue;
			this.chartView.Symbol = string.Empty;
			this.statusText = string.Empty;
			this.chartView.SyncPoint = new ThreadSafeObject<System.Drawing.Point>(DefaultLocation);
			this.chartView.ShowGrid = true;
			this.lastPrice = 1.0;
			this.chartView.Level = -1;
			// Every handler subscription below refers to controls created here, so this call has
			// to come first.
			this.InitializeComponent();
			AssemblyResolver.ResetChart(this.chartView.ChartView, 102, '\u0001');
			// Both markers are attached to the primary axis of the first chart area, each with its
			// own scheme color and resource text.
			this.priceMarker = new HorizontalValueMarker(ExpiryResources.GetChartAxis(AssemblyResolver.GetChartAreas(this.chartView.ChartView, 107, 99)[0], '\u0005', 55), AxisType.Primary, ExpiryResources.GetSchemeColor(34, 81), ExpiryResources.DecodeResourceString(1116786872, null, 3));
			this.chartView.ValueMarker = new HorizontalValueMarker(ExpiryResources.GetChartAxis(AssemblyResolver.GetChartAreas(this.chartView.ChartView, 738, 746)[0], '̂', 816), AxisType.Primary, ExpiryResources.GetSchemeColor(71, 52), ExpiryResources.DecodeResourceString(1116786867, null, 8));
			this.RefreshChartStyle();
			this.InitializeStripLines();
			// Titles 1 to 3 start empty, and both strip lines on the first area's axis below get
			// an offset of negative infinity.
			ViewHelpers.ApplyTitleText(ControlHelpers.GetChartTitles(this.chartView.ChartView, '͓', '͊')[1], string.Empty, 850, 800);
			ViewHelpers.ApplyTitleText(ControlHelpers.GetChartTitles(this.chartView.ChartView, 'ɽ', 'ɤ')[2], string.Empty, 981, 935);
			ViewHelpers.ApplyTitleText(ControlHelpers.GetChartTitles(this.chartView.ChartView, 'ŵ', 'Ŭ')[3], string.Empty, 463, 445);
			ControlHelpers.SetIntervalOffset(ControlHelpers.GetStripLines(ExpiryResources.GetChartAxis(AssemblyResolver.GetChartAreas(this.chartView.ChartView, 66, 74)[0], 'Ρ', 915), 999, 950)[0], double.NegativeInfinity, 'ų', 'ŗ');
			ControlHelpers.SetIntervalOffset(ControlHelpers.GetStripLines(ExpiryResources.GetChartAxis(AssemblyResolver.GetChartAreas(this.chartView.ChartView, 675, 683)[0], '\u0084', 182), 244, 165)[1], double.NegativeInfinity, '\u001C', '8');
			AssemblyResolver.AddEventHandler(this.chartView.ChartView, new EventHandler(OnParentFormFocus), 465, 476);
			AssemblyResolver.AddEventHandler(this.chartView.ChartView, new EventHandler(OnPanelDeactivate), 760, 758);
			ExpiryResources.AddMouseHandlers(this.chartView.ChartView, new MouseEventHandler(OnChartMouseWheel), 383, 278);
			ExpiryResources.AddMouseHandlers(this.chartView.ChartView, new MouseEventHandler(OnChartMouseMove), 480, 394);
			ExpiryResources.AddMouseHandlers(this.chartView.ChartView, new MouseEventHandler(OnChartMouseDown), 299, 320);
			// PrePaint draws series markers before the chart paints, while PaintValueMarker is
			// attached as a separate paint handler.
			this.chartView.ChartView.PrePaint += PaintSeriesMarkers;
			ExpiryResources.AttachPaintHandler(this.chartView.ChartView, new PaintEventHandler(PaintValueMarker), 106, 'a');
			this.chartView.ChartView.CustomizeLegend += OnLegendCustomize;
			ExpiryResources.AddMouseHandlers(this.chartView.ChartView, new MouseEventHandler(OnChartMouseClick), 20, 120);
			// Due time and period of -1 mean the timer does not fire until it is started with
			// Change.
			this.refreshTimer = new System.Threading.Timer(new TimerCallback(StopRefreshTimer), null, -1, -1);
			this.expiryComboBox.SelectedIndexChanged += RefreshChart;
			this.chartView.FileMenuItem.Click += RaiseSelectionChanged;
			this.contextMenuItem.Click += RaiseExpiryChanged;
			// The expiry menu item starts disabled.
			this.contextMenuItem.Enabled = false;
			this.exportMenuItem.Click += RaiseClassChanged;
			this.permissionMenuItem.Click += RaiseSettingsChanged;
			// The queue menu item is shown only to users holding the ShowQueueWindow permission.
			this.permissionMenuItem.Visible = UserInfo.HasPermission(UserPermissions.ShowQueueWindow);
			UIStyler.SetMetroStyle(this.chartView.Slider);
			this.chartView.Slider.Minimum = 0.0;
			this.chartView.Slider.Maximum = 100.0;
			// The selected range covers the full 0 to 100 span, and RangeChanged is subscribed
			// afterwards, so this initial assignment does not reach OnRangeSliderChanged.
			this.chartView.Slider.Range = new NRange1DD(this.chartView.Slider.Minimum, this.chartView.Slider.Maximum);
			this.chartView.Slider.RangeChanged += OnRangeSliderChanged;
		}
	}
}
