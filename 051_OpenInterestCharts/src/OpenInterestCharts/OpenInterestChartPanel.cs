/*
 * A Windows Forms panel that hosts an open-interest chart with an expiry combo box, a range
 * slider, menu items and value markers. The constructor seeds the shared chartView state, builds
 * the designer controls, then creates the markers and wires the chart, mouse, paint, menu, combo
 * box and slider events to handlers in the panel. Callers subscribe to four change notifications
 * through add/remove method pairs; three of the delegates live on chartView and one lives on the
 * panel. Dispose stops the refresh timer before releasing it and the chartView components.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading;

using calneVo;
using beeUI;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.OpenInterest.Resources;
using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;
using ChartArea = System.Windows.Forms.DataVisualization.Charting.ChartArea;
using ControlHelpers = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers;
using ViewHelpers = IxroLio.OpenInterest.Views.CtlViewOpenInterest;

namespace OpenInterestCharts
{
	internal sealed partial class OpenInterestChartPanel : IxroLio.UI.AbstractPartControl
	{
		/// <summary>
		/// Delegate list behind AddDataHandler and RemoveDataHandler. The other three notification
		/// lists are fields of chartView.
		/// </summary>
		private EventHandler dataRefreshed;
		/// <summary>
		/// Starting value for the thread-safe cursor position that the constructor stores in
		/// chartView.CurrentCursor.
		/// </summary>
		private static readonly Point DefaultLocation;

		private OptionChainTradingClassExpirySelection expirySelection;

		private string titleText;

		/// <summary>
		/// The constructor sets this to -1 before any control exists.
		/// </summary>
		private int selectedIndex;

		private Control focusedControl;
		/// <summary>
		/// Assigned once in the constructor, on the primary axis of the chart's first area.
		/// </summary>
		private readonly HorizontalValueMarker valueMarker;
		private StripLine stripLine;
		/// <summary>
		/// The constructor sets this to -1, like selectedIndex.
		/// </summary>
		private int stripLineIndex;

		private ToolStripMenuItem chartMenuItem;
		private DevComponents.DotNetBar.PanelEx headerPanel;
		private beeTableLayoutPanel layoutPanel;
		private Label titleLabel;
		private DevComponents.DotNetBar.Controls.ComboBoxEx expiryComboBox;
		private Label statusLabel;
		private ToolStripMenuItem exportMenuItem;
		private ToolStripSeparator menuSeparator;
		private ToolTip toolTip;
		private ControlHelpers.ChartPanelParts chartView;

		/// <summary>
		/// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
		/// thread's message queue, or zero if there is none.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetFocus")]
private static extern IntPtr GetFocus();

		/// <summary>
		/// Plain state is set before InitializeComponent. Every call that reads the chart's areas,
		/// titles or strip lines comes after it.
		/// </summary>
		public OpenInterestChartPanel()
		{
			chartView = new ControlHelpers.ChartPanelParts();
			chartView.LastUpdate = DateTime.MinValue;
			titleText = string.Empty;
			chartView.LastMouseChartAreaName = string.Empty;
			chartView.CurrentCursor = new ThreadSafeObject<Point>(DefaultLocation);
			chartView.IsFirstLoad = true;
			selectedIndex = -1;
			chartView.ValueScale = 1d;
			stripLineIndex = -1;

			InitializeComponent();

			CtlTradingClassExpiry.AssemblyResolver.ResetChart<Chart>(chartView.Chart, 297, 'Ŏ');

			// Both markers attach to the primary axis of ChartAreas[0]. The panel keeps the first
			// marker, and chartView keeps the second as SecondaryMarker.
			valueMarker = new HorizontalValueMarker(CtlTradingClassExpiry.GetChartAxis<ChartArea>(chartView.Chart.ChartAreas[0], 'ǘ', 490), AxisType.Primary, CtlTradingClassExpiry.GetSchemeColor(164, 215), CtlTradingClassExpiry.DecodeResourceString(1116786877, null, 6));
			chartView.SecondaryMarker = new HorizontalValueMarker(CtlTradingClassExpiry.GetChartAxis<ChartArea>(chartView.Chart.ChartAreas[0], 'Ñ', 227), AxisType.Primary, CtlTradingClassExpiry.GetSchemeColor(482, 401), CtlTradingClassExpiry.DecodeResourceString(1116786872, null, 3));

			RefreshChartElements();
			AddExpiryStripLine();

			// Clears titles 0, 2 and 3 and leaves title 1 alone. The chart must already hold at
			// least four titles, or the indexer throws.
			ViewHelpers.ApplyTitleText<Title, string>(chartView.Chart.Titles[0], string.Empty, 24, 106);
			ViewHelpers.ApplyTitleText<Title, string>(chartView.Chart.Titles[2], string.Empty, 432, 450);
			ViewHelpers.ApplyTitleText<Title, string>(chartView.Chart.Titles[3], string.Empty, 202, 184);

			// Whether the two cleared side titles are visible comes from the ShowLast and
			// ShowDateTime chart settings.
			ControlHelpers.SetTitleVisible<Title>(chartView.Chart.Titles[2], beeSettings.Iceberg.Charts.ShowLast, 'Ϻ', 1013);
			ControlHelpers.SetTitleVisible<Title>(chartView.Chart.Titles[3], beeSettings.Iceberg.Charts.ShowDateTime, 'ƶ', 441);

			CtlTradingClassExpiry.AssemblyResolver.AddEventHandler(chartView.Chart, new EventHandler(RestoreChartFocus), 611, 622);
			CtlTradingClassExpiry.AssemblyResolver.AddEventHandler(chartView.Chart, new EventHandler(ResetTimerAndLabels), 245, 251);

			// Four mouse handlers attach to the same chart. Each gets its own MouseEventHandler
			// instance.
			CtlTradingClassExpiry.AddMouseHandlers<Control, MouseEventHandler>(chartView.Chart, new MouseEventHandler(UpdateRangeFromMouse), 815, 838);
			CtlTradingClassExpiry.AddMouseHandlers<Control, MouseEventHandler>(chartView.Chart, new MouseEventHandler(OnChartMouseClick), 94, 53);
			CtlTradingClassExpiry.AddMouseHandlers<Control, MouseEventHandler>(chartView.Chart, new MouseEventHandler(HandleChartMouseDown), 639, 531);
			CtlTradingClassExpiry.AddMouseHandlers<Control, MouseEventHandler>(chartView.Chart, new MouseEventHandler(OnChartMouseMove), 396, 486);

			chartView.Chart.PrePaint += new EventHandler<ChartPaintEventArgs>(OnChartPaint);
			chartView.Chart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(CustomizeLegend);
			CtlTradingClassExpiry.AttachPaintHandler<PaintEventHandler, Control>(chartView.Chart, new PaintEventHandler(OnMarkerPaint), 9, '\u0002');

			ControlHelpers.SetIntervalOffset<StripLine>(CtlTradingClassExpiry.GetChartAxis<ChartArea>(chartView.Chart.ChartAreas[0], '×', 229).StripLines[0], double.NegativeInfinity, '\'', '\u0003');
			ControlHelpers.SetIntervalOffset<StripLine>(CtlTradingClassExpiry.GetChartAxis<ChartArea>(chartView.Chart.ChartAreas[0], '\u0096', 164).StripLines[1], double.NegativeInfinity, '̂', '̦');

			// A due time and period of -1 equal Timeout.Infinite, so the timer stays dormant until
			// Change is called. When it fires, StopRefreshTimer runs on a thread-pool thread, not
			// the UI thread.
			chartView.RefreshTimer = new System.Threading.Timer(new TimerCallback(StopRefreshTimer), null, -1, -1);

			expiryComboBox.SelectedIndexChanged += new System.EventHandler(RebuildChart);

			chartView.CopyMenuItem.Click += new System.EventHandler(OnModelUpdated);
			chartView.ApplyTemplateMenuItem.Click += new System.EventHandler(OnValueChanged);
			// The apply-template item starts disabled. Nothing in this constructor enables it.
			chartView.ApplyTemplateMenuItem.Enabled = false;
			exportMenuItem.Click += new System.EventHandler(OnModelRefreshed);

			chartMenuItem.Click += new System.EventHandler(OnModelSelected);
			// The chart menu item is visible only to users who hold the DeveloperAccess
			// permission.
			chartMenuItem.Visible = UserInfo.HasPermission(UserPermissions.DeveloperAccess);

			UIStyler.SetMetroStyle(chartView.RangeSlider);
			// The slider spans 0 to 100, and its initial range covers that whole span. The range
			// is built from the Minimum and Maximum just set, so these three assignments must stay
			// in this order.
			chartView.RangeSlider.Minimum = 0d;
			chartView.RangeSlider.Maximum = 100d;
			chartView.RangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(chartView.RangeSlider.Minimum, chartView.RangeSlider.Maximum);
			chartView.RangeSlider.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(OnRangeSliderChanged);
		}

		/// <summary>
		/// Reads come straight from the base class, but writes go only through OnStrategyChanged.
		/// The setter never assigns base.Strategy itself.
		/// </summary>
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
				OnStrategyChanged(value);
			}
		}

		/// <summary>
		/// Setting false also clears the labels. Setting true only stores the flag.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool ShowChart
		{
			get
			{
				return chartView.IsChartShown;
			}
			set
			{
				chartView.IsChartShown = value;
				if (!value)
				{
					ClearLabels();
				}
			}
		}

		/// <summary>
		/// Lock-free subscribe. It reads the current list, combines value into it, and swaps the
		/// result in only if the field still holds what was read. If another thread changed the
		/// field in between, CompareExchange returns that newer list and the loop retries with it.
		/// Example: the field is A, this thread builds A+X, another thread stores A+Y first, so the
		/// swap fails and the next pass builds A+Y+X.
		/// </summary>
		public void AddChartHandler(EventHandler value)
		{
			var itemChanged = chartView.ChartChanged;
			EventHandler previousItemChanged;
			do
			{
				previousItemChanged = itemChanged;
				var combinedItemChanged = (EventHandler)Delegate.Combine(previousItemChanged, value);
				itemChanged = Interlocked.CompareExchange(ref chartView.ChartChanged, combinedItemChanged, previousItemChanged);
			} while (itemChanged != previousItemChanged);
		}

		/// <summary>
		/// Delegate.Remove drops the last occurrence of value and returns the list unchanged if
		/// value is absent. Removing the only handler leaves the field null. The compare-and-swap
		/// retry works as in AddChartHandler.
		/// </summary>
		public void RemoveChartHandler(EventHandler value)
		{
			var itemChanged = chartView.ChartChanged;
			EventHandler previousItemChanged;
			do
			{
				previousItemChanged = itemChanged;
				var combinedItemChanged = (EventHandler)Delegate.Remove(previousItemChanged, value);
				itemChanged = Interlocked.CompareExchange(ref chartView.ChartChanged, combinedItemChanged, previousItemChanged);
			} while (itemChanged != previousItemChanged);
		}

		/// <summary>
		/// Same compare-and-swap subscribe pattern, applied to the panel's own dataRefreshed field.
		/// </summary>
		public void AddDataHandler(EventHandler value)
		{
			var itemChanged = dataRefreshed;
			EventHandler previousItemChanged;
			do
			{
				previousItemChanged = itemChanged;
				var combinedItemChanged = (EventHandler)Delegate.Combine(previousItemChanged, value);
				itemChanged = Interlocked.CompareExchange(ref dataRefreshed, combinedItemChanged, previousItemChanged);
			} while (itemChanged != previousItemChanged);
		}

		public void RemoveDataHandler(EventHandler value)
		{
			var itemChanged = dataRefreshed;
			EventHandler previousItemChanged;
			do
			{
				previousItemChanged = itemChanged;
				var combinedItemChanged = (EventHandler)Delegate.Remove(previousItemChanged, value);
				itemChanged = Interlocked.CompareExchange(ref dataRefreshed, combinedItemChanged, previousItemChanged);
			} while (itemChanged != previousItemChanged);
		}

		/// <summary>
		/// Same compare-and-swap pattern, targeting chartView.StateChanged.
		/// </summary>
		public void AddStateHandler(EventHandler value)
		{
			var itemChanged = chartView.StateChanged;
			EventHandler previousItemChanged;
			do
			{
				previousItemChanged = itemChanged;
				var combinedItemChanged = (EventHandler)Delegate.Combine(previousItemChanged, value);
				itemChanged = Interlocked.CompareExchange(ref chartView.StateChanged, combinedItemChanged, previousItemChanged);
			} while (itemChanged != previousItemChanged);
		}

		public void RemoveStateHandler(EventHandler value)
		{
			var itemChanged = chartView.StateChanged;
			EventHandler previousItemChanged;
			do
			{
				previousItemChanged = itemChanged;
				var combinedItemChanged = (EventHandler)Delegate.Remove(previousItemChanged, value);
				itemChanged = Interlocked.CompareExchange(ref chartView.StateChanged, combinedItemChanged, previousItemChanged);
			} while (itemChanged != previousItemChanged);
		}

		/// <summary>
		/// Same compare-and-swap pattern, targeting chartView.SelectionChanged.
		/// </summary>
		public void AddSelectionHandler(EventHandler value)
		{
			var itemChanged = chartView.SelectionChanged;
			EventHandler previousItemChanged;
			do
			{
				previousItemChanged = itemChanged;
				var combinedItemChanged = (EventHandler)Delegate.Combine(previousItemChanged, value);
				itemChanged = Interlocked.CompareExchange(ref chartView.SelectionChanged, combinedItemChanged, previousItemChanged);
			} while (itemChanged != previousItemChanged);
		}

		public void RemoveSelectionHandler(EventHandler value)
		{
			var itemChanged = chartView.SelectionChanged;
			EventHandler previousItemChanged;
			do
			{
				previousItemChanged = itemChanged;
				var combinedItemChanged = (EventHandler)Delegate.Remove(previousItemChanged, value);
				itemChanged = Interlocked.CompareExchange(ref chartView.SelectionChanged, combinedItemChanged, previousItemChanged);
			} while (itemChanged != previousItemChanged);
		}

		/// <summary>
		/// Disposal runs only when disposing is true, but base.Dispose is called in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (chartView.RefreshTimer != null)
				{
					// Change stops the timer from scheduling further callbacks before it is
					// disposed.
					chartView.RefreshTimer.Change(Timeout.Infinite, Timeout.Infinite); 
					chartView.RefreshTimer.Dispose();
					// Nulling the timer and components fields makes a repeated Dispose skip these
					// blocks.
					chartView.RefreshTimer = null;
				}

				if (chartView.Components != null)
				{
					chartView.Components.Dispose();
					chartView.Components = null;
				}
			}
			base.Dispose(disposing);
		}
	}

}
