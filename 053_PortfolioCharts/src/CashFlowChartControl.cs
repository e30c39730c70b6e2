using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using calneVo;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class CashFlowChartControl : AbstractPartControl
	{
		/// <summary>
		/// Holds the pending ChartExportState. WndProc calls Set(null) on it and refreshes the
		/// charts only when the returned value is a ChartExportState.
		/// </summary>
		private readonly ThreadSafeObject<ChartExportState> exportState = new ThreadSafeObject<ChartExportState>(null);
		private PortfolioData portfolioData;
		private Series callSeries;
		private Series chartSeries;
		private Series netSeries;
		private Series cashFlowSeries;
		private Series strikeSeries;
		private Series expirySeries;
		private Series priceLineSeries;
		/// <summary>
		/// Pairs six series with a partner series each. Dictionary.Add throws on a repeated key, so
		/// the constructor would fail if two keys were the same Series object.
		/// </summary>
		private Dictionary<Series, Series> seriesMap = new Dictionary<Series, Series>();
		/// <summary>
		/// Passed to AcquireFlag with false and true in INT_FullRedraw. When that call returns
		/// false, no recalculation task starts.
		/// </summary>
		private readonly ThreadSafeBool isRedrawing = new ThreadSafeBool(false);
		private Color positiveColor;
		private Color negativeColor;
		/// <summary>
		/// Static, so every instance shares it. Threshold reads it, and both Dispose and INT_Redraw
		/// change it through TestAndSet.
		/// </summary>
		private static readonly ThreadSafeObject<double> SharedValue;
		private Chart chart;
		private Nevron.UI.WinForm.Controls.NHRangeSlider rangeSlider;
		private JsonNetSerializer.ChartControls chartData = new JsonNetSerializer.ChartControls();

		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocus();

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PortfolioData Portfolio
		{
			get
			{
				return portfolioData;
			}
			set
			{
				// Assigning the reference already held returns early, so no restyling happens and
				// no full redraw is flagged.
				if (value == portfolioData)
					return;
				portfolioData = value;
				ApplyCashFlowStyles();
				// Set after the styles are applied, so the next full redraw uses the new
				// portfolio.
				m_fullRedrawRequired = true;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StrategyContext Strategy
		{
			// The getter always returns null and the setter ignores its value, so the control
			// works only from Portfolio.
			get { return null; }
			set { }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static double Threshold
		{
			get { return SharedValue.Value; }
		}

		public CashFlowChartControl()
		{
			// The colours are set before InitializeComponent runs. The chart setup and every
			// series lookup come after it.
			chartData.UpColor = CashFlowSettingsPanel.MakeColor('ˋ', 'ʴ');
			chartData.DownColor = SuspendedStrategyPair.PickHighlightColor(704, 685);
			positiveColor = CashFlowSettingsPanel.MakeColor('Ϊ', 'ϕ');
			negativeColor = SuspendedStrategyPair.PickHighlightColor(834, 814);
			InitializeComponent();
			CashFlowSettingsPanel.InitializeChart(chart, 380, 'ł');
			HedgeHistoryPanel.ApplyMetroStyle(rangeSlider, 259, 257);

			// Each lookup takes one index of the returned series, 0 through 11 in order, and
			// stores it in a field or in chartData.
			chartData.ForecastSeries = CashFlowSettingsPanel.GetChartSeries(chart, 'ɏ', 521)[0];
			callSeries = CashFlowSettingsPanel.GetChartSeries(chart, '˲', 692)[1];
			chartData.ProfitSeries = CashFlowSettingsPanel.GetChartSeries(chart, 'ȯ', 617)[2];
			chartSeries = CashFlowSettingsPanel.GetChartSeries(chart, '̢', 868)[3];
			netSeries = CashFlowSettingsPanel.GetChartSeries(chart, 'ƨ', 494)[4];
			cashFlowSeries = CashFlowSettingsPanel.GetChartSeries(chart, 'ϛ', 925)[5];
			strikeSeries = CashFlowSettingsPanel.GetChartSeries(chart, 'ˎ', 648)[6];
			expirySeries = CashFlowSettingsPanel.GetChartSeries(chart, 'í', 171)[7];
			chartData.LossSeries = CashFlowSettingsPanel.GetChartSeries(chart, 'Ͽ', 953)[8];
			priceLineSeries = CashFlowSettingsPanel.GetChartSeries(chart, 'ͬ', 810)[9];
			chartData.BreakEvenSeries = CashFlowSettingsPanel.GetChartSeries(chart, 'Ƴ', 501)[10];
			chartData.StrikeSeries = CashFlowSettingsPanel.GetChartSeries(chart, '˵', 691)[11];

			// The same option, with false, is applied to four series: callSeries, ProfitSeries,
			// expirySeries and LossSeries.
			PortfolioHistoryForm.SetSeriesOption(callSeries, false, 'ʒ', 717);
			PortfolioHistoryForm.SetSeriesOption(chartData.ProfitSeries, false, 'Ν', 962);
			PortfolioHistoryForm.SetSeriesOption(expirySeries, false, 'Ϝ', 899);
			PortfolioHistoryForm.SetSeriesOption(chartData.LossSeries, false, 'κ', 997);

			// Every key here is one of the series fetched above, and its value is the series
			// fetched six indices later, for example index 0 maps to index 6.
			seriesMap.Add(chartData.ForecastSeries, strikeSeries);
			seriesMap.Add(callSeries, expirySeries);
			seriesMap.Add(chartData.ProfitSeries, chartData.LossSeries);
			seriesMap.Add(chartSeries, priceLineSeries);
			seriesMap.Add(netSeries, chartData.BreakEvenSeries);
			seriesMap.Add(cashFlowSeries, chartData.StrikeSeries);

			Resize += EnableAutoSize;
			chart.MouseWheel += OnRangeSliderMouseMove;
			chart.MouseEnter += HandleFocusChanged;
			chart.MouseLeave += RefreshFocusedControl;
			chart.MouseUp += OnChartMouseDown;
			chart.CustomizeLegend += OnCustomizeLegend;
			rangeSlider.RangeChanged += OnRangeSliderChanged;
			// The title text is filled from the resources but kept hidden.
			chart.Titles[1].Text = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetTitle();
			chart.Titles[1].Visible = false;
		}

		protected override void Dispose(bool disposing)
		{
			// Managed references are released only when disposing is true, while base.Dispose is
			// called in either case.
			if (disposing)
			{
				if (chartData.Components != null)
					chartData.Components.Dispose();
				chartData.Components = null;
				portfolioData = null;
				chartData.ForecastSeries = null;
				chartSeries = null;
				netSeries = null;
				strikeSeries = null;
				priceLineSeries = null;
				chartData.BreakEvenSeries = null;
				chartData.ChartHost = null;
				// SharedValue is static, so this reset affects every instance of the control, not
				// just this one.
				SharedValue.TestAndSet(DelegateCache.Instance.Accept, DelegateCache.Instance.Default);
			}
			base.Dispose(disposing);
		}

		protected override void WndProc(ref Message m)
		{
			// Any message whose HandleMessage result is not 1025 goes to the base WndProc. A 1025
			// result skips the base and consumes the stored export state instead.
			if (ItemPickerForm.HandleMessage(ref m, 50, 'V') != 1025)
			{
				base.WndProc(ref m);
				return;
			}
			object state = exportState.Set(null);
			if (state is ChartExportState exportedState)
				RefreshPortfolioCharts(exportedState);
		}

		/// <summary>
		/// Set the value of the inherited
		/// <see cref="P:System.Windows.Forms.Control.AutoSize" /> property.
		/// </summary>
		protected override void INT_AutoSize()
		{
			// AutoSize is always forced off for this control.
			m_autoSize = false;
		}

		protected override void INT_Redraw()
		{
			SharedValue.TestAndSet(DelegateCache.Instance.IsPositive, DelegateCache.Instance.Normalize);
		}

		protected override void INT_FullRedraw()
		{
			// The calculator is created before the checks, so an early return simply discards it.
			var calculator = new ExposureCalculator();
			calculator.Owner = this;
			// With no portfolio, or a portfolio whose Strategies is null, nothing is recalculated.
			if (portfolioData == null || portfolioData.Strategies == null)
				return;
			if (!StateCodeAttribute.AcquireFlag(isRedrawing, false, true, 'Â', 208))
				return;
			// Each run gets a fresh ChartExportState. Recalculate runs through RunTask, and
			// OnCompleted is chained as its continuation.
			calculator.State = new ChartExportState();
			IxroLio.Portfolio.Properties.Resources.RunTask(new Action(calculator.Recalculate), 'ǉ', 416)
				.ContinueWith(calculator.OnCompleted);
		}
	}
}
