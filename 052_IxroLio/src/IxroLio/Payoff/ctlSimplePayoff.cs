/*
 * Declares part of a WinForms payoff-chart control built on AbstractPartControl: the state for
 * drawing a strategy's payoff, analysis and greek series with strip lines, price value markers, an
 * info bar and a context menu, plus properties that pass settings to the strategy's chart
 * template, an analysis-date selector or the inner PayoffChart. Setting Strategy resets the X
 * zoom, applies the template and then runs a full redraw. RedrawRequestId, ChartRedrawId and
 * SelectedGreek are read and written under syncRoot.
 */
#pragma warning disable
namespace IxroLio.Payoff
{
	using IxroLio.Payoff;
	using IxroLio.Payoff.Controls;
	using IxroLio.Tools;
	using IxroLio.UI;
	using calneVo;
	using beeHistoricalData;
	using galdaLio;
	using beeUI;
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Versioning;
	using System.Threading;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;

	public partial class ctlSimplePayoff : AbstractPartControl
	{
		private readonly ThreadSafeObject<RedrawRequest> pendingRedraw;
		private readonly ThreadSafeObject<Tuple<MouseEventArgs, double, double>> lastMouseMove;
		private static readonly Color primaryColor;
		private static readonly Color secondaryColor;
		private static readonly Color tertiaryColor;
		/// <summary>
		/// Lock object shared by RedrawRequestId, ChartRedrawId and SelectedGreek, so each read or
		/// write of those values happens under one monitor.
		/// </summary>
		private readonly object syncRoot;
		private bool isBusy;
		private int counter;
		private double lastX;
		private double lastY;
		private System.Threading.Timer refreshTimer;
		private int redrawRequestId;
		private bool hasCrosshair;
		private StripLine crosshairStripLine;
		private StrategyContext.Properties selectedGreek;
		private readonly List<SeriesItem> seriesItems;
		private Series payoffSeries;
		private Series analysisSeries;
		private Series greekSeries;
		private StripLine priceStripLine;
		private StripLine upperStripLine;
		private StripLine lowerStripLine;
		private StripLine upperStdDevStripLine;
		private StripLine lowerStdDevStripLine;
		private StripLine fixedDateStripLine;
		private StripLine expiryStripLine;
		private StripLine[] stripLines;
		private HorizontalValueMarker horizontalPriceValueMarker;
		private HorizontalValueMarker horizontalPriceValueMarker2;
		private AutoResetEvent redrawRequested;
		private AutoResetEvent redrawCompleted;
		private AnalysisDateSelector analysisDates;
		private double crosshairPrice;
		private readonly ThreadSafeBool isRedrawing;
		private readonly ThreadSafeBool isDisposing;
		private TriggerLevelsCalculator triggerLevelsCalculator;
		/// <summary>
		/// Static fields are shared by every instance of this control; the dictionaries are keyed
		/// by control instance.
		/// </summary>
		private static ThreadSafeLong redrawSequence;
		private static ThreadSafeObject<Thread> redrawThread;
		private static ConcurrentDictionary<ctlSimplePayoff, int> pendingCalculations;
		private static ConcurrentDictionary<ctlSimplePayoff, int> pendingRedraws;
		private static ConcurrentDictionary<ctlSimplePayoff, int> pendingUpdates;
		private bool hasGammaScalping;
		private ContextMenuStrip contextMenu;
		private ToolStripSeparator settingsSeparator;
		private ToolStripMenuItem saveImageMenuItem;
		private SaveFileDialog saveFileDialog;
		private Panel infoBarPanel;
		private Label lblInfo1;
		private Label lblInfo2;
		private Label lblInfo3;
		private Label lblInfo4;
		private Label lblInfo5;
		private Label lblInfo6;
		private ToolStripMenuItem copyImageMenuItem;
		private IxroLio.Payoff.Controls.ctlChartsCompound.PayoffChart chart;

		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocus();

		private int RedrawRequestId
		{
			get
			{
				lock (syncRoot)
				{
					return redrawRequestId;
				}
			}
			set
			{
				lock (syncRoot)
				{
					redrawRequestId = value;
				}
			}
		}

