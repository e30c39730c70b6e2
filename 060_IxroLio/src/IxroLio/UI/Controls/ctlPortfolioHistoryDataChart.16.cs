/*
 * Declares the state of a history chart control that shows either a strategy or a portfolio. That
 * state covers its chart series, last-value markers, context-menu items, range slider, info panel
 * and a shared colorScheme object. Assigning a new Strategy or Portfolio reapplies the template
 * and requests a full redraw. TimeFrame, DrawingMode and EnabledSeries hand their values to apply,
 * update or build methods. The public events keep their handler lists in delegate fields, some of
 * which sit on colorScheme.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;

using galdaLio;
using beeUI;
using DataFeed;
using Nevron.UI.WinForm.Controls;
using App.OptionInfo;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio.UI.Controls
{
	public partial class ctlPortfolioHistoryDataChart : AbstractPartControl
	{
		private PortfolioData portfolioData;
		private PeriodicityPair periodicity;
		private string caption;
		private Series primarySeries;
		private Series secondarySeries;
		private Series atNowSeries;
		private Series thirdSeries;
		private Series benchmarkSeries;
		private Series deltaSeries;
		private Series rhoSeries;
		private StripLine baselineStripLine;
		private ManualResetEvent repaintSignal;
		private List<Series> allSeries;
		private List<Series> extraSeriesList;
		private ChartType chartType;
		private int volatilityPeriods;
		private double numStdDev;
		private LastValueMarker highMarker;
		private LastValueMarker closeMarker;
		private LastValueMarker lastValueMarker2;
		private LastValueMarker lastTotalMarker;
		private LastValueMarker forwardMarker;
		private LastValueMarker volumeMarker;
		private LastValueMarker deltaMarker;
		private LastValueMarker lastValueMarker;
		private Control focusedControl;
		private bool isFullRange;
		private EventHandler<PortfolioHistoryInfoPanelDataEventArgs> portfolioHistoryInfoHandler;
		private ToolStripMenuItem zoomMenuItem;
		private ToolStripMenuItem refreshMenuItem;
		private ToolStripSeparator menuSeparator;
		private ToolStripMenuItem removeMenuItem;
		private NHRangeSlider rangeSlider;
		private ctlPortfolioHistoryDataInfoPanel infoPanel;
		private ToolStripMenuItem contextMenuItem;
		private BrokerAccountsPanel.ChartComponents colorScheme;

		/// <summary>
		/// These attributes hide the property from the designer's property grid and keep the
		/// designer from writing it into generated code, so it is set only at run time.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StrategyContext Strategy
		{
			get { return strategy; }
			set
			{
				// This runs before the change check, so the flag is updated even when the same
				// strategy is assigned again. Portfolio's setter writes the opposite test to the
				// same flag, so whichever of the two setters ran last decides its value.
				colorScheme.IsPortfolio = null == value;

				// Only a different reference triggers the template rebuild and full redraw.
				// Reassigning the current object costs nothing beyond the flag update.
				if (strategy != value)
				{
					strategy = value;
					ApplyTemplate();
					m_fullRedrawRequired = true;
				}
			}
		}

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PortfolioData Portfolio
		{
			get { return portfolioData; }
			set
			{
				colorScheme.IsPortfolio = null != value;

				if (portfolioData != value)
				{
					portfolioData = value;
					ApplyTemplate();
					m_fullRedrawRequired = true;
				}
			}
		}

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PeriodicityPair TimeFrame
		{
			get { return periodicity; }
			// The value is not stored here. The getter returns whatever ApplyPeriodicity leaves in
			// the field.
			set { ApplyPeriodicity(value); }
		}

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartType DrawingMode
		{
			get { return chartType; }
			set { ApplyChartType(value); }
		}

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MeshComponent
		{
            get { return colorScheme.Mesh; }
			set
			{
                // An unchanged value is ignored, so setting Mesh to its current state does not
                // force a full redraw.
                if (value != colorScheme.Mesh)
				{
                    colorScheme.Mesh = value;
					m_fullRedrawRequired = true;
				}
			}
		}

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HistoryChartSeries EnabledSeries
		{
			// The getter builds a new value from BuildHistorySeries on every read instead of
			// returning a cached copy.
			get { return BuildHistorySeries(); }
			set { UpdateSeriesVisibility(value); }
		}

        public event EventHandler OnOpenSettings
        {
            // Handlers are kept on colorScheme, not on this control. Delegate.Combine with a null
            // list returns the added handler. Delegate.Remove returns the list unchanged when the
            // handler was never added.
            add { colorScheme.OnOpenSettings = (EventHandler)global::System.Delegate.Combine((EventHandler)colorScheme.OnOpenSettings, value); }
            remove { colorScheme.OnOpenSettings = (EventHandler)global::System.Delegate.Remove((EventHandler)colorScheme.OnOpenSettings, value); }
        }

        public event System.EventHandler OnOpenZoom
        {
            add { colorScheme.OnOpenZoom = (System.EventHandler)global::System.Delegate.Combine((System.EventHandler)colorScheme.OnOpenZoom, value); }
            remove { colorScheme.OnOpenZoom = (System.EventHandler)global::System.Delegate.Remove((System.EventHandler)colorScheme.OnOpenZoom, value); }
        }

        public event EventHandler OnEditValues
        {
            // Subscribers are added to OnEditMouseClick, so they run whenever that delegate is
            // invoked.
            add { OnEditMouseClick = (EventHandler)global::System.Delegate.Combine((EventHandler)OnEditMouseClick, value); }
            remove { OnEditMouseClick = (EventHandler)global::System.Delegate.Remove((EventHandler)OnEditMouseClick, value); }
        }

        public event System.EventHandler<PortfolioHistoryInfoPanelDataEventArgs> OnInfoPanelUpdate
        {
            // The handler list lives in portfolioHistoryInfoHandler. Raising OnInfoPanelUpdate
            // means invoking that field, which is null until a handler is added.
            add { portfolioHistoryInfoHandler = (System.EventHandler<PortfolioHistoryInfoPanelDataEventArgs>)global::System.Delegate.Combine((System.EventHandler<PortfolioHistoryInfoPanelDataEventArgs>)portfolioHistoryInfoHandler, value); }
            remove { portfolioHistoryInfoHandler = (System.EventHandler<PortfolioHistoryInfoPanelDataEventArgs>)global::System.Delegate.Remove((System.EventHandler<PortfolioHistoryInfoPanelDataEventArgs>)portfolioHistoryInfoHandler, value); }
        }

        /// <summary>
        /// The Win32 GetFocus call returns the handle of the focused window in the calling thread's
        /// message queue. It returns a zero handle when that queue has no focused window.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetFocus();
	}
}
