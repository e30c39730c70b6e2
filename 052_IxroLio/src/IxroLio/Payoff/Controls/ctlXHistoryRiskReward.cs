/*
 * A WinForms part control for a historical risk/reward chart. Its designer-hidden properties store
 * settings either in private flags or in the shared chartContext state object. Setters that change
 * what must be drawn set m_fullRedrawRequired, so the next redraw rebuilds the whole view. The
 * Strategy setter releases everything tied to the old strategy, assigns the new one through the
 * base class, hooks a download-complete callback, applies the template and re-subscribes to
 * strategy events. OnOpenSettings stores its subscribers in changeHandler through a lock-free
 * compare-exchange loop.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.Tools;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Support;

namespace IxroLio.Payoff.Controls
{
	public partial class ctlXHistoryRiskReward : AbstractPartControl
	{

		protected Control m_lastFocusedControl;

		private ChartControls seriesState;

		private RiskRewardCache chartState;

		private bool controlsEnabled;

		private bool hasPendingUpdate;

		private bool isLoaded;

		private double lastValue;

		private PeriodicityPair periodicity;

		private NRange1DD visibleRange;

		private bool crosshairOn;

		private ManualResetEvent redrawSignal;

		private Color gridColor;

		private Color accentColor;

		private bool isCalculating;

		private ConcurrentQueue<PendingUpdate> pendingUpdates;

		private Form ownerForm;

		private bool expiryComboBox;

		private readonly StripLine[] gridStripLines;

		private readonly StripLine[] stripLines;

		private bool isRefreshing;

		private bool isDirty;

		private InfoBarData infoBarData;

		private EventHandler changeHandler;

		private EventHandler chartDoubleClick;

		private EventHandler infoBarChanged;

		private IContainer components;

		private Chart chart;

		private ContextMenuStrip contextMenu;

		private ToolStripMenuItem menuShowCalls;

		private ToolStripMenuItem menuItemRefresh;

		private ToolStripMenuItem menuItemCopy;

		private ToolStripMenuItem menuItemExport;

		private ToolStripMenuItem contextMenuItem;

		private ToolStripMenuItem hideMenuItem;

		private ToolStripSeparator menuSeparator;

		private ToolStripMenuItem resetMenuItem;

		internal System.Windows.Forms.Timer refreshTimer;

		private beeTableLayoutPanel layoutPanel;

		private Label titleLabel2;

		private Label titleLabel;

		private Label rewardLabel;

		private Label lossLabel;

		private Label dpdValueLabel;

		private Label riskLabel;

		private Label maxLabel;

		private Label captionLabel;

		private Label footerLabel2;

		private Label statusLabel3;

		private PanelEx infoPanel;

		private Label statusLabel2;

		private ToolStripMenuItem noneMenuItem;

		private ToolStripMenuItem oiMenuItem;

		private Label emptyLabel;

		private Label noDataLabel;

		private ToolStripMenuItem gexMenuItem;

		private PanelEx panelBody;

		private Panel chartPanel;

		private Panel axisPanel;

		private Panel legendPanel;

		private Label hintLabel;

		private Label footerLabel;

		private Label captionLabelOne;

		private StyleManagerAmbient styleManager;

		private Label priceLabel;

		private Label captionLabelThree;

		private Label captionLabelFour;

		private ComboBoxEx expiryCombo;

		private PanelEx footerPanel;

		private beeTableLayoutPanel gridLayout;

		private ToolStripMenuItem copyMenuItem;

		private ToolStripMenuItem modeMenuItemTwo;

		private Panel topPanel;

		private Panel bottomPanel;

		private Label statusLabel;

		/// <summary>
		/// Many properties below are backed by this state object, so they read and write its
		/// members rather than fields of this control.
		/// </summary>
		private ColorSettingsControl.FormState chartContext;

		/// <summary>
		/// The Win32 GetFocus call returns the handle of the window that has keyboard focus in the
		/// calling thread's message queue.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocus();

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCrosshair
		{
			get
			{
				return crosshairOn;
			}
			set
			{
				crosshairOn = value;
				// Only switching the crosshair off resets the strip line offsets; switching it on
				// just stores the flag.
				if (!value)
				{
					ResetStripLineOffsets();
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DpdEnabled
		{
			get
			{
				return controlsEnabled;
			}
			set
			{
				// The getter reads controlsEnabled, so the value read back is whatever
				// SetEnabledState leaves in that field.
				SetEnabledState(value);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool OIEnabled
		{
			get
			{
				return hasPendingUpdate;
			}
			set
			{
				// The getter reads hasPendingUpdate, so the value read back is whatever
				// SetOpenInterestEnabled stores there.
				SetOpenInterestEnabled(value);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool GexEnabled
		{
			get
			{
				return isLoaded;
			}
			set
			{
				// The getter reads isLoaded, so the value read back is whatever PopulateExpiries
				// leaves there.
				PopulateExpiries(value);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool GexHistoryEnabled
		{
			get
			{
				return chartContext.IsCalculating;
			}
			set
			{
				ApplyVisibility(value);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int NumHistoricalBars
		{
			get
			{
				return chartContext.RequestCount;
			}
			set
			{
				// The equality test runs before clamping. With RequestCount at 100, setting 50
				// passes this test, is clamped to 100, and still sets the redraw flag.
				if (value == chartContext.RequestCount)
				{
					return;
				}
				// The value is clamped to the range 100 to 1000: 40 becomes 100 and 2500 becomes
				// 1000.
				if (value < 100)
				{
					value = 100;
				}
				if (value > 1000)
				{
					value = 1000;
				}
				chartContext.RequestCount = value;
				m_fullRedrawRequired = true;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PeriodicityPair TimeFrame
		{
			get
			{
				return periodicity;
			}
			set
			{
				// A null value is ignored and the current periodicity is kept.
				if (value == null)
				{
					return;
				}
				// Two pairs are treated as equal when their lengths in seconds match, so a
				// different pair with the same length is not stored. The very first assignment
				// always proceeds because periodicity is still null.
				if (periodicity != null && ctlPayoffTemplateGammaExposure.GetPeriodSeconds(periodicity, '\u02F8', 740) == ctlPayoffTemplateGammaExposure.GetPeriodSeconds(value, '\u02E4', 760))
				{
					return;
				}
				periodicity = value;
				m_fullRedrawRequired = true;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ScalesEnabled
		{
			get
			{
				// The getter reads only area 0's X labels, while the setter writes three axes
				// across areas 0 and 1. Both assume the chart has at least two areas.
				return chart.ChartAreas[0].AxisX.LabelStyle.Enabled;
			}
			set
			{
				chart.ChartAreas[0].AxisX.LabelStyle.Enabled = value;
				chart.ChartAreas[1].AxisX.LabelStyle.Enabled = value;
				chart.ChartAreas[1].AxisY2.LabelStyle.Enabled = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseTimerToRedrawHistoricalData
		{
			get
			{
				return isRefreshing;
			}
			set
			{
				isRefreshing = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool SettingsMenuVisible
		{
			get
			{
				return menuShowCalls.Visible;
			}
			set
			{
				// The getter reflects only menuShowCalls, but the setter also sets the visibility
				// of the matching item held in chartContext.
				ColorSettingsPanel.ApplyItemState<ToolStripItem>(menuShowCalls, value, 1011, 940);
				chartContext.EighthMenuItem.Visible = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool TimerEnabled
		{
			get
			{
				return isDirty;
			}
			set
			{
				// This is a plain flag; setting it starts or stops nothing here.
				isDirty = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public long ChartPaintElapsedTime
		{
			get
			{
				// The paint time lives in chartContext.Timestamp, and only this control can set
				// it.
				return chartContext.Timestamp;
			}
			private set
			{
				chartContext.Timestamp = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InfoBarVisible
		{
			get
			{
				return frmPayoffTemplateSettings.GetControlState<Control>(chartContext.MainPanel, '\u034B', 894);
			}
			set
			{
				// The getter goes through a helper, while the setter writes MainPanel.Visible
				// directly.
				chartContext.MainPanel.Visible = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public InfoBarData InfoBar
		{
			get
			{
				return infoBarData;
			}
			private set
			{
				infoBarData = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowNoData
		{
			get
			{
				return chartContext.IsBusy;
			}
			set
			{
				// The part control is refreshed only when the value actually changes.
				if (value != chartContext.IsBusy)
				{
					chartContext.IsBusy = value;
					ColorSettingsPanel.RefreshPartControl<AbstractPartControl>(this, 724, 746);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AutoApplyStrategyTemplate
		{
			get
			{
				return chartContext.IsLoaded;
			}
			set
			{
				chartContext.IsLoaded = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool LimitDisplayHistoricalBars
		{
			get
			{
				return isCalculating;
			}
			set
			{
				isCalculating = value;
				// Unlike ShowNoData, this setter refreshes even when the value is unchanged.
				ColorSettingsPanel.RefreshPartControl<AbstractPartControl>(this, 672, 670);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StrategyContext Strategy
		{
			get
			{
				return strategy;
			}
			set
			{
				// The closure keeps a reference to this control so its download callback can reach
				// it later.
				DownloadCompleteClosure closure = new DownloadCompleteClosure
				{
					Owner = this
				};
				// Handlers are detached from the old strategy before it is replaced, so it no
				// longer calls into this control.
				if (strategy != null)
				{
					strategy.OnSecurityAdded -= HandleSecurityAdded;
					strategy.OnMainUnderlyingChanged -= HandleMainUnderlyingChanged;
				}
				// Calculators built for the old strategy are released and nulled, so later code
				// sees none until new ones are attached.
				if (chartContext.Calculator != null)
				{
					chartContext.Calculator.Dispose();
					chartContext.Calculator = null;
				}
				if (chartContext.TriggerCalculator != null)
				{
					ctlPayoffTemplateOpenInterest.CalculateAndRelease(chartContext.TriggerCalculator, 129, 144);
					chartContext.TriggerCalculator = null;
				}
				// Later checks read the strategy field rather than value, so they see whatever the
				// base setter stored.
				base.Strategy = value;
				if (value != null)
				{
					Underlying underlying = GetUnderlying(value, 657, 704);
					if (underlying != null)
					{
						// The callback is kept on the closure before subscribing, so the closure
						// holds the exact delegate registered on the underlying.
						closure.DownloadCallback = closure.AttachDpdCalculator;
						underlying.OnDataDownloadComplete += closure.DownloadCallback;
					}
				}
				// ApplyTemplate runs after the base assignment, so it sees the new strategy; event
				// handlers are attached only after it returns.
				ApplyTemplate();
				if (strategy != null)
				{
					strategy.OnSecurityAdded += HandleSecurityAdded;
					strategy.OnMainUnderlyingChanged += HandleMainUnderlyingChanged;
				}
				// A full redraw is requested in every case, including when the strategy is set to
				// null.
				m_fullRedrawRequired = true;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool TooltipEnabled
		{
			get
			{
				return chartContext.ToolTipHelper.Active;
			}
			set
			{
				// This toggles whether the tooltip helper held in chartContext shows tips.
				chartContext.ToolTipHelper.Active = value;
			}
		}

		public event EventHandler OnOpenSettings
		{
			add
			{
				// Lock-free add: combine with a snapshot of changeHandler, then swap only if the
				// field still holds that snapshot. If another thread replaced it in between,
				// CompareExchange returns the newer list and the loop retries with it.
				EventHandler eventHandler = changeHandler;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref changeHandler, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				// The same retry loop is used for removal. Delegate.Remove returns the list
				// unchanged when the handler is absent, and returns null when the last handler is
				// removed.
				EventHandler eventHandler = changeHandler;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref changeHandler, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}
	}
}
