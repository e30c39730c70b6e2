/*
 * A WinForms chart control that plots portfolio data on an eight-series chart with a range slider
 * beneath it. The constructor pairs four primary series with companion series in the host's
 * relation dictionary and wires mouse, resize, legend and slider events. Setting Portfolio only
 * flags a full redraw. INT_FullRedraw then runs a CalculationWorker on a background task. WndProc
 * draws whatever ChartState is pending in sharedState when it receives message 1025.
 */
using calneVo;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Resources.Forms;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;

namespace PortfolioCharts;

internal sealed partial class PortfolioChartControl2 : AbstractPartControl
{
	private readonly ThreadSafeObject<ChartState> sharedState;
	private PortfolioData portfolio;
	private Series baseSeries;
	private Series secondarySeries;
	private Series tertiarySeries;
	private Series overlaySeries;
	private Series limitSeries;
	private Series senarySeries;
	private Color accentColor;
	private static readonly ThreadSafeObject<double> sharedAccumulator = new();
	private IContainer components;
	private NHRangeSlider rangeSlider;
	private DevComponents.DotNetBar.PanelEx panel;
	private FormRenameStrategy.ChartHost chartHost;

	[DllImport( "user32.dll", EntryPoint = "GetFocus" )]
	private static extern nint GetFocus();

	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[Browsable( false )]
	public PortfolioData Portfolio
	{
		get => portfolio;
		set
		{
			// Reassigning the same reference returns early, so it neither restyles the chart nor
			// requests a redraw.
			if( value == portfolio )
				return;

			portfolio = value;
			ApplyExposureChartStyle();
			// This only marks the redraw. The calculation itself starts later in INT_FullRedraw.
			m_fullRedrawRequired = true;
		}
	}

	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[Browsable( false )]
	public override StrategyContext Strategy
	{
		// Strategy is ignored here: the getter always returns null and the setter discards its
		// value.
		get => null;
		set { }
	}

	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[Browsable( false )]
	public static double CurrentValue => sharedAccumulator.Value;

	public PortfolioChartControl2()
	{
		chartHost = new FormRenameStrategy.ChartHost();
		sharedState = new ThreadSafeObject<ChartState>( null );
		object values = new Dictionary<Series, Series>();
		chartHost.dictionaryOfSeriesRelation = values as Dictionary<Series, Series>;
		object obj = new ThreadSafeBool( false );
		chartHost.m_streamingFormIsOn = (ThreadSafeBool)obj;
		accentColor = CashFlowSettingsPanel.ColorFor( 'Ȍ', 'ɳ' );
		chartHost.m_chartBackGroundColor = SuspendedStrategyPair.PickHighlightColor( 376, 276 );
		// BuildChartLayout must run before THEChart.Series is read by index, since indexes 0
		// through 7 are assumed to exist.
		BuildChartLayout();
		CashFlowSettingsPanel.InitializeChart<Chart>( chartHost.THEChart, 51, '\r' );
		HedgeHistoryPanel.ApplyMetroStyle<NHRangeSlider>( rangeSlider, 964, 966 );
		baseSeries = (Series)chartHost.THEChart.Series[ 0 ];
		Series htcSeries = chartHost.THEChart.Series[ 1 ] as Series;
		chartHost.htcSeries = htcSeries;
		secondarySeries = (Series)chartHost.THEChart.Series[ 2 ];
		tertiarySeries = (Series)chartHost.THEChart.Series[ 3 ];
		overlaySeries = (Series)chartHost.THEChart.Series[ 4 ];
		limitSeries = (Series)chartHost.THEChart.Series[ 5 ];
		senarySeries = (Series)chartHost.THEChart.Series[ 6 ];
		Series bngDeltaSeries = chartHost.THEChart.Series[ 7 ] as Series;
		chartHost.bngDeltaOnTHESeries = bngDeltaSeries;
		// The pairs are 0→4, 1→5, 2→6 and 3→7. Dictionary.Add throws if a key series is added
		// twice.
		chartHost.dictionaryOfSeriesRelation.Add( baseSeries, overlaySeries );
		chartHost.dictionaryOfSeriesRelation.Add( chartHost.htcSeries, limitSeries );
		chartHost.dictionaryOfSeriesRelation.Add( secondarySeries, senarySeries );
		chartHost.dictionaryOfSeriesRelation.Add( tertiarySeries, chartHost.bngDeltaOnTHESeries );
		Resize += HandleAutoSizeChanged;
		PortfolioChartControl.AttachMouseHandlers<MouseEventHandler, Control>( chartHost.THEChart, OnRangeSliderDrag, 'Ʉ', 570 );
		chartHost.THEChart.MouseEnter += HandleFocusChanged;
		chartHost.THEChart.MouseLeave += ReleaseActiveControl;
		chartHost.THEChart.MouseUp += OnChartMouseDown;
		chartHost.THEChart.CustomizeLegend += RebuildLegend;
		rangeSlider.RangeChanged += OnRangeSliderChanged;
		chartHost.THEChart.Titles[ 1 ].Text = ctlExpositionByExpiryHistogram.GetTitleText();
		// The title text is filled in but kept hidden.
		chartHost.THEChart.Titles[ 1 ].Visible = false;
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing && ( components != null ) )
		{
			components.Dispose();
			components = null;
		}

		portfolio = null;
		baseSeries = null;
		secondarySeries = null;
		tertiarySeries = null;
		overlaySeries = null;
		limitSeries = null;
		senarySeries = null;
		chartHost.htcSeries = null;
		chartHost.activeControl = null;
		chartHost.bngDeltaOnTHESeries = null;
		// The accumulator is static, so disposing any instance resets the value that every
		// instance reads through CurrentValue.
		sharedAccumulator.TestAndSet( Callbacks.Instance.AcceptValue, Callbacks.Instance.ZeroValue );
		base.Dispose( disposing );
	}

	protected override void WndProc( ref System.Windows.Forms.Message m )
	{
		// 1025 is WM_USER + 1, a private window message. It is handled here and never passed on to
		// base.WndProc.
		if( m.Msg == 1025 )
		{
			// Passing null to Set replaces the pending state with null, so one state is drawn at
			// most once; a null result means nothing is waiting.
			ChartState state = sharedState.Set( null );

			if( state != null )
				PopulateCharts( state );

			return;
		}

		base.WndProc( ref m );
	}

	protected override void INT_AutoSize()
	{
		// Auto-size is switched off on every call.
		m_autoSize = false;
	}

	protected override void INT_Redraw()
	{
		// This redraw leaves the chart alone. It only updates the shared accumulator through
		// TestAndSet with the epsilon test and scaling callbacks.
		sharedAccumulator.TestAndSet( Callbacks.Instance.IsAboveEpsilon, Callbacks.Instance.ScaleValue );
	}

	protected override void INT_FullRedraw()
	{
		// The worker is created before the null checks, so an early return simply drops it.
		CalculationWorker worker = new CalculationWorker();
		worker.Owner = this;

		if( portfolio == null )
			return;

		if( portfolio.Strategies == null )
			return;

		// If the streaming flag cannot be acquired, no calculation is started for this redraw.
		if( !StateCodeAttribute.AcquireFlag<ThreadSafeBool>( chartHost.m_streamingFormIsOn, false, true, '\u0089', 155 ) )
			return;

		worker.State = new ChartState();
		// Calculate runs on a thread-pool task. ContinueWith runs Complete after it by default,
		// even if Calculate throws.
		Task.Factory.StartNew( worker.Calculate ).ContinueWith( worker.Complete );
	}
}
