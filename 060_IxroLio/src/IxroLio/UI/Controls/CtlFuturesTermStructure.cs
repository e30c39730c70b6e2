/*
 * Shows a chart inside a part control, with a combo box and context menu around it. The Strategy
 * setter stores the value in a thread-safe slot and sends window message 1025 to the control's own
 * handle; WndProc then reads the slot on the window's thread and passes it to
 * ApplyStrategyContext. Message 1026 hands the pending symbol selections from a second slot to
 * LoadSymbols. ApplyTemplate colors the chart from the current strategy's PayoffTemplate. Dispose
 * unsubscribes every symbol in AllSymbols from its data feed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using App.OptionStrategyEditors;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using IxroLio.UI.Controls.Parts;
using calneVo;
using galdaLio.Strategies;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlFuturesTermStructure : AbstractPartControl
	    {
		/// <summary>
		/// Win32 GetFocus returns the handle of the window that has keyboard focus on the calling
		/// thread's message queue.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocus();

		/// <summary>
		/// Hidden from the property grid and never written into designer-generated code, so the
		/// designer never sets a strategy.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StrategyContext Strategy
		{
			get
			{
				return base.Strategy;
			}
			// The setter does not write base.Strategy; the value only takes effect once WndProc
			// handles the 1025 message and applies it.
			set
			{
				this.sharedStrategy.Value = value;
				UnderlyingDetailsPanel.SendWindowMessage(this.HWND, 1025U, IntPtr.Zero, IntPtr.Zero, 'ĝ', 382);
			}
		}

		/// <summary>
		/// Subscribers are stored in chartHost.ChangedHandler, not in a field of this class.
		/// </summary>
		public event EventHandler<EventArgs> OnOpenSettings
		{
			add
			{
				EventHandler<EventArgs> eventHandler = this.chartHost.ChangedHandler;
				EventHandler<EventArgs> eventHandler2;
				// Lock-free update: if another thread changed the field between the read and the
				// exchange, CompareExchange returns the newer value and the loop retries on it.
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.chartHost.ChangedHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<EventArgs> eventHandler = this.chartHost.ChangedHandler;
				EventHandler<EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.chartHost.ChangedHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public CtlFuturesTermStructure()
		{
			// Both start at -1 before any item exists.
			this.chartHost.ItemIndex = -1;
			this.chartHost.ItemTotal = -1;
			this.sharedStrategy = new ThreadSafeObject<StrategyContext>(null);
			this.symbolSelections = new ThreadSafeObject<IList<SymbolSelection>>();
			this.chartHost.SymbolSelections = new List<SymbolSelection>();
			this.chartHost.AllSymbols = new List<SymbolSelection>();
			this.chartHost.HistoryPoints = new List<Tuple<string, DateTime, double>>();
			this.chartHost.ChartColor = CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(905, 'ώ');
			// Must run before the lines below, which index into the chart that InitializeComponent
			// builds.
			this.InitializeComponent();
			InvalidateChart(this.chartHost.Chart, 'ˎ', '˺');
			// Needs at least four titles; indexes 2 and 3 are filled from resources here, and
			// ApplyTemplate recolors titles 0 to 3.
			this.chartHost.Chart.Titles[2].Text = IxroLio.UI.Resources.CtlFuturesTermStructure.GetResourceTextC();
			this.chartHost.Chart.Titles[3].Text = IxroLio.UI.Resources.CtlFuturesTermStructure.GetResourceTextB();
			CtlStrategyPropertiesHorizontal.GetChartAxis(this.chartHost.Chart.ChartAreas[0], 23, 80).Title = IxroLio.UI.Resources.CtlFuturesTermStructure.GetResourceTextA();
			CtlStrategyPropertiesHorizontal.GetChartAxis(this.chartHost.Chart.ChartAreas[0], 909, 964).Title = IxroLio.UI.Resources.CtlFuturesTermStructure.GetResourceTextD();
			this.chartHost.Chart.ContextMenuStrip = this.chartHost.ContextMenu;
			this.priceSeries = this.chartHost.Chart.Series[0];
			this.expiryStripLine = CtlStrategyPropertiesHorizontal.GetChartAxis(this.chartHost.Chart.ChartAreas[0], 768, 841).StripLines[0];
			// Wiring follows the event, not the handler's name: for example, MouseEnter runs
			// OnHandleCreated and PrePaint runs OnChartPostPaint.
			this.expiryComboBox.SelectedIndexChanged += this.ReleaseSymbolSubscriptions;
			this.chartHost.ContextMenu.Opening += this.OnContextMenuOpening;
			this.chartHost.PrintMenuItem.Click += this.OnSelectFuturesClick;
			this.chartHost.SaveMenuItem.Click += this.RaiseSelectionChanged;
			this.settingsMenuItem.Click += this.OnSaveImageClick;
			this.resetMenuItem.Click += this.PrintWithDialog;
			this.chartHost.Chart.MouseUp += this.OnChartMouseClick;
			this.chartHost.Chart.MouseEnter += this.OnHandleCreated;
			this.chartHost.Chart.MouseLeave += this.OnHandleDestroyed;
			this.chartHost.Chart.MouseWheel += this.OnChartMouseWheel;
			this.chartHost.Chart.MouseDown += this.OnChartMouseDown;
			this.chartHost.Chart.MouseMove += this.OnChartMouseDragged;
			this.chartHost.Chart.PrePaint += this.OnChartPostPaint;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Each item is cast to SymbolSelection; a symbol with no feed is skipped, and both
				// lists are cleared only after all unsubscribes.
				foreach (object obj in this.chartHost.AllSymbols)
				{
					IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection((SymbolSelection)obj);
					if (dataFeed != null)
					{
						dataFeed.UnSubscribe((SymbolSelection)obj);
					}
				}
				this.chartHost.AllSymbols.Clear();
				this.chartHost.SymbolSelections.Clear();
				this.strategy = null;
				if (this.designerComponents != null)
				{
					this.designerComponents.Dispose();
				}
				this.designerComponents = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Messages 1025 and 1026 are handled here and return without calling base.WndProc; every
		/// other message falls through to it.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			uint num = (uint)m.Msg;
			if (num != 1025u)
			{
				if (num == 1026u)
				{
					// Whatever Set(null) returns is passed on; if it is not an
					// IList<SymbolSelection>, the 'as' cast gives null.
					object obj2 = this.symbolSelections.Set(null);
					this.LoadSymbols(obj2 as IList<SymbolSelection>);
					return;
				}
			}
			else
			{
				// The strategy last set is read, not taken: under Mono the driver's own mouse-enter message
				// is 1025 too, and taking the slot made that second 1025 apply null over the strategy.
				IDisposable disposable = this.sharedStrategy.Value;
				this.ApplyStrategyContext(disposable as StrategyContext);
				return;
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Returns without changes when there is no strategy or no PayoffTemplate.
		/// </summary>
		public void ApplyTemplate()
		{
			if (this.strategy == null)
			{
				return;
			}
			if (this.strategy.PayoffTemplate == null)
			{
				return;
			}
			IxroLio.UI.Resources.ctlStrategyMixedLegs.ApplyPayoffToChart(this.strategy.PayoffTemplate, this.chartHost.Chart, 'x', 30);
			Color color;
			color = IxroLio.UI.Resources.ctlEditOptionGeneral.GetForegroundColor(this.strategy.PayoffTemplate, 738, 'ʡ');
			this.chartHost.ChartColor = color;
			this.chartHost.Chart.Titles[0].ForeColor = this.chartHost.ChartColor;
			// FromArgb(32, color) keeps the RGB of ChartColor and sets alpha to 32 of 255, so
			// titles 1 to 3 are drawn faint while title 0 stays opaque.
			this.chartHost.Chart.Titles[1].ForeColor = Color.FromArgb(32, this.chartHost.ChartColor);
			this.chartHost.Chart.Titles[2].ForeColor = Color.FromArgb(32, this.chartHost.ChartColor);
			this.chartHost.Chart.Titles[3].ForeColor = Color.FromArgb(32, this.chartHost.ChartColor);
			this.priceSeries.Color = this.strategy.PayoffTemplate.AtExpirySeriesColor;
			// Back, border and text of the strip line all take the same AtNowSeriesColor.
			this.expiryStripLine.BackColor = this.strategy.PayoffTemplate.AtNowSeriesColor;
			this.expiryStripLine.BorderColor = this.strategy.PayoffTemplate.AtNowSeriesColor;
			this.expiryStripLine.ForeColor = this.strategy.PayoffTemplate.AtNowSeriesColor;
		}

		private Control hostControl;

		private bool isDragging;

		private readonly ThreadSafeObject<StrategyContext> sharedStrategy;


		private readonly Series priceSeries;

		private readonly StripLine expiryStripLine;

		private int? axisMinimum;

		private int? axisMaximum;

		private ComboBoxEx expiryComboBox;

		private ToolStripSeparator menuSeparator;

		private ToolStripMenuItem settingsMenuItem;

		private ToolStripMenuItem resetMenuItem;

		/// <summary>
		/// Holds the chart, its menus, the symbol lists, the history points and the handler field
		/// behind OnOpenSettings.
		/// </summary>
		private OptionEditorControl.ChartPanelState chartHost;
	}
}
