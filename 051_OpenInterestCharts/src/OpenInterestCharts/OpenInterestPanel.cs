/*
 * A Windows Forms panel that charts open interest, with a range slider and a context menu. The
 * constructor builds the designer controls, resets and formats the chart, and then wires the
 * chart's mouse, paint and legend handlers, the menu forwarders and the slider. Assigning Strategy
 * moves the call onto the UI thread and stores the new context. It also shows or hides the
 * open-interest titles and a menu item, depending on whether the symbol's data feed offers open
 * interest. A threading timer is created stopped, and it is halted and disposed along with the
 * panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.GraphicsCore;

using calneVo;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using IxroLio.OpenInterest;
using IxroLio.UI;

namespace OpenInterestCharts
{
	internal sealed partial class OpenInterestPanel : AbstractPartControl
	{
		private static readonly Point DefaultLocation;
		private System.Threading.Timer refreshTimer;
		private Control hostControl;
		private DateTime lastUpdate;
		private bool isInitialized;
		private ToolStripMenuItem contextMenuItem;
		private Chart chart;
		private DevComponents.DotNetBar.PanelEx rangePanel;
		private ContextMenuStrip contextMenu;
		private Label titleLabel;
		private Label statusLabel;
		private ToolStripSeparator menuSeparator;

		private ThreadSafeObject<Point> m_mouseLocation;
		private int m_chartIndex;
		private string m_lastTimeFrame;
		private int m_lastPeriodicity;
		private string m_lastTimeUnefinedOption;
		private bool m_isActive;
		private ToolStripItem firstMenuItem;
		private ToolStripItem secondMenuItem;
		private ToolStripItem thirdMenuItem;
		private Nevron.UI.WinForm.Controls.NHRangeSlider rangeSlider;
		private IContainer components;

		public OpenInterestPanel()
		{
			m_mouseLocation = new ThreadSafeObject<Point>( DefaultLocation );
			// Index -1 and period -1 sit outside any valid selection, so they mark that nothing
			// has been recorded yet.
			m_chartIndex = -1;
			lastUpdate = DateTime.MinValue;
			m_lastTimeFrame = string.Empty;
			m_lastPeriodicity = -1;
			m_lastTimeUnefinedOption = string.Empty;
			isInitialized = true;
			
			// InitializeComponent must come before every later step, because it creates the chart,
			// menu items and slider they use.
			InitializeComponent();
			ResetChart( chart );
			ApplyChartFormatting();
			CreateStripLine();

			// The designer chart must hold at least four titles. Title 1 later gets the
			// underlying's name, and titles 2 and 3 are shown only for feeds with open interest.
			chart.Titles[1].Text = string.Empty;
			chart.Titles[2].Text = string.Empty;
			chart.Titles[3].Text = string.Empty;
			chart.ChartAreas[0].AxisY.Title = ConstantsOpenInterest.OI_STRIKE;
			
			chart.MouseEnter += OnChartFocus;
			chart.MouseLeave += ResetDragState;
			chart.MouseWheel += OnMouseWheelZoom;
			chart.MouseMove += OnChartMouseMove;
			chart.MouseDown += OnChartMouseDown;
			chart.MouseUp += OnChartMouseDown2;
			chart.PrePaint += OnChartPaint;
			chart.CustomizeLegend += BuildLegendItems;
			//
			refreshTimer = new System.Threading.Timer( PauseRefreshTimer, null, Timeout.Infinite, Timeout.Infinite );
			
			firstMenuItem.Click += ForwardFirstEvent;
			secondMenuItem.Click += ForwardSecondEvent;
			// ApplyStrategy shows this item again only when the symbol's feed reports the
			// open-interest feature.
			secondMenuItem.Visible = false;
			thirdMenuItem.Click += ForwardThirdEvent;
			contextMenuItem.Click += ForwardFourthEvent;
			contextMenuItem.Visible = UserInfo.HasPermission( UserPermissions.NinjaTrader_Integration );

			UIStyler.SetMetroStyle( rangeSlider );
			rangeSlider.Minimum = 0;
			rangeSlider.Maximum = 100;
			// The selection starts at the full 0 to 100 span, and it is set before RangeChanged is
			// subscribed so that this setup does not raise the handler.
			rangeSlider.Range = new NRange1DD( rangeSlider.Minimum, rangeSlider.Maximum );
			rangeSlider.RangeChanged += OnRangeSliderChanged;
		}
		
		#region overrides
		/// <summary>
		/// Strategy, control is bound to
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StrategyContext Strategy
		{
			get
			{
				return base.Strategy;
			}
			set
			{
				ApplyStrategy( value );
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsActive
		{
			get
			{
				return m_isActive;
			}
			set
			{
				m_isActive = value;
				// Only deactivation clears the labels; activating just stores the flag.
				if(value)
					return;
				ResetLabels();
			}
		}
		#endregion

		public event EventHandler PriceChanged;
		public event EventHandler RangeChanged;
		public event EventHandler ExpiryChanged;
		public event EventHandler SelectionChanged;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( refreshTimer != null )
				{
					// The timer is stopped first so it schedules no further callbacks before
					// disposal.
					refreshTimer.Change( Timeout.Infinite, Timeout.Infinite );
					refreshTimer.Dispose();
					refreshTimer = null;
				}
				if( components != null )
				{
					components.Dispose();
					components = null;
				}
			}
			base.Dispose( disposing );
		}

		private void ApplyStrategy( StrategyContext context )
		{
			if( IsDisposed || Disposing )
				return;
			if( InvokeRequired )
			{
				// Invoke waits for the UI thread, and the repeated call checks disposal again
				// there.
				Invoke( new MethodInvoker( () => ApplyStrategy( context ) ) );
				return;
			}
			// Reassigning the same context returns early, with no redraw and no reformatting.
			if( context == strategy )
				return;

			base.Strategy = context;
			// A null context, underlying or its symbol still replaces the stored strategy but leaves
			// the titles and menu visibility as they were.
			if( context != null
			   && context.UserDefinedMainUnderlying != null
			   && context.UserDefinedMainUnderlying.Symbol != null )
			{
				bool hasFeature = false;
				IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection( context.UserDefinedMainUnderlying.Symbol );
				// The feature stays false when no feed matches the symbol.
				if( dataFeed != null )
					hasFeature = dataFeed.CONFIG.Features.HasFlag( DatafeedFeatures.OpenInterest );

				secondMenuItem.Visible = hasFeature;
				chart.Titles[2].Visible = hasFeature;
				chart.Titles[3].Visible = hasFeature;
				chart.Titles[1].Text = context.UserDefinedMainUnderlying.Name;
				m_fullRedrawRequired = true;
			}
			// Formatting is reapplied for every new context, including null.
			ApplyChartFormatting();
		}

		#region Native extern methods

		[DllImport("user32.dll")]
		private static extern IntPtr GetFocus();
		#endregion
	}
}
