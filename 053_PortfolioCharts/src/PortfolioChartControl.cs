/*
 * Plots one point per open security position of a portfolio on a point chart, and the user picks
 * the plotted measure by clicking one of six legend labels. Setting Portfolio stores it in the
 * shared parts holder, reapplies the view colors and flags a full redraw. INT_Redraw clears the
 * series and walks the strategies in name order, handing each security to GetDataByLegs. That
 * method dispatches by type to a GetDataFrom method, which computes the value for the current
 * kind, adds the point and tags it with tooltip text. The points are then recolored against a
 * deviation figure and the draw time is folded into a static running average, while
 * chart_MouseMove shows a point's tag as its tooltip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using IxroLio.UI;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;

using galdaLio;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;

using DataPoint = System.Windows.Forms.DataVisualization.Charting.DataPoint;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;
using Title = System.Windows.Forms.DataVisualization.Charting.Title;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl : AbstractPartControl
    {
        /// <summary>
        /// The measure being plotted. It starts as Outcome, Legs_Click changes it, and every
        /// GetDataFrom switch and UpdateFormatLegend read it.
        /// </summary>
        private ControlKind kind;
        /// <summary>
        /// Highlight color with two uses: the selected legend label and the points whose
        /// transformed value falls below the deviation in INT_Redraw.
        /// </summary>
        private Color crsFormatLabel;
        /// <summary>
        /// Static, so one value is shared by every instance; disposing any instance resets it to
        /// zero.
        /// </summary>
        private static double chartAverageTime;
        private IContainer components;
        private Chart chart;
        private Panel splitMain;
        private beeUI.beeTableLayoutPanel tableLegs;
        private Label lblOutcome;
        private Label lblExposure;
        /// <summary>
        /// Holds the portfolio, the chart series, four of the six legend labels, the tooltip and
        /// three colors. It must exist before InitializeComponent runs, because that method creates
        /// labels and the tooltip inside it.
        /// </summary>
        private PortfolioSettingsPanel.PanelControls parts;

        #region Properties

        /// <summary>
        /// The setter stores the portfolio before calling ApplyPortfolioView, because that method
        /// reads parts.Portfolio and returns early when it is null.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get
            {
                return parts.Portfolio;
            }
            set
            {
                parts.Portfolio = value;
                ApplyPortfolioView();
                m_fullRedrawRequired = true;
            }
        }

        /// <summary>
        /// Getting always returns null and setting discards the value; this control draws from the
        /// whole portfolio rather than from one strategy.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Milliseconds per INT_Redraw, shared across instances through the static field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static double AverageRedrawTime
        {
            get
            {
                return chartAverageTime;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// parts is created before InitializeComponent because the designer code assigns labels and
        /// the tooltip into it. The series is read only afterwards, since InitializeComponent adds
        /// the chart's only series.
        /// </summary>
        public PortfolioChartControl()
        {
            parts = new PortfolioSettingsPanel.PanelControls();
            kind = ControlKind.Outcome;
            crsFormatLabel = CashFlowSettingsPanel.MakeColor('ƍ', 'ǲ');
            parts.FirstColor = PortfolioWorkspaceControl.ChooseColor(801, 808);
            parts.SecondColor = SuspendedStrategyPair.PickHighlightColor(817, 860);
            parts.ThirdColor = SuspendedStrategyPair.PickHighlightColor(616, 516);

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            CashFlowSettingsPanel.InitializeChart(chart, 747, '˕');

            // Drives the per-point tooltip; the legend label tooltips are set in
            // InitializeComponent instead.
            chart.MouseMove += new MouseEventHandler(chart_MouseMove);

            // Every GetDataFrom method adds to this series, and chart_MouseMove indexes it by the
            // hit-test point index.
            parts.ChartSeries = chart.Series[0];

            // each legend label selects the value shown on the chart
            parts.NameLabel.Tag = ControlKind.BreakEven;
            // The Tag on each label is the kind that Legs_Click switches to. The label names do
            // not match their kinds: NameLabel selects BreakEven, DescriptionLabel selects
            // Moneyness and TitleLabel selects Simulation.
            parts.DescriptionLabel.Tag = ControlKind.Moneyness;
            parts.TitleLabel.Tag = ControlKind.Simulation;
            lblOutcome.Tag = ControlKind.Outcome;
            parts.ValueLabel.Tag = ControlKind.OutcomePercent;
            lblExposure.Tag = ControlKind.Exposure;
            // Paints the legend once with the default Outcome kind highlighted and sets the
            // matching axis title.
            UpdateFormatLegend();
        }

        /// <summary>
        /// Besides freeing the components, this drops the portfolio and series references and
        /// zeroes the static redraw average for all instances.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                    components = null;
                }
                parts.Portfolio = null;
                parts.ChartSeries = null;
                chartAverageTime = 0d;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// Labels with no Tag are ignored. The method only changes kind and repaints the legend; it
        /// does not clear or rebuild the points itself.
        /// </summary>
        private void Legs_Click(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if(null == label || null == label.Tag)
                return;

            kind = (ControlKind)label.Tag;

            UpdateFormatLegend();
        }

        /// <summary>
        /// The tooltip text becomes empty whenever the cursor is not over a data point with a Tag,
        /// so moving off a point clears it.
        /// </summary>
        private void chart_MouseMove(object sender, MouseEventArgs e)
        {
            string tooltip = string.Empty;

            HitTestResult result = chart.HitTest(e.X, e.Y);
            // The hit point index is used against parts.ChartSeries, which matches because the
            // chart holds a single series.
            if(null != result && null != result.Object && ChartElementType.DataPoint == result.ChartElementType)
            {
                DataPoint dataPoint = parts.ChartSeries.Points[result.PointIndex];
                if(null != dataPoint && null != dataPoint.Tag)
                    tooltip = dataPoint.Tag.ToString();
            }

            // SetToolTip is called only when the text differs, so repeated moves over the same
            // point leave the tooltip untouched.
            if(parts.HintTooltip.GetToolTip(chart) != tooltip)
                parts.HintTooltip.SetToolTip(chart, tooltip);

            // Active is only ever set to true here; an empty text is cleared through SetToolTip
            // rather than by deactivating the tooltip.
            if(!string.IsNullOrEmpty(tooltip))
            {
                parts.HintTooltip.Active = true;
            }
        }

        /// <summary>
        /// Turns off automatic sizing for this part by clearing the base flag.
        /// </summary>
        protected override void INT_AutoSize()
        {
            m_autoSize = false;
        }

        /// <summary>
        /// The points are not rebuilt here. When ApplyMathFunction of the stored average exceeds
        /// epsilon, the average is blended toward zero through XAverage with a factor of 50.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if(PortfolioPanel.ApplyMathFunction(chartAverageTime, 'Ƕ', 401) > double.Epsilon)
                chartAverageTime = calneVo.Extensions.XAverage(chartAverageTime, 0d, 50);
        }

        /// <summary>
        /// A missing series skips everything, including the timing.
        /// </summary>
        protected override void INT_Redraw()
        {
            if(null == parts.ChartSeries)
                return;

            // Timing starts before the early returns inside try, and the finally block always
            // resumes updates and records the elapsed time. An empty portfolio therefore still
            // counts as a redraw in the average.
            Stopwatch timer = new Stopwatch();
            try
            {
                timer.Restart();
                // SuspendUpdates is paired with ResumeUpdates in finally, so the series repaints
                // once after all points are added, even on exception or early return.
                parts.ChartSeries.Points.SuspendUpdates();
                // clear old points
                parts.ChartSeries.Points.Clear();

                if(null == parts.Portfolio || null == parts.Portfolio.Strategies)
                    return;

                // Analysis date passed to every Simulation computation in the GetDataFrom methods.
                DateTime day = PortfolioPanel3.GetTimestamp('ϑ', 'ϖ');

                // sort strategies by name
                List<StrategyContext> strategies = parts.Portfolio.Strategies.Values.OrderBy(x => CorrelationPartControl.GetStrategyName(x, 12, 'x')).ToList();
                if(null == strategies)
                    return;

                // all values of the portfolio
                List<double> values = new List<double>();
                // values is declared outside this loop and never cleared. Each strategy's
                // deviation is therefore computed over every value collected so far, including
                // those of earlier strategies.
                foreach(StrategyContext strategy in strategies)
                {
                    // skip all bad strategies
                    if(null == strategy || null == strategy.Securities)
                        continue;

                    string strategyName = CorrelationPartControl.GetStrategyName(strategy, 623, 'ț');
                    // The loop walks a copy of the securities collection rather than the
                    // collection itself.
                    List<Security> securities = new List<Security>(strategy.Securities);
                    foreach(Security security in securities)
                    {
                        // Besides returning the value, GetDataByLegs adds the chart point as a
                        // side effect. NaN means no point was added.
                        double value = GetDataByLegs(security, day, strategyName);
                        if(ExecutionHelper.IsInvalidValue(value, '\u036D', 781))
                            continue;

                        // The list stores the transformed value, not the plotted one, and the
                        // deviation below is computed on these transformed values.
                        values.Add(PortfolioPanel.ApplyMathFunction(value, '\u0002', 101));
                    }

                    // A strategy is skipped only while nothing has been collected yet, either from
                    // it or from any earlier one.
                    if(values.Count <= 0)
                        continue;

                    double average = values.Average(); // mean
                    // This is the mean of squared differences divided by the count, passed through
                    // ApplyMathFunction. For example, values 1 and 3 give a mean of 2, squared
                    // differences 1 and 1, and a sum of 2 divided by 2 equals 1 before the
                    // function is applied.
                    double deviation = PortfolioPanel.ApplyMathFunction(values.Select(val => (val - average) * (val - average)).Sum() / values.Count, 'ʍ', 740);

                    // color the points by their deviation
                    foreach(DataPoint point in parts.ChartSeries.Points)
                    {
                        if(null == point.YValues || point.YValues.Length < 1)
                            continue;

                        double value = point.YValues[0];
                        if(ExecutionHelper.IsInvalidValue(value, 'Ɛ', 496) || CsvImport.IsZeroValue(value, 'ə', 539))
                            continue;

                        // Each point takes one of three colorings. A transformed value below the
                        // deviation gets the highlight color; otherwise a positive value gets
                        // FirstColor; otherwise only the marker border is set to SecondColor.
                        if(PortfolioPanel.ApplyMathFunction(value, 'Ā', 359) < deviation)
                            ItemPickerForm.SetColors(point, crsFormatLabel, 838, 862);
                        else if(value > double.Epsilon)
                            ItemPickerForm.SetColors(point, parts.FirstColor, 5, 29);
                        else
                            point.MarkerBorderColor = parts.SecondColor;
                    }
                }
            }
            catch(Exception ex)
            {
                // Exceptions are logged and not rethrown, so the points added before the failure
                // stay on the chart.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                parts.ChartSeries.Points.ResumeUpdates();
                // The first sample replaces a zero average directly. For example, a 40 ms first
                // redraw sets the average to 40, and later redraws are blended in through XAverage
                // with a factor of 50.
                timer.Stop();
                // calculate the average loading time
                if(Math.Abs(chartAverageTime) < double.Epsilon)
                {
                    chartAverageTime = timer.ElapsedMilliseconds;
                }
                else
                {
                    chartAverageTime = calneVo.Extensions.XAverage(chartAverageTime, timer.ElapsedMilliseconds, 50);
                }
            }
        }

        /// <summary>
        /// Null or disposed securities and zero quantities return NaN and add no point. The type
        /// tests run in this order and the first match handles the security; a security matching
        /// none of the types also returns NaN.
        /// </summary>
        private double GetDataByLegs(Security security, DateTime day, string strategyName)
        {
            if(null == security)
                return double.NaN;

            if(PortfolioSettingsControl2.IsSecurityDisposed(security, 'ɸ', 564))
                return double.NaN;

            if(CtlAnalysis.GetQuantity(security, 'Τ', 979) == 0d)
                return double.NaN;

            Option option = security as Option;
            if(null != option)
                return GetDataFromOption(option, day, strategyName);

            UnderlyingFuture uFuture = security as UnderlyingFuture;
            if(null != uFuture)
                return GetDataFromUnderlyingFuture(uFuture, day, strategyName);

            UnderlyingETF uEtf = security as UnderlyingETF;
            if(null != uEtf)
                return GetDataFromUnderlyingETF(uEtf, day, strategyName);

            Underlying uCustom = security as Underlying;
            if(null != uCustom)
                return GetDataFromUnderlying(uCustom, day, strategyName);

            return double.NaN;
        }

        /// <summary>
        /// Only Simulation, Outcome and OutcomePercent are handled. For BreakEven, Moneyness or
        /// Exposure the value stays NaN and no point is added, so under those kinds only options
        /// are plotted.
        /// </summary>
        private double GetDataFromUnderlying(Underlying underlying, DateTime day, string strategyName)
        {
            if(null == underlying || PortfolioSettingsControl2.IsSecurityDisposed(underlying, '˴', 696))
                return double.NaN;

            double value = double.NaN;
            string text = string.Empty;
            switch(kind)
            {
                // payoff projected to the analysis date
                case ControlKind.Simulation:
                {
                    // A plain underlying has no expiry, so both the net price and the payoff use
                    // DateTime.MaxValue as the end date.
                    double price = underlying.GetNetPrice(day, DateTime.MaxValue, ChartPartControl.GetSecurityValue(underlying, 136, 165));
                    value = PortfolioPanel3.GetPayoff(underlying, price, DateTime.MaxValue, price, true, default(TradeSelection), 'ϝ', 1015);
                    text = calneVo.Extensions.ToCurrencyString(value, underlying.CurrencySymbol);
                }
                break;
                case ControlKind.Outcome:
                {
                    value = ChartPartControl.GetSecurityValue(underlying, 505, 471);
                    text = calneVo.Extensions.ToCurrencyString(value, underlying.CurrencySymbol);
                }
                break;
                case ControlKind.OutcomePercent:
                {
                    value = underlying.UnRealizedPercent;
                    text = value.ToString(PortfolioRecord.DecodeString(null, 3, 491054252, 'Ý'), CultureInfo.InvariantCulture) + ctlViewHistoryMesh.ResolveCachedText(7, 1365469496, typeof(ChartPartControl.ContextAccumulator));
                }
                break;
            }

            if(double.IsNaN(value))
                return value;

            // The Tag becomes the hover tooltip: strategy name, a U- prefix with the security
            // name, then the formatted value.
            DataPoint dpoint = parts.ChartSeries.Points.Add(value);
            if(null != dpoint)
                dpoint.Tag = string.Format("{0}, U-{1} @{2:n10}", strategyName, underlying.Name, text);
            return value;
        }

        /// <summary>
        /// The only handler covering all six kinds. An option without an underlying returns NaN
        /// before any kind is evaluated.
        /// </summary>
        private double GetDataFromOption(Option option, DateTime day, string strategyName)
        {
            if(null == option || PortfolioSettingsControl2.IsSecurityDisposed(option, 'ɡ', 557))
                return double.NaN;

            if(null == option.Underlying)
                return double.NaN;

            double value = double.NaN;
            string text = string.Empty;
            switch(kind)
            {
                // payoff projected to the analysis date
                case ControlKind.Simulation:
                {
                    // The price is derived from the option's underlying at the analysis date,
                    // using the option's series code and expiry date.
                    double price = HistogramSettingsView.ComputeNetPrice(option.Underlying, day, ctlCashFlowByExpiryHistogram.GetSeriesCode(option, 'Ł', 357), ChartSettingsHelper.GetExpiryDate(option, 221, 178), ChartPartControl.GetSecurityValue(option.Underlying, 198, 235), 'Ǻ', 'ƪ');
                    value = PortfolioPanel3.GetPayoff(option, price, ChartSettingsHelper.GetExpiryDate(option, 181, 218), price, true, default(TradeSelection), '\u032C', 774);
                    text = calneVo.Extensions.ToCurrencyString(value, option.CurrencySymbol);
                }
                break;
                case ControlKind.Outcome:
                {
                    value = option.UnRealized_AssetCurrency;
                    text = calneVo.Extensions.ToCurrencyString(value, option.CurrencySymbol);
                }
                break;
                case ControlKind.OutcomePercent:
                {
                    value = option.UnRealizedPercent;
                    text = value.ToString(PortfolioRecord.DecodeString(null, 8, 491054247, 'Ù'), CultureInfo.InvariantCulture) + ctlViewHistoryMesh.ResolveCachedText(1, 1365469502, typeof(ChartPartControl.SelectorCache));
                }
                break;
                case ControlKind.BreakEven:
                {
                    value = PortfolioSettingsControl4.GetBreakEvenPercent(option, '\u0309', 839);
                    text = value.ToString(PortfolioRecord.DecodeString(null, 0, 491054255, 'ã'), CultureInfo.InvariantCulture);
                }
                break;
                case ControlKind.Moneyness:
                {
                    // The strike figure is shifted by one and scaled to percent; for example, 1.05
                    // from GetOptionStrike gives 5.
                    value = (PortfolioSettingsPanel.GetOptionStrike(option, 'ʶ', 'ˠ') - 1d) * 100d;
                    text = value.ToString(PortfolioRecord.DecodeString(null, 7, 491054248, '\u00A0'), CultureInfo.InvariantCulture);
                }
                break;
                case ControlKind.Exposure:
                {
                    // The same shifted strike figure is multiplied by the position value; for
                    // example, 1.05 and a position value of 10000 give 500.
                    value = (PortfolioSettingsPanel.GetOptionStrike(option, '\u000E', 'X') - 1d) * PayoffChartForm.GetPositionValue(option, 'Ɯ', 284);
                    text = calneVo.Extensions.ToCurrencyString(value, option.CurrencySymbol);
                }
                break;
            }

            if(double.IsNaN(value))
                return value;

            DataPoint dpoint = parts.ChartSeries.Points.Add(value);
            if(null != dpoint)
                dpoint.Tag = string.Format("{0}, O-{1} @{2:n10}", strategyName, option.Name, text);
            return value;
        }

        /// <summary>
        /// Only Simulation, Outcome and OutcomePercent produce a value, as for the other underlying
        /// types.
        /// </summary>
        private double GetDataFromUnderlyingFuture(UnderlyingFuture uFuture, DateTime day, string strategyName)
        {
            if(null == uFuture || PortfolioSettingsControl2.IsSecurityDisposed(uFuture, '˶', 698))
                return double.NaN;

            double value = double.NaN;
            string text = string.Empty;
            switch(kind)
            {
                // payoff projected to the analysis date
                case ControlKind.Simulation:
                {
                    double price;
                    // The price is taken from the future's own underlying when present and from
                    // the future itself otherwise. In both cases the future's expiry date bounds
                    // the price and the payoff.
                    if(null != uFuture.Underlying)
                        price = uFuture.Underlying.GetNetPrice(day, ChartSettingsHelper.GetExpiryDate(uFuture, 266, 357), ChartPartControl.GetSecurityValue(uFuture.Underlying, 732, 753));
                    else
                        price = uFuture.GetNetPrice(day, ChartSettingsHelper.GetExpiryDate(uFuture, 202, 165), ChartPartControl.GetSecurityValue(uFuture, 858, 887));

                    value = PortfolioPanel3.GetPayoff(uFuture, price, ChartSettingsHelper.GetExpiryDate(uFuture, 826, 853), price, true, default(TradeSelection), 'Õ', 255);
                    text = calneVo.Extensions.ToCurrencyString(value, uFuture.CurrencySymbol);
                }
                break;
                case ControlKind.Outcome:
                {
                    value = ChartPartControl.GetSecurityValue(uFuture, 441, 407);
                    text = calneVo.Extensions.ToCurrencyString(value, uFuture.CurrencySymbol);
                }
                break;
                case ControlKind.OutcomePercent:
                {
                    value = uFuture.UnRealizedPercent;
                    text = value.ToString(PortfolioRecord.DecodeString(null, 8, 491054247, ','), CultureInfo.InvariantCulture) + ctlViewHistoryMesh.ResolveCachedText(5, 1365469498, typeof(PortfolioSimulationWizard));
                }
                break;
            }

            if(double.IsNaN(value))
                return value;

            DataPoint dpoint = parts.ChartSeries.Points.Add(value);
            if(null != dpoint)
                dpoint.Tag = string.Format("{0}, uF-{1} @{2:n10}", strategyName, uFuture.Name, text);
            return value;
        }

        /// <summary>
        /// Handles Simulation, Outcome and OutcomePercent; any other kind returns NaN.
        /// </summary>
        private double GetDataFromUnderlyingETF(UnderlyingETF uEtf, DateTime day, string strategyName)
        {
            if(null == uEtf || PortfolioSettingsControl2.IsSecurityDisposed(uEtf, 'ϰ', 956))
                return double.NaN;

            double value = double.NaN;
            string text = string.Empty;
            switch(kind)
            {
                // payoff projected to the analysis date
                case ControlKind.Simulation:
                {
                    double price;
                    // With an underlying, the price is bounded by the ETF's expiry date; without
                    // one, by DateTime.MaxValue. The payoff below always uses DateTime.MaxValue.
                    if(null != uEtf.Underlying)
                        price = uEtf.Underlying.GetNetPrice(day, ChartSettingsHelper.GetExpiryDate(uEtf, 388, 491), ChartPartControl.GetSecurityValue(uEtf.Underlying, 807, 778));
                    else
                        price = uEtf.GetNetPrice(day, DateTime.MaxValue, ChartPartControl.GetSecurityValue(uEtf, 965, 1000));

                    value = PortfolioPanel3.GetPayoff(uEtf, price, DateTime.MaxValue, price, true, default(TradeSelection), 'þ', 212);
                    text = calneVo.Extensions.ToCurrencyString(value, uEtf.CurrencySymbol);
                }
                break;
                case ControlKind.Outcome:
                {
                    value = ChartPartControl.GetSecurityValue(uEtf, 531, 573);
                    text = calneVo.Extensions.ToCurrencyString(value, uEtf.CurrencySymbol);
                }
                break;
                case ControlKind.OutcomePercent:
                {
                    value = uEtf.UnRealizedPercent;
                    text = value.ToString(PortfolioRecord.DecodeString(null, 7, 491054248, 'u'), CultureInfo.InvariantCulture) + ctlViewHistoryMesh.ResolveCachedText(5, 1365469498, typeof(HedgeSummaryPanel.StrategyPredicates));
                }
                break;
            }

            if(double.IsNaN(value))
                return value;

            DataPoint dpoint = parts.ChartSeries.Points.Add(value);
            if(null != dpoint)
                dpoint.Tag = string.Format("{0}, uE-{1} @{2:n10}", strategyName, uEtf.Name, text);
            return value;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Nothing changes if the portfolio, its chart view settings or the legs settings are null.
        /// Otherwise the highlight, negative, leg and disabled colors are replaced from the
        /// settings, then the chart, axes, titles and legend panel are recolored.
        /// </summary>
        public void ApplyPortfolioView()
        {
            if(null == parts.Portfolio)
                return;

            if(null == PortfolioSettingsForm.GetChartsViewSettings(parts.Portfolio, 837, 828))
                return;

            PortfolioViewLegs settings = SeriesAccessor.GetLegs(PortfolioSettingsForm.GetChartsViewSettings(parts.Portfolio, 856, 801), 469, 408);
            if(null == settings)
                return;

            this.crsFormatLabel = CsvImport.GetLabelColor(settings, 643, 647);
            parts.SecondColor = ChartPartControl.GetNegativeValueColor(settings, 719, 748);
            parts.FirstColor = JsonNetSerializer.GetLegColor(settings, 225, 209);
            parts.ThirdColor = CashFlowSettingsPanel.GetDisabledColor(settings, 132, '\u0081');
            chart.BackColor = BloombergRateEntry.GetBackColor(settings, 908, 'Δ');
            ChartSettingsHelper.SetChartBackColor(chart, JsonNetSerializer.GetLegColor(settings, 869, 852), 'ȕ', 638);

            // update all charts axis
            chart.ChartAreas[0].AxisX.LineColor = CsvImport.GetLabelColor(settings, 448, 452);
            chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = CsvImport.GetLabelColor(settings, 390, 386);
            chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = CsvImport.GetLabelColor(settings, 846, 842);
            chart.ChartAreas[0].AxisX.TitleForeColor = CsvImport.GetLabelColor(settings, 418, 422);
            chart.ChartAreas[0].AxisY2.LineColor = CsvImport.GetLabelColor(settings, 270, 266);
            chart.ChartAreas[0].AxisY2.MajorTickMark.LineColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisY2.LabelStyle.ForeColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisY2.TitleForeColor = settings.ForegroundColor;
            // Index 0 is the strip line added to the secondary Y axis in InitializeComponent.
            chart.ChartAreas[0].AxisY2.StripLines[0].BackColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisY2.StripLines[0].BorderColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisX.MajorGrid.LineColor = settings.GridColor;
            chart.ChartAreas[0].AxisY2.MajorGrid.LineColor = settings.GridColor;

            // update the chart titles
            foreach(Title title in chart.Titles)
            {
                if(null == title)
                {
                    continue;
                }
                title.ForeColor = settings.ForegroundColor;
            }

            splitMain.BackColor = settings.BackgroundTopColor;
            // Repaints the legend so the labels pick up the newly loaded third and highlight
            // colors.
            UpdateFormatLegend();
        }

        /// <summary>
        /// All six labels are first reset to ThirdColor, and then only the label matching kind is
        /// highlighted and its text copied into the secondary Y axis title. A kind outside these
        /// cases leaves every label unhighlighted and keeps the previous title.
        /// </summary>
        private void UpdateFormatLegend()
        {
            parts.TitleLabel.ForeColor = parts.ThirdColor;
            lblOutcome.ForeColor = parts.ThirdColor;
            parts.ValueLabel.ForeColor = parts.ThirdColor;
            parts.NameLabel.ForeColor = parts.ThirdColor;
            parts.DescriptionLabel.ForeColor = parts.ThirdColor;
            lblExposure.ForeColor = parts.ThirdColor;

            // highlight the selected label and show it as axis title
            switch(kind)
            {
                case ControlKind.Simulation:
                    parts.TitleLabel.ForeColor = crsFormatLabel;
                    chart.ChartAreas[0].AxisY2.Title = parts.TitleLabel.Text;
                    break;
                case ControlKind.Outcome:
                    lblOutcome.ForeColor = crsFormatLabel;
                    chart.ChartAreas[0].AxisY2.Title = lblOutcome.Text;
                    break;
                case ControlKind.OutcomePercent:
                    parts.ValueLabel.ForeColor = crsFormatLabel;
                    chart.ChartAreas[0].AxisY2.Title = parts.ValueLabel.Text;
                    break;
                case ControlKind.BreakEven:
                    parts.NameLabel.ForeColor = crsFormatLabel;
                    chart.ChartAreas[0].AxisY2.Title = parts.NameLabel.Text;
                    break;
                case ControlKind.Moneyness:
                    parts.DescriptionLabel.ForeColor = crsFormatLabel;
                    chart.ChartAreas[0].AxisY2.Title = parts.DescriptionLabel.Text;
                    break;
                case ControlKind.Exposure:
                    lblExposure.ForeColor = crsFormatLabel;
                    chart.ChartAreas[0].AxisY2.Title = lblExposure.Text;
                    break;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer code that builds one chart area with a strip line on the secondary Y axis, a
        /// disabled legend, and a single circle-marker point series. The series is bound to the
        /// secondary Y axis and uses indexed X values. The six legend labels sit in columns 1 to 6
        /// of tableLegs, each with a hand cursor and the Legs_Click handler. The chart and legend
        /// panel are placed inside the background panel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ChartArea chartArea1 = new ChartArea();
            StripLine stripLine1 = new StripLine();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioChartControl));
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Title title1 = new Title();
            chart = new Chart();
            splitMain = new Panel();
            tableLegs = new beeUI.beeTableLayoutPanel();
            parts.TitleLabel = new Label();
            lblOutcome = new Label();
            parts.ValueLabel = new Label();
            parts.NameLabel = new Label();
            parts.DescriptionLabel = new Label();
            lblExposure = new Label();
            parts.HintTooltip = new ToolTip(components);
            parts.BackgroundPanel = new DevComponents.DotNetBar.PanelEx();
            ((ISupportInitialize)chart).BeginInit();
            splitMain.SuspendLayout();
            tableLegs.SuspendLayout();
            parts.BackgroundPanel.SuspendLayout();
            SuspendLayout();
            // 
            // chart
            // 
            chart.BackColor = PortfolioPanel.MakeArgbColor(31, 50, 56, 600, 'ȴ');
            chart.BackGradientStyle = GradientStyle.TopBottom;
            ChartSettingsHelper.SetChartBackColor(chart, GridFontHelper.GetColor(173, '\u0091'), 'Ǫ', 385);
            chartArea1.AxisX.IsLabelAutoFit = false;
            OptionPanelState.SetLabelEnabled(chartArea1.AxisX.LabelStyle, false, 383, 'Ů');
            chartArea1.AxisX.LabelStyle.Font = new Font(CorrelationPartControl.ResolveText(16, null, 2, 659709412), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea1.AxisX.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('Ǳ', 'Ǝ');
            chartArea1.AxisX.LineColor = CashFlowSettingsPanel.MakeColor('Ȝ', 'ɣ');
            chartArea1.AxisX.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(474, 438);
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('ŕ', 'Ī');
            chartArea1.AxisX.TitleFont = new Font(CorrelationPartControl.ResolveText(7, null, 1, 659709415), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chartArea1.AxisX.TitleForeColor = CashFlowSettingsPanel.MakeColor('ȧ', 'ɘ');
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new Font(CorrelationPartControl.ResolveText(25, null, 6, 659709408), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea1.AxisY.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('ƃ', 'Ǽ');
            chartArea1.AxisY.LineColor = CashFlowSettingsPanel.MakeColor('ÿ', '\u0080');
            chartArea1.AxisY.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(759, 667);
            chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('\u0010', 'o');
            chartArea1.AxisY.TitleFont = new Font(CorrelationPartControl.ResolveText(6, null, 5, 659709411), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chartArea1.AxisY.TitleForeColor = CashFlowSettingsPanel.MakeColor('\u033F', '\u0340');
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.IsStartedFromZero = false;
            chartArea1.AxisY2.LabelStyle.Font = new Font(CorrelationPartControl.ResolveText(2, null, 3, 659709413), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea1.AxisY2.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('ǲ', 'ƍ');
            chartArea1.AxisY2.LineColor = CashFlowSettingsPanel.MakeColor('ɝ', 'Ȣ');
            chartArea1.AxisY2.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(183, 219);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('ο', 'π');
            stripLine1.BackColor = CashFlowSettingsPanel.MakeColor('s', '\u000C');
            stripLine1.BorderColor = CashFlowSettingsPanel.MakeColor('\u0331', '\u034E');
            chartArea1.AxisY2.StripLines.Add(stripLine1);
            chartArea1.AxisY2.TextOrientation = TextOrientation.Rotated270;
            chartArea1.AxisY2.Title = ctlViewHistoryMesh.ResolveCachedText(8, 1365469482, typeof(RenameStrategyForm));
            chartArea1.AxisY2.TitleFont = new Font(CorrelationPartControl.ResolveText(17, null, 3, 659709413), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chartArea1.AxisY2.TitleForeColor = CashFlowSettingsPanel.MakeColor('ί', 'ϐ');
            chartArea1.BackColor = PortfolioGridControl.GetTransparentOrDefault(550, 619);
            chartArea1.Name = PortfolioRecord.DecodeString(null, 2, 491054140, 'ê');
            chart.ChartAreas.Add(chartArea1);
            resources.ApplyResources(chart, HedgeHistoryPanel.DecodeString(null, 1, 1728779095, 'C'));
            legend1.BackColor = PortfolioGridControl.GetTransparentOrDefault(1002, 935);
            legend1.Enabled = false;
            legend1.Font = new Font(CorrelationPartControl.ResolveText(8, null, 2, 659709412), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            legend1.ForeColor = CashFlowSettingsPanel.MakeColor('ȇ', 'ɸ');
            legend1.IsTextAutoFit = false;
            legend1.Name = PortfolioWorkspaceControl.LookupStringB('.', 7, 864652687);
            chart.Legends.Add(legend1);
            chart.Name = HedgeHistoryPanel.DecodeString(null, 6, 1728779088, 'C');
            series1.ChartArea = PortfolioRecord.DecodeString(null, 1, 491054143, 'å');
            series1.ChartType = SeriesChartType.Point;
            series1.IsXValueIndexed = true;
            series1.Legend = PortfolioWorkspaceControl.LookupStringB('½', 5, 864652685);
            ItemPickerForm.SetColors(series1, CashFlowSettingsPanel.MakeColor('ũ', 'Ė'), 962, 986);
            series1.MarkerBorderWidth = 3;
            series1.MarkerColor = PortfolioGridControl.GetTransparentOrDefault(894, 819);
            series1.MarkerSize = 6;
            series1.MarkerStyle = MarkerStyle.Circle;
            series1.Name = CorrelationPartControl.ResolveText(1, null, 7, 659709344);
            series1.YAxisType = AxisType.Secondary;
            chart.Series.Add(series1);
            title1.Alignment = ContentAlignment.BottomLeft;
            ControlDockHelper.SetTitleString(title1, PortfolioRecord.DecodeString(null, 6, 491054136, 'W'), 'ȡ', 556);
            title1.Docking = Docking.Bottom;
            title1.Font = new Font(CorrelationPartControl.ResolveText(13, null, 6, 659709408), 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            title1.ForeColor = CashFlowSettingsPanel.MakeColor('Ɠ', 'Ǭ');
            title1.Name = HedgeSettingsPanel.DecryptString(1272594166, 8, typeof(ctlCashFlowByExpiryHistogram));
            ControlDockHelper.SetTitleString(title1, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(9, 692729864, null, 8), '«', 167);
            chart.Titles.Add(title1);
            // 
            // splitMain
            // 
            splitMain.BackColor = GridFontHelper.GetColor(953, '΅');
            splitMain.Controls.Add(tableLegs);
            resources.ApplyResources(splitMain, ImportHelper.DecodeText(840861148, 6, null, typeof(ctlViewHistoryMesh.ChartWindowState)));
            splitMain.Name = ImportHelper.DecodeText(840861149, 7, null, typeof(PayoffChartForm));
            // 
            // tableLegs
            // 
            resources.ApplyResources(tableLegs, CorrelationPartControl.ResolveText(21, null, 6, 659709356));
            tableLegs.Controls.Add(parts.TitleLabel, 1, 0);
            tableLegs.Controls.Add(lblOutcome, 2, 0);
            tableLegs.Controls.Add(parts.ValueLabel, 3, 0);
            tableLegs.Controls.Add(parts.NameLabel, 4, 0);
            tableLegs.Controls.Add(parts.DescriptionLabel, 5, 0);
            tableLegs.Controls.Add(lblExposure, 6, 0);
            tableLegs.Name = CorrelationPartControl.ResolveText(21, null, 4, 659709358);
            // 
            // TitleLabel
            // 
            resources.ApplyResources(parts.TitleLabel, CorrelationPartControl.ResolveText(9, null, 4, 659709373));
            parts.TitleLabel.Cursor = Cursors.Hand;
            parts.TitleLabel.Name = CorrelationPartControl.ResolveText(2, null, 3, 659709370);
            parts.HintTooltip.SetToolTip(parts.TitleLabel, resources.GetString(HedgeHistoryPanel.DecodeString(null, 5, 1728779086, 'å')));
            parts.TitleLabel.Click += new EventHandler(Legs_Click);
            // 
            // lblOutcome
            // 
            resources.ApplyResources(lblOutcome, ctlViewHistoryMesh.ResolveCachedText(4, 1365469481, typeof(ctlViewHistoryMesh.ChartWindowHost)));
            lblOutcome.Cursor = Cursors.Hand;
            lblOutcome.Name = ctlViewHistoryMesh.ResolveCachedText(6, 1365469483, typeof(ctlViewHistoryMesh));
            parts.HintTooltip.SetToolTip(lblOutcome, resources.GetString(HedgeSettingsPanel.DecryptString(1272594040, 7, typeof(PortfolioChartPart.StrategyValueAccumulator))));
            lblOutcome.Click += new EventHandler(Legs_Click);
            // 
            // ValueLabel
            // 
            resources.ApplyResources(parts.ValueLabel, ctlViewHistoryMesh.ResolveCachedText(0, 1365469559, typeof(PortfolioChartControl2.GreekAccumulator)));
            parts.ValueLabel.Cursor = Cursors.Hand;
            parts.ValueLabel.Name = ctlViewHistoryMesh.ResolveCachedText(2, 1365469557, typeof(PortfolioChartPart.StrategyExposureAccumulator));
            parts.HintTooltip.SetToolTip(parts.ValueLabel, resources.GetString(IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(11, 692730036, null, 2)));
            parts.ValueLabel.Click += new EventHandler(Legs_Click);
            // 
            // NameLabel
            // 
            resources.ApplyResources(parts.NameLabel, ImportHelper.DecodeText(840861150, 3, null, typeof(PortfolioChartPanel.StrategyHolder)));
            parts.NameLabel.Cursor = Cursors.Hand;
            parts.NameLabel.Name = ImportHelper.DecodeText(840861147, 6, null, typeof(PortfolioViewHost));
            parts.NameLabel.Click += new EventHandler(Legs_Click);
            // 
            // DescriptionLabel
            // 
            resources.ApplyResources(parts.DescriptionLabel, HedgeSettingsPanel.DecryptString(1272594039, 5, typeof(PortfolioSimulationWizard)));
            parts.DescriptionLabel.Cursor = Cursors.Hand;
            parts.DescriptionLabel.Name = HedgeSettingsPanel.DecryptString(1272594042, 8, typeof(PortfolioChartPart));
            parts.DescriptionLabel.Click += new EventHandler(Legs_Click);
            // 
            // lblExposure
            // 
            resources.ApplyResources(lblExposure, ItemPickerForm.LookUpString(null, 1379918915, null, 4));
            lblExposure.Cursor = Cursors.Hand;
            lblExposure.Name = ItemPickerForm.LookUpString(null, 1379918917, null, 2);
            parts.HintTooltip.SetToolTip(lblExposure, resources.GetString(ctlViewHistoryMesh.ResolveCachedText(3, 1365469459, typeof(VarSettingsControl))));
            lblExposure.Click += new EventHandler(Legs_Click);
            // 
            // HintTooltip
            // 
            parts.HintTooltip.AutoPopDelay = 60000;
            parts.HintTooltip.InitialDelay = 500;
            parts.HintTooltip.ReshowDelay = 100;
            // 
            // BackgroundPanel
            // 
            parts.BackgroundPanel.CanvasColor = Color.Empty;
            parts.BackgroundPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            parts.BackgroundPanel.Controls.Add(chart);
            parts.BackgroundPanel.Controls.Add(splitMain);
            parts.BackgroundPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(parts.BackgroundPanel, PortfolioWorkspaceControl.LookupStringB('\u0013', 4, 864652550));
            parts.BackgroundPanel.Name = PortfolioWorkspaceControl.LookupStringB('\u0086', 7, 864652549);
            parts.BackgroundPanel.Style.Alignment = StringAlignment.Center;
            parts.BackgroundPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            parts.BackgroundPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            parts.BackgroundPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            parts.BackgroundPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            parts.BackgroundPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            parts.BackgroundPanel.Style.GradientAngle = 90;
            // 
            // PortfolioChartControl
            // 
            resources.ApplyResources(this, PortfolioWorkspaceControl.LookupString(2016743204, 3, null, 'I'));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(parts.BackgroundPanel);
            Name = PortfolioWorkspaceControl.LookupStringB('Ò', 3, 864652550);
            ((ISupportInitialize)chart).EndInit();
            splitMain.ResumeLayout(false);
            tableLegs.ResumeLayout(false);
            tableLegs.PerformLayout();
            parts.BackgroundPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