		/// <summary>
		/// Reads and writes chart.RedrawId directly under syncRoot, so chart must already exist
		/// when this is used.
		/// </summary>
		private int ChartRedrawId
		{
			get
			{
				lock (syncRoot)
				{
					return chart.RedrawId;
				}
			}
			set
			{
				lock (syncRoot)
				{
					chart.RedrawId = value;
				}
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
				// Nothing happens when both old and new contexts are null, or when both wrap a
				// Strategy that compares equal with ==. A new context around the same Strategy
				// therefore triggers no reset or redraw.
				if (value == null && strategy == null)
				{
					return;
				}
				if (value != null && strategy != null && value.Strategy == strategy.Strategy)
				{
					return;
				}
				strategy = value;
				// The calculator receives the new value even when it is null.
				if (triggerLevelsCalculator != null)
				{
					triggerLevelsCalculator.Strategy = value;
				}
				// Marker formats change only outside design mode and when a main underlying is
				// set. Each format is a fixed prefix followed by the underlying's
				// PriceDecimalDigits; with 2 digits, "2" is appended.
				if (!DesignMode && strategy != null && strategy.UserDefinedMainUnderlying != null)
				{
					if (horizontalPriceValueMarker != null)
					{
						horizontalPriceValueMarker.Format = IxroLio.Payoff.Controls.ctlChartsCompound.GetString(633275861, '"', 0) + ((Security)strategy.UserDefinedMainUnderlying).PriceDecimalDigits.ToString();
					}
					if (horizontalPriceValueMarker2 != null)
					{
						horizontalPriceValueMarker2.Format = IxroLio.Payoff.Controls.ctlChartsCompound.GetString(633275857, '\u009B', 4) + ((Security)strategy.UserDefinedMainUnderlying).PriceDecimalDigits.ToString();
					}
				}
				// Zoom reset and template apply both come before FullRedraw, so the redraw starts
				// after both.
				ResetXZoom();
				ApplyTemplate();
				FullRedraw();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasCrosshair
		{
			get
			{
				return hasCrosshair;
			}
			set
			{
				hasCrosshair = value;
				// The crosshair refreshes on every assignment, even when the value is unchanged.
				RefreshCrosshair();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasInfoBar
		{
			get
			{
				// Gives false in design mode or when there is no strategy or no chart template;
				// otherwise it reads the template's flag.
				return (!base.DesignMode && strategy != null && strategy.PayoffChartTemplate != null) ? strategy.PayoffChartTemplate.ShowInfoBar : false;
			}
			set
			{
				// In design mode the setter does nothing, and the panel height stays as it is.
				if (DesignMode)
				{
					return;
				}
				if (strategy != null && strategy.PayoffChartTemplate != null)
				{
					strategy.PayoffChartTemplate.ShowInfoBar = value;
					// A panel 26 pixels high shows the bar, and a height of 0 hides it.
					infoBarPanel.Height = (value ? 26 : 0);
				}
				else
				{
					// With no template the value is not stored anywhere and the bar is collapsed.
					infoBarPanel.Height = 0;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double LastRedrawTime => chart.LastRedrawTime;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public StrategyContext.Properties SelectedGreek
		{
			get
			{
				lock (syncRoot)
				{
					return selectedGreek;
				}
			}
			set
			{
				lock (syncRoot)
				{
					selectedGreek = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public DateTime FixedAnalysisDate
		{
			get
			{
				// With no selector the getter gives DateTime.MinValue and the setter ignores the
				// value.
				return (analysisDates != null) ? analysisDates.GetFixedAnalysisDate() : DateTime.MinValue;
			}
			set
			{
				if (analysisDates != null)
				{
					analysisDates.SetFixedAnalysisDate(value);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTime AtNowAnalysisDate
		{
			get
			{
				// Follows the same rule as FixedAnalysisDate: MinValue without a selector, and
				// assignments are dropped.
				return (analysisDates != null) ? analysisDates.GetAtNowAnalysisDate() : DateTime.MinValue;
			}
			set
			{
				if (analysisDates != null)
				{
					analysisDates.SetAtNowAnalysisDate(value);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasSettingsMenu
		{
			get
			{
				// The getter reads only the menu item, but the setter shows or hides the item and
				// its separator together.
				return chart.SettingsMenuItem.Visible;
			}
			set
			{
				chart.SettingsMenuItem.Visible = value;
				settingsSeparator.Visible = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CalculateSuspended
		{
			get
			{
				// Passes straight through to the inner chart, so this control stores no copy of
				// the flag.
				return chart.CalculateSuspended;
			}
			set
			{
				chart.CalculateSuspended = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasGammaScalping
		{
			get
			{
				return hasGammaScalping;
			}
			set
			{
				// Only stores the flag, with no redraw or refresh triggered here.
				hasGammaScalping = value;
			}
		}

		public event EventHandler<EventArgs> OnOpenSettings;
	}
}
