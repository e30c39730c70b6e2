/*
 * Plots one chart point for each open, non-zero-quantity security in a portfolio's strategies. A
 * clickable row of labels chooses what each point shows: simulated P&L, unrealized P&L, unrealized
 * percent, or, for options only, moneyness, moneyness percent or break-even percent. INT_Redraw
 * clears the series and walks the strategies in name order. GetSecurityValue dispatches each
 * security by type to a per-type method, which computes the value, appends a DataPoint and stores
 * its tooltip text in the point's Tag. Chart_MouseMove reads that Tag back when the cursor hits a
 * point. After each strategy, every point is recoloured against a spread computed from all values
 * collected so far. Setting Portfolio pulls colours from the portfolio's chart view settings and
 * flags a full redraw, and a static running average of redraw time is shared by all instances.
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

using galdaLio;
using galdaLio.Portfolio;
using zalneBex;
using beeUI;

using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Simulation.Views;
using IxroLio.Portfolio.Import;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Trades;

using ResourceImport = IxroLio.Portfolio.Resources.Import;

#pragma warning disable IDE1006

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl3 : AbstractPartControl
    {
        #region Enums

        /// <summary>
        /// Selects the quantity each point plots. Label_Click casts a label's Tag straight back to
        /// this enum, so the values stored as tags in the constructor must stay matched. Only
        /// GetOptionValue handles the last three modes; underlyings, futures and ETFs return NaN
        /// for them and so add no point.
        /// </summary>
        private enum ValueMode
        {
            SimulatedPnl = 0,
            UnrealizedPnl = 1,
            UnrealizedPercent = 2,
            Moneyness = 3,
            MoneynessPercent = 4,
            BreakEvenPercent = 5
        }

        #endregion

        #region Members

        /// <summary>
        /// Current plot mode, set to UnrealizedPnl by the constructor and changed only by
        /// Label_Click. Every Get*Value method and UpdateModeLabels read it.
        /// </summary>
        private ValueMode displayMode;
        /// <summary>
        /// Colour given to points that are neither below the spread nor positive. ApplyViewSettings
        /// replaces it from the view legs.
        /// </summary>
        private Color markerBorderColor;
        /// <summary>
        /// Static, so it is shared by every instance of the control. Zero means no redraw has been
        /// timed yet, and any instance's Dispose resets it to zero for all of them.
        /// </summary>
        private static double averageRedrawTime;
        /// <summary>
        /// Container owning the tooltip component, disposed and cleared in Dispose.
        /// </summary>
        private IContainer components;
        private beeTableLayoutPanel tableLayout;
        private Label lblSimulatedPnl;
        private Label lblUnrealizedPercent;
        private Label lblMoneynessPercent;
        /// <summary>
        /// Outer panel that hosts both the chart and the top label panel.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx panelEx;

        /// <summary>
        /// Portfolio whose strategies are plotted. INT_Redraw leaves the chart empty while this is
        /// null or has no Strategies.
        /// </summary>
        private PortfolioData portfolio;
        /// <summary>
        /// Used twice: as the colour of points below the spread, and as the foreground of the
        /// selected mode label.
        /// </summary>
        private Color highlightColor;
        /// <summary>
        /// Colour of points at or above the spread whose value is above double.Epsilon.
        /// </summary>
        private Color positiveColor;
        /// <summary>
        /// Foreground of every mode label that is not selected; UpdateModeLabels resets all six
        /// labels to it first.
        /// </summary>
        private Color labelColor;
        private Chart chart;
        /// <summary>
        /// First series of the chart, taken in the constructor. Dispose nulls it, and INT_Redraw
        /// then returns before touching the chart.
        /// </summary>
        private Series series;
        private Label lblMoneyness;
        private Label lblUnrealizedPnl;
        private Label lblBreakEvenPercent;
        /// <summary>
        /// Tooltip shared by the mode labels and the chart. Over the chart its text is swapped to
        /// the hovered point's Tag.
        /// </summary>
        private ToolTip toolTip;
        private Panel panelTop;

        #endregion

        #region Properties

        /// <summary>
        /// Assigning stores the portfolio, reapplies view colours from its settings and sets
        /// m_fullRedrawRequired. It does not draw anything itself.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get
            {
                return portfolio;
            }
            set
            {
                portfolio = value;
                ApplyViewSettings();
                m_fullRedrawRequired = true;
            }
        }

        /// <summary>
        /// The control works on a whole portfolio, so this getter always returns null and the
        /// setter discards its value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Running average in milliseconds, updated at the end of every INT_Redraw and decayed by
        /// INT_FullRedraw.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public static double AverageRedrawTime { get { return averageRedrawTime; } }

        #endregion

        #region Construction

        /// <summary>
        /// Runs AttachResourceResolver once, before the first instance is built and therefore
        /// before InitializeComponent reads resources.
        /// </summary>
        static PortfolioChartControl3()
        {
            ChartPartControl.AttachResourceResolver();
        }

        /// <summary>
        /// Order matters here. The colour fields are set first; InitializeComponent then creates
        /// the chart, labels and series; series is read only after that; and every label gets its
        /// ValueMode tag before UpdateModeLabels highlights the default UnrealizedPnl label and
        /// sets the secondary Y axis title.
        /// </summary>
        public PortfolioChartControl3()
        {
            displayMode = ValueMode.UnrealizedPnl;
            highlightColor = PortfolioColorPanel.PickColor('\u0017', 's');
            positiveColor = PickColor(1000, 1019);
            markerBorderColor = PortfolioSettingsControl4.ResolveColor('ƾ', 'Ƥ');
            labelColor = GridFontHelper.GetColor(260, 339);

            InitializeComponent();
            PortfolioAnalysisControl2.InitializeChart<Chart>(chart, '\u0380', 972);
            RenameDialog.AddMouseMoveHandler<MouseEventHandler, Control>(chart, new MouseEventHandler(Chart_MouseMove), 330, 269);

            // Index 0 is the single series that InitializeComponent adds: a Point series bound to
            // the secondary Y axis.
            series = BackgroundHelpers.GetSeriesCollection<Chart>(chart, 'ò', 164)[0];

            // Two labels get their tag through a helper and four are assigned directly. All six
            // must carry a ValueMode, because Label_Click ignores a label whose tag is null.
            HedgeSettingsForm2.SetTag<object, Control>(lblMoneyness, ValueMode.Moneyness, 436, 'Ǡ');
            HedgeSettingsForm2.SetTag<object, Control>(lblMoneynessPercent, ValueMode.MoneynessPercent, 381, 'ĩ');
            lblSimulatedPnl.Tag = ValueMode.SimulatedPnl;
            lblUnrealizedPnl.Tag = ValueMode.UnrealizedPnl;
            lblUnrealizedPercent.Tag = ValueMode.UnrealizedPercent;
            lblBreakEvenPercent.Tag = ValueMode.BreakEvenPercent;

            UpdateModeLabels();
        }

        #endregion

        /// <summary>
        /// Clears the static average as well as instance state, so disposing one control also
        /// restarts timing for any other live instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                components = null;
            }
            portfolio = null;
            series = null;

            averageRedrawTime = 0d;
            base.Dispose(disposing);
        }

        #region HistogramEvents

        /// <summary>
        /// Hit-tests the mouse position. When it lands on a data point, the point is looked up in
        /// series by the hit's point index and its Tag is used as text; otherwise the text stays
        /// empty. Empty text clears the tooltip, but nothing here ever sets Active back to false.
        /// </summary>
        private void Chart_MouseMove(object sender, MouseEventArgs e)
        {
            string text = string.Empty;
            HitTestResult hit = (HitTestResult)AxisHelper.HitTest<Chart>(chart, BloombergRateEntry.GetMouseX<MouseEventArgs>(e, 920, 'θ'), PortfolioLine.GetMouseY<MouseEventArgs>(e, 'ê', 177), 'ϸ', 896);

            if (hit != null
                && PortfolioLine.GetHitObject<HitTestResult>(hit, 895, 803) != null
                && Simulation.GetChartElementType<HitTestResult>(hit, 'Ϯ', 962) == ChartElementType.DataPoint)
            {
                DataPoint point = ChartPartControl.GetSeriesPoints<Series>(series, 359, 301)[AxisHelper.GetPointIndex<HitTestResult>(hit, 'ɡ', 532)];
                if (point != null && PortfolioTabView2.GetElementTag<ChartElement>(point, 'Ě', 'Ē') != null)
                {
                    text = PortfolioGridControl.ToText<object>(PortfolioTabView2.GetElementTag<ChartElement>(point, 'Ȉ', 'Ȁ'), 295, 291);
                }
            }

            // Setting the tooltip only when the text differs keeps repeated mouse moves over the
            // same point from re-assigning identical text.
            if (toolTip.GetToolTip(chart) != text)
            {
                toolTip.SetToolTip(chart, text);
            }

            if (!string.IsNullOrEmpty(text))
            {
                toolTip.Active = true;
            }
        }

        #endregion

        /// <summary>
        /// Opts out of automatic sizing by clearing the inherited flag on every call.
        /// </summary>
        protected override void INT_AutoSize()
        {
            m_autoSize = false;
        }

        /// <summary>
        /// Only decays an existing positive average, blending in a zero sample with a period of 50.
        /// When the average is zero it is left alone, so the next INT_Redraw seeds it fresh.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (PortfolioAnalysisControl2.ApplyRounding(averageRedrawTime, 358, 'ũ') > double.Epsilon)
            {
                averageRedrawTime = calneVo.Extensions.XAverage(averageRedrawTime, 0d, 50);
            }
        }

        /// <summary>
        /// The early return for a null portfolio still runs the finally block, so the chart ends up
        /// cleared and empty, updates are resumed and the timing is still recorded.
        /// </summary>
        protected override void INT_Redraw()
        {
            if (series == null)
                return;

            Stopwatch stopwatch = new Stopwatch();
            try
            {
                ChartPartControl2.RestartTimer<Stopwatch>(stopwatch, 'Ȏ', 553);
                // Point updates stay suspended while the series is cleared and refilled; the
                // finally block resumes them even if an exception is thrown.
                ChartPartControl.GetSeriesPoints<Series>(series, 651, 705).SuspendUpdates();
                ChartPartControl.GetSeriesPoints<Series>(series, 251, 177).Clear();

                if (portfolio == null || portfolio.Strategies == null)
                    return;

                DateTime analysisDate = PortfolioPanel3.GetTimestamp('̓', 768);
                // Sorting by strategy name gives points a stable left-to-right order, since the
                // series uses indexed X values.
                List<StrategyContext> strategies = portfolio.Strategies.Values
                    .OrderBy(sc => CorrelationPartControl.GetStrategyName<StrategyContext>(sc, 616, 'Ȝ'))
                    .ToList();

                // Declared outside the strategy loop, so it accumulates values across all
                // strategies seen so far rather than per strategy.
                List<double> values = new List<double>();

                foreach (StrategyContext strategy in strategies)
                {
                    if (strategy == null || strategy.Securities == null) continue;

                    string strategyName = CorrelationPartControl.GetStrategyName<StrategyContext>(strategy, 560, 'Ʉ');
                    // Iterates over a snapshot copy, so changes to strategy.Securities during this
                    // loop cannot break the enumeration.
                    foreach (Security security in new List<Security>(strategy.Securities))
                    {
                        // The value methods also append the DataPoint and its tooltip as a side
                        // effect. A NaN result means no point was added.
                        double value = GetSecurityValue(security, analysisDate, strategyName);
                        if (!ExecutionHelper.IsNaN(value, 819, 858))
                        {
                            values.Add(PortfolioAnalysisControl2.ApplyRounding(value, 693, 'ʺ'));
                        }
                    }

                    // Skips colouring until at least one value exists, which also avoids averaging
                    // an empty list.
                    if (values.Count <= 0) continue;

                    double mean = values.Average();
                    // Computes the population spread: squared deviations summed, divided by Count,
                    // then passed through ComputeRootValue. For values 1 and 3 the mean is 2 and
                    // the quantity passed in is (1 + 1) / 2 = 1.
                    double deviation = BloombergRatesRow.ComputeRootValue(values.Select(v => (v - mean) * (v - mean)).Sum() / values.Count, 'ç', 253);

                    // Walks every point in the series, including those added for earlier
                    // strategies, so each later strategy recolours all earlier points against the
                    // newer spread.
                    foreach (DataPoint point in ChartPartControl.GetSeriesPoints<Series>(series, 642, 712))
                    {
                        if (point == null) continue;
                        if (PortfolioDashboard.GetYValues<DataPoint>(point, 69, 81) == null) continue;
                        if (PortfolioDashboard.GetYValues<DataPoint>(point, 126, 106).Length < 1) continue;

                        double y = PortfolioDashboard.GetYValues<DataPoint>(point, 401, 389)[0];
                        if (ExecutionHelper.IsNaN(y, 275, 378) || ExecutionHelper.IsNaN(y, 950, 988)) continue;

                        // Three-way choice. With a spread of 5, a value of 3 gets highlightColor,
                        // a value of 8 gets positiveColor, and only values at or above the spread
                        // that are not above double.Epsilon fall through to the marker border
                        // colour.
                        if (PortfolioAnalysisControl2.ApplyRounding(y, 563, 'ȼ') < deviation)
                        {
                            HedgeSettingsForm2.SetColor<DataPointCustomProperties>(point, highlightColor, 425, 'Ư');
                        }
                        else if (y > double.Epsilon)
                        {
                            HedgeSettingsForm2.SetColor<DataPointCustomProperties>(point, positiveColor, 563, 'ȵ');
                        }
                        else
                        {
                            point.MarkerBorderColor = markerBorderColor;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failure in one redraw leaves whatever
                // points were added before it.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                series.Points.ResumeUpdates();
                stopwatch.Stop();

                // The first timing seeds the average directly. Later timings are blended into it
                // with a period of 50, so one slow redraw moves the average only part of the way.
                if (Math.Abs(averageRedrawTime) < double.Epsilon)
                {
                    averageRedrawTime = stopwatch.ElapsedMilliseconds;
                }
                else
                {
                    averageRedrawTime = calneVo.Extensions.XAverage(averageRedrawTime, stopwatch.ElapsedMilliseconds, 50);
                }
            }
        }

        /// <summary>
        /// Null, closed and zero-quantity securities yield NaN and therefore no point.
        /// UnderlyingFuture and UnderlyingETF are passed where Underlying is expected elsewhere in
        /// this class, so they must be tested before the general Underlying cast or they would be
        /// routed to GetUnderlyingValue. Any other security type also yields NaN.
        /// </summary>
        private double GetSecurityValue(Security security, DateTime analysisDate, string strategyName)
        {
            if (security == null)
                return double.NaN;
            if (PortfolioSettingsControl2.IsClosed<Security>(security, 847, 885))
                return double.NaN;
            if (StrategyHedgeForm.GetQuantity<Security>(security, 135, 198) == 0d)
                return double.NaN;

            Option option = security as Option;
            if (option != null)
                return GetOptionValue(option, analysisDate, strategyName);

            UnderlyingFuture future = security as UnderlyingFuture;
            if (future != null)
                return GetFutureValue(future, analysisDate, strategyName);

            UnderlyingETF etf = security as UnderlyingETF;
            if (etf != null)
                return GetEtfValue(etf, analysisDate, strategyName);

            Underlying underlying = security as Underlying;
            if (underlying != null)
                return GetUnderlyingValue(underlying, analysisDate, strategyName);

            return double.NaN;
        }

        /// <summary>
        /// Handles only the three P&amp;L modes and returns NaN for the option-only modes. For
        /// simulated P&amp;L it prices with DateTime.MaxValue as the date limit and passes that
        /// same price twice to CalculatePnl.
        /// </summary>
        private double GetUnderlyingValue(Underlying underlying, DateTime analysisDate, string strategyName)
        {
            if (underlying == null)
                return double.NaN;
            if (PortfolioSettingsControl2.IsClosed<Security>(underlying, 26, 32))
                return double.NaN;

            double value = double.NaN;
            string tip = string.Empty;

            switch (displayMode)
            {
                case ValueMode.SimulatedPnl:
                    double price = ctlSimulationSummary.GetSimulatedPrice<Underlying>(underlying, analysisDate, DateTime.MaxValue, ResourceImport.GetAnalysisPoint<Security>(underlying, 907, 957), 'ɀ', 631);
                    value = BackgroundHelpers.CalculatePnl<Security>(underlying, price, DateTime.MaxValue, price, true, default(TradeSelection), 'ʉ', 'ʐ');
                    tip = frmHedgeSettings.FormatCurrency<string>(value, PortfolioAnalysisControl.GetCurrencySymbol<Security>(underlying, '\u0007', 36), 'ǳ', 'Ǌ');
                    break;

                case ValueMode.UnrealizedPnl:
                    value = TextBuilder.GetUnrealizedPnl<Security>(underlying, 'Ɇ', 'Ȑ');
                    tip = frmHedgeSettings.FormatCurrency<string>(value, PortfolioAnalysisControl.GetCurrencySymbol<Security>(underlying, '̓', 864), '̴', '̍');
                    break;

                case ValueMode.UnrealizedPercent:
                    value = CtlAnalysis.GetUnrealizedPercent<Security>(underlying, 1021, 'α');
                    tip = BloombergStrategyImporter.ConcatStrings<string, string>(value.ToString(ctlCommitmentPieChart.DecodeString(1864660198, 0, null), PayoffSettingsPanel.GetCulture('a', 23)), LabelStyleSetter.DecodeString(424911716, 0L, 3), 259, 324);
                    break;

                default:
                    return double.NaN;
            }

            // A NaN value returns before a point is added, so the caller neither plots nor counts
            // it.
            if (double.IsNaN(value))
                return value;

            // Points.Add with a Y-value array returns the new DataPoint. Its Tag is the formatted
            // line that Chart_MouseMove shows, built from the strategy name, the security name and
            // the mode-specific tip.
            DataPoint point = series.Points.Add(new double[] { value });
            if (point != null)
            {
                point.Tag = string.Format(PortfolioTabView2.LookupString(1879563276, typeof(IxroLio.Portfolio.Forms.FrmPortfolioAllStrategiesQuickAlerts), 6, '{'), strategyName, underlying.Name, tip);
            }

            return value;
        }

        /// <summary>
        /// Prices through the current future when one is set, otherwise through the future itself.
        /// In both cases the future's own expiry date is passed to both the price and CalculatePnl,
        /// unlike the DateTime.MaxValue used for plain underlyings.
        /// </summary>
        private double GetFutureValue(UnderlyingFuture future, DateTime analysisDate, string strategyName)
        {
            if (future == null)
                return double.NaN;
            if (PortfolioSettingsControl2.IsClosed<Security>(future, 826, 768))
                return double.NaN;

            double value = double.NaN;
            string tip = string.Empty;

            switch (displayMode)
            {
                case ValueMode.SimulatedPnl:
                    double price;
                    if (FontFactory.GetCurrentFuture<UnderlyingFuture>(future, 937, 1010) != null)
                    {
                        price = ctlSimulationSummary.GetSimulatedPrice<Underlying>(FontFactory.GetCurrentFuture<UnderlyingFuture>(future, 387, 472), analysisDate, PortfolioColorPanel.GetExpiryDate<Security>(future, 399, 497), ResourceImport.GetAnalysisPoint<Security>(FontFactory.GetCurrentFuture<UnderlyingFuture>(future, 657, 714), 490, 476), 'ǒ', 485);
                    }
                    else
                    {
                        price = ctlSimulationSummary.GetSimulatedPrice<Underlying>(future, analysisDate, PortfolioColorPanel.GetExpiryDate<Security>(future, 455, 441), ResourceImport.GetAnalysisPoint<Security>(future, 435, 389), '\\', 107);
                    }
                    value = BackgroundHelpers.CalculatePnl<Security>(future, price, PortfolioColorPanel.GetExpiryDate<Security>(future, 960, 958), price, true, default(TradeSelection), 'Û', 'Â');
                    tip = frmHedgeSettings.FormatCurrency<string>(value, PortfolioAnalysisControl.GetCurrencySymbol<Security>(future, '͢', 833), '˹', 'ˀ');
                    break;

                case ValueMode.UnrealizedPnl:
                    value = TextBuilder.GetUnrealizedPnl<Security>(future, '9', 'o');
                    tip = frmHedgeSettings.FormatCurrency<string>(value, PortfolioAnalysisControl.GetCurrencySymbol<Security>(future, 'ξ', 925), 'Ό', 'ε');
                    break;

                case ValueMode.UnrealizedPercent:
                    // Reads the stored unrealized percent directly instead of going through the
                    // helper that underlyings and ETFs use.
                    value = future.UnRealizedPercent;
                    tip = string.Concat(value.ToString(ctlCommitmentPieChart.DecodeString(1864660197, 3, null), CultureInfo.InvariantCulture), LabelStyleSetter.DecodeString(424911727, 5L, 8));
                    break;

                default:
                    return double.NaN;
            }

            if (double.IsNaN(value))
                return value;

            DataPoint point = series.Points.Add(new double[] { value });
            if (point != null)
            {
                point.Tag = string.Format(PortfolioTabView2.LookupString(1879563277, typeof(PortfolioChartControl.HistogramData), 7, 'É'), strategyName, future.Name, tip);
            }

            return value;
        }

        /// <summary>
        /// The simulated price comes from the ETF's underlying, with the ETF's expiry date, when an
        /// underlying is set; otherwise it comes from the ETF itself with DateTime.MaxValue.
        /// CalculatePnl always receives DateTime.MaxValue.
        /// </summary>
        private double GetEtfValue(UnderlyingETF etf, DateTime analysisDate, string strategyName)
        {
            if (etf == null)
                return double.NaN;
            if (PortfolioSettingsControl2.IsClosed<Security>(etf, 451, 505))
                return double.NaN;

            double value = double.NaN;
            string tip = string.Empty;

            switch (displayMode)
            {
                case ValueMode.SimulatedPnl:
                    double price;
                    if (CurrencyRateEditor.GetUnderlying<UnderlyingETF>(etf, 775, 850) != null)
                    {
                        price = ctlSimulationSummary.GetSimulatedPrice<Underlying>(CurrencyRateEditor.GetUnderlying<UnderlyingETF>(etf, 867, 822), analysisDate, PortfolioColorPanel.GetExpiryDate<Security>(etf, 221, 163), ResourceImport.GetAnalysisPoint<Security>(CurrencyRateEditor.GetUnderlying<UnderlyingETF>(etf, 964, 913), 367, 345), '̶', 769);
                    }
                    else
                    {
                        price = ctlSimulationSummary.GetSimulatedPrice<Underlying>(etf, analysisDate, DateTime.MaxValue, ResourceImport.GetAnalysisPoint<Security>(etf, 125, 75), 'Ϩ', 991);
                    }
                    value = BackgroundHelpers.CalculatePnl<Security>(etf, price, DateTime.MaxValue, price, true, default(TradeSelection), '˅', '˜');
                    tip = frmHedgeSettings.FormatCurrency<string>(value, PortfolioAnalysisControl.GetCurrencySymbol<Security>(etf, 'Ʋ', 401), 'Ĉ', 'ı');
                    break;

                case ValueMode.UnrealizedPnl:
                    value = TextBuilder.GetUnrealizedPnl<Security>(etf, 'ʯ', '˹');
                    tip = frmHedgeSettings.FormatCurrency<string>(value, PortfolioAnalysisControl.GetCurrencySymbol<Security>(etf, 'ȋ', 552), 'Ô', 'í');
                    break;

                case ValueMode.UnrealizedPercent:
                    value = CtlAnalysis.GetUnrealizedPercent<Security>(etf, 253, '±');
                    tip = string.Concat(value.ToString(ctlCommitmentPieChart.DecodeString(1864660192, 6, null), CultureInfo.InvariantCulture), LabelStyleSetter.DecodeString(424911713, 11L, 6));
                    break;

                default:
                    return double.NaN;
            }

            if (double.IsNaN(value))
                return value;

            DataPoint point = series.Points.Add(new double[] { value });
            if (point != null)
            {
                point.Tag = string.Format(PortfolioTabView2.LookupString(1879563278, typeof(FontFactory.FontEntry), 4, '\u001E'), strategyName, etf.Name, tip);
            }

            return value;
        }

        /// <summary>
        /// An option without an underlying yields NaN, because its simulated price is derived from
        /// the underlying. This is the only value method that handles all six modes.
        /// </summary>
        private double GetOptionValue(Option option, DateTime analysisDate, string strategyName)
        {
            if (option == null)
                return double.NaN;
            if (PortfolioSettingsControl2.IsClosed<Security>(option, 331, 369))
                return double.NaN;
            if (PortfolioChartControl2.GetUnderlying<Option>(option, 62, '\u0016') == null)
                return double.NaN;

            double value = double.NaN;
            string tip = string.Empty;

            switch (displayMode)
            {
                case ValueMode.SimulatedPnl:
                    // Simulates the underlying's price on the analysis date for the option's
                    // trading class and expiry. The P&L below is then taken at that expiry.
                    double price = CashFlowValueResolver.GetSimulatedPrice<string, Underlying>(PortfolioChartControl2.GetUnderlying<Option>(option, 793, '̱'), analysisDate, ChartPartControl2.GetTradingClass<Option>(option, 341, 'Ē'), PortfolioColorPanel.GetExpiryDate<Security>(option, 1011, 909), ResourceImport.GetAnalysisPoint<Security>(PortfolioChartControl2.GetUnderlying<Option>(option, 164, '\u008C'), 899, 949), 263, 366);
                    value = BackgroundHelpers.CalculatePnl<Security>(option, price, PortfolioColorPanel.GetExpiryDate<Security>(option, 92, 34), price, true, default(TradeSelection), 'ϑ', 'ψ');
                    tip = frmHedgeSettings.FormatCurrency<string>(value, PortfolioAnalysisControl.GetCurrencySymbol<Security>(option, 'ý', 222), 'ȼ', 'ȅ');
                    break;

                case ValueMode.UnrealizedPnl:
                    // Uses the option's unrealized P&L in asset currency and formats it with the
                    // option's own currency symbol.
                    value = option.UnRealized_AssetCurrency;
                    tip = calneVo.Extensions.ToCurrencyString(value, option.CurrencySymbol);
                    break;

                case ValueMode.UnrealizedPercent:
                    value = option.UnRealizedPercent;
                    tip = string.Concat(value.ToString(ctlCommitmentPieChart.DecodeString(1864660194, 4, null), CultureInfo.InvariantCulture), LabelStyleSetter.DecodeString(424911712, 13L, 7));
                    break;

                case ValueMode.Moneyness:
                    // Moneyness scaled by position size. A strike-to-underlying ratio of 1.05 with
                    // a multiplier of 100 gives (1.05 − 1) × 100 = 5.
                    value = (HedgeColorSettingsControl.ReadStrikeUnderlying<Option>(option, 'Ŷ', 353) - 1d) * PayoffSettingsPanel.GetPositionMultiplier<Security>(option, 'ϣ', 'δ');
                    tip = frmHedgeSettings.FormatCurrency<string>(value, PortfolioAnalysisControl.GetCurrencySymbol<Security>(option, '\u0018', 59), 'ΐ', 'Ω');
                    break;

                case ValueMode.MoneynessPercent:
                    // The same ratio expressed as a percentage. A ratio of 0.97 gives (0.97 − 1) ×
                    // 100 = −3.
                    value = (HedgeColorSettingsControl.ReadStrikeUnderlying<Option>(option, '͂', 853) - 1d) * 100d;
                    tip = value.ToString(ctlCommitmentPieChart.DecodeString(1864660197, 3, null), PayoffSettingsPanel.GetCulture('×', 161));
                    break;

                case ValueMode.BreakEvenPercent:
                    value = PortfolioSettingsControl4.GetBreakEvenPercent<Option>(option, 'ʧ', 687);
                    tip = value.ToString(ctlCommitmentPieChart.DecodeString(1864660194, 4, null), PayoffSettingsPanel.GetCulture('Š', 278));
                    break;

                default:
                    return double.NaN;
            }

            if (double.IsNaN(value))
                return value;

            DataPoint point = series.Points.Add(new double[] { value });
            if (point != null)
            {
                point.Tag = string.Format(PortfolioTabView2.LookupString(1879563273, typeof(ChartExportControl.ComputeContext), 3, 'ö'), strategyName, option.Name, tip);
            }

            return value;
        }

        /// <summary>
        /// Returns without changes when there is no portfolio, no chart view settings, or when its
        /// legs are not PortfolioViewLegs. Points pick up the new point colours only on the next
        /// INT_Redraw, because INT_Redraw reads the colour fields. The closing UpdateModeLabels
        /// call recolours the labels at once.
        /// </summary>
        public void ApplyViewSettings()
        {
            if (portfolio == null)
                return;
            if (PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(portfolio, 851, 867) == null)
                return;

            object settings = SeriesAccessor.GetLegs<PortfolioViewSettings>(PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(portfolio, 64, 112), 'ε', 'ϫ');
            PortfolioViewLegs view = settings as PortfolioViewLegs;
            if (view == null)
                return;

            highlightColor = ctlStrategiesQuickAlerts.GetViewColor<PortfolioViewLegs>(view, 20, 10);
            markerBorderColor = BloombergRatesRow.GetLegColor<PortfolioViewLegs>(view, 'Z', 'w');
            positiveColor = ctlStrategiesGrid.GetPositiveColor<PortfolioViewLegs>(view, 770, 864);
            labelColor = BloombergRatesRow.GetLegColor<PortfolioViewLegs>(view, 's', ']');

            ctlCashFlowByExpiryHistogram.SetBackColor<Control>(chart, ctlStrategiesQuickAlerts.GetViewColor<PortfolioViewLegs>(view, 669, 642), 'ʟ', 'ʯ');
            BloombergStrategyImporter.SetChartSecondaryColor<Chart>(chart, PortfolioTabView.GetSecondaryColor<PortfolioViewLegs>(view, 509, 411), 534, 621);
            CashFlowSettingsControl.SetAxisLineColor<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 722, '˷')[0], 133, '\u008C'), ctlStrategiesQuickAlerts.GetViewColor<PortfolioViewLegs>(view, 998, 1016), 528, 616);
            ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(CtlAnalysis.GetMinorGrid<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 690, 'ʗ')[0], 212, 'Ý'), 'ˊ', 730), ctlStrategiesQuickAlerts.GetViewColor<PortfolioViewLegs>(view, 1018, 996), 1004, 'ϋ');
            Simulation.SetLabelForeColor<LabelStyle>(OptionPanelState.GetLabelStyle<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 973, 'Ϩ')[0], 237, 'ä'), 'Ï', 'è'), ctlStrategiesQuickAlerts.GetViewColor<PortfolioViewLegs>(view, 32, 62), 182, 140);
            HistoryChartForm.SetTitleColor<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 739, 'ˆ')[0], 909, '΄'), ctlStrategiesQuickAlerts.GetViewColor<PortfolioViewLegs>(view, 20, 10), 881, 811);
            CashFlowSettingsControl.SetAxisLineColor<Axis>(RenameDialog.GetAxisY2<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 678, 'ʃ')[0], 908, 959), ctlStrategiesQuickAlerts.GetViewColor<PortfolioViewLegs>(view, 271, 273), 886, 782);
            ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(CtlAnalysis.GetMinorGrid<Axis>(RenameDialog.GetAxisY2<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 515, 'Ȧ')[0], 646, 693), '~', 110), ctlStrategiesQuickAlerts.GetViewColor<PortfolioViewLegs>(view, 161, 191), 679, 'ʀ');

            // StripLines[0] relies on InitializeComponent having added a strip line to the
            // secondary Y axis; without it these two lines would throw.
            chart.ChartAreas[0].AxisY2.LabelStyle.ForeColor = view.ForegroundColor;
            chart.ChartAreas[0].AxisY2.TitleForeColor = view.ForegroundColor;
            chart.ChartAreas[0].AxisY2.StripLines[0].BackColor = view.ForegroundColor;
            chart.ChartAreas[0].AxisY2.StripLines[0].BorderColor = view.ForegroundColor;
            chart.ChartAreas[0].AxisX.MajorGrid.LineColor = view.GridColor;
            chart.ChartAreas[0].AxisY2.MajorGrid.LineColor = view.GridColor;

            // Every chart title takes the view's foreground colour, including the bottom-docked
            // title created in InitializeComponent.
            foreach (Title title in chart.Titles)
            {
                title.ForeColor = view.ForegroundColor;
            }

            // Only the top label panel takes the background-top colour; the chart's back colours
            // are set above.
            panelTop.BackColor = view.BackgroundTopColor;
            UpdateModeLabels();
        }

        #region Events

        /// <summary>
        /// Shared click handler for all six mode labels. It only switches the mode and updates the
        /// labels and axis title; the plotted points keep the old mode until the next INT_Redraw.
        /// </summary>
        private void Label_Click(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label == null)
                return;
            if (ResourceImport.GetTag<Control>(label, 'ǘ', 427) == null)
                return;

            displayMode = (ValueMode)ResourceImport.GetTag<Control>(label, '\u000B', 120);

            UpdateModeLabels();
        }

        /// <summary>
        /// Resets all six labels to labelColor, then highlights the one matching displayMode and
        /// copies its text into the secondary Y axis title, so the axis always names the selected
        /// mode.
        /// </summary>
        private void UpdateModeLabels()
        {
            CtlAnalysis.SetForeColor<Control>(lblSimulatedPnl, labelColor, 550, 'ț');
            CtlAnalysis.SetForeColor<Control>(lblUnrealizedPnl, labelColor, 486, 'Ǜ');
            CtlAnalysis.SetForeColor<Control>(lblUnrealizedPercent, labelColor, 148, '©');
            CtlAnalysis.SetForeColor<Control>(lblMoneyness, labelColor, 280, 'ĥ');
            CtlAnalysis.SetForeColor<Control>(lblMoneynessPercent, labelColor, 972, 'ϱ');
            CtlAnalysis.SetForeColor<Control>(lblBreakEvenPercent, labelColor, 433, 'ƌ');

            switch (displayMode)
            {
                case ValueMode.SimulatedPnl:
                    CtlAnalysis.SetForeColor<Control>(lblSimulatedPnl, highlightColor, 265, 'Ĵ');
                    ChartPartControl2.ApplyAxisTitle<string, Axis>(RenameDialog.GetAxisY2<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 372, 'ő')[0], 225, 210), PortfolioAnalysisControl.GetControlText<Control>(lblSimulatedPnl, 542, 566), 669, 643);
                    break;
                case ValueMode.UnrealizedPnl:
                    CtlAnalysis.SetForeColor<Control>(lblUnrealizedPnl, highlightColor, 855, 'ͪ');
                    ChartPartControl2.ApplyAxisTitle<string, Axis>(RenameDialog.GetAxisY2<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 99, 'F')[0], 186, 137), PortfolioAnalysisControl.GetControlText<Control>(lblUnrealizedPnl, 760, 720), 469, 459);
                    break;
                case ValueMode.UnrealizedPercent:
                    CtlAnalysis.SetForeColor<Control>(lblUnrealizedPercent, highlightColor, 869, '͘');
                    ChartPartControl2.ApplyAxisTitle<string, Axis>(RenameDialog.GetAxisY2<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 703, 'ʚ')[0], 682, 665), PortfolioAnalysisControl.GetControlText<Control>(lblUnrealizedPercent, 99, 75), 101, 123);
                    break;
                case ValueMode.Moneyness:
                    lblMoneyness.ForeColor = highlightColor;
                    chart.ChartAreas[0].AxisY2.Title = lblMoneyness.Text;
                    break;
                case ValueMode.MoneynessPercent:
                    lblMoneynessPercent.ForeColor = highlightColor;
                    chart.ChartAreas[0].AxisY2.Title = lblMoneynessPercent.Text;
                    break;
                case ValueMode.BreakEvenPercent:
                    lblBreakEvenPercent.ForeColor = highlightColor;
                    chart.ChartAreas[0].AxisY2.Title = lblBreakEvenPercent.Text;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Builds the layout. The chart gets one area whose X, Y and secondary Y axes have hidden
        /// margins and dotted major grids, and the secondary Y axis also gets a strip line, rotated
        /// labels and a title. A hidden legend, a single circle-marker Point series on the
        /// secondary axis and a bottom-docked title are added. panelTop holds the table layout with
        /// the six mode labels in columns 1 to 6 of row 0, and panelEx hosts the chart and
        /// panelTop. Only four labels get tooltips. Layout is suspended before building and resumed
        /// afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ChartArea chartArea = new ChartArea();
            StripLine stripLine = new StripLine();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioChartControl3));
            Legend legend = new Legend();
            Series chartSeries = new Series();
            Title chartTitle = new Title();
            chart = new Chart();
            panelTop = new Panel();
            tableLayout = new beeTableLayoutPanel();
            lblSimulatedPnl = new Label();
            lblUnrealizedPnl = new Label();
            lblUnrealizedPercent = new Label();
            lblMoneyness = new Label();
            lblMoneynessPercent = new Label();
            lblBreakEvenPercent = new Label();
            toolTip = new ToolTip(components);
            panelEx = new DevComponents.DotNetBar.PanelEx();
            ((ISupportInitialize)chart).BeginInit();
            StateCodeAttribute.SuspendControlLayout<Control>(panelTop, (short)'̠', 826);
            StateCodeAttribute.SuspendControlLayout<Control>(tableLayout, (short)'"', 56);
            StateCodeAttribute.SuspendControlLayout<Control>(panelEx, (short)'σ', 985);
            StateCodeAttribute.SuspendControlLayout<Control>(this, 516, 'ɱ');
            //
            // chart
            //
            ctlCashFlowByExpiryHistogram.SetBackColor<Control>(chart, FormRenameStrategy.GetColor(31, 50, 56, 263, 285), 'ͬ', '͜');
            ExecutionHelper.SetBackGradientStyle<Chart>(chart, GradientStyle.TopBottom, 'ʉ', 'ʮ');
            BloombergStrategyImporter.SetChartSecondaryColor<Chart>(chart, QuickAlertsPanel.GetColorOrDefault('ş', 'ő'), 417, 474);

            ResourceImport.SetAxisMarginVisible<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(chartArea, 536, 'ȑ'), false, 566, 565);
            OptionPanelState.SetLabelEnabled<LabelStyle>(OptionPanelState.GetLabelStyle<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(chartArea, 294, 'į'), '\u0382', 'Υ'), false, 35, '$');
            PortfolioChartControl2.SetLabelFont<Font, LabelStyle>(OptionPanelState.GetLabelStyle<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(chartArea, 40, '!'), '«', '\u008C'), new Font(FontFactory.ႨႨ(16, 141280514, 2), 9f, FontStyle.Regular, GraphicsUnit.Point, 0), 699, 727);
            Simulation.SetLabelForeColor<LabelStyle>(OptionPanelState.GetLabelStyle<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(chartArea, 827, '̲'), '»', '\u009C'), PortfolioColorPanel.PickColor('Ė', 'Ų'), 472, 482);
            CashFlowSettingsControl.SetAxisLineColor<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(chartArea, 1012, 'Ͻ'), PortfolioColorPanel.PickColor('Š', 'Ą'), 1021, 901);
            ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(ctlGreeksHistogram.GetMajorGrid<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(chartArea, 754, '˻'), 440, 437), GridFontHelper.GetColor(230, 177), 692, 'ʓ');
            RenameDialog.SetLineDashStyle<Grid>(ctlGreeksHistogram.GetMajorGrid<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(chartArea, 736, '˩'), 560, 573), ChartDashStyle.Dot, 694, 682);
            ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(CtlAnalysis.GetMinorGrid<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(chartArea, 28, '\u0015'), '̯', 831), PortfolioColorPanel.PickColor('%', 'A'), 77, 'j');
            AxisHelper.SetTitleFont<Axis, Font>(PortfolioGridControl.GetAxisX<ChartArea>(chartArea, 562, 'Ȼ'), new Font(FontFactory.ႨႨ(12, 141280520, 8), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0), 225, '¾');
            HistoryChartForm.SetTitleColor<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(chartArea, 739, '˪'), PortfolioColorPanel.PickColor('Þ', 'º'), 458, 400);

            ResourceImport.SetAxisMarginVisible<Axis>(PortfolioLine.GetAxisY<ChartArea>(chartArea, 1017, 941), false, 659, 656);
            PortfolioChartControl2.SetLabelFont<Font, LabelStyle>(OptionPanelState.GetLabelStyle<Axis>(PortfolioLine.GetAxisY<ChartArea>(chartArea, 1022, 938), 'ʛ', 'ʼ'), new Font(FontFactory.ႨႨ(13, 141280520, 8), 9f, FontStyle.Regular, GraphicsUnit.Point, 0), 619, 519);
            Simulation.SetLabelForeColor<LabelStyle>(OptionPanelState.GetLabelStyle<Axis>(PortfolioLine.GetAxisY<ChartArea>(chartArea, 952, 1004), '̬', '̋'), PortfolioColorPanel.PickColor('Π', 'τ'), 629, 591);
            CashFlowSettingsControl.SetAxisLineColor<Axis>(PortfolioLine.GetAxisY<ChartArea>(chartArea, 8, 92), PortfolioColorPanel.PickColor('\u00A0', 'Ä'), 854, 814);
            ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(ctlGreeksHistogram.GetMajorGrid<Axis>(PortfolioLine.GetAxisY<ChartArea>(chartArea, 240, 164), 139, 134), GridFontHelper.GetColor(46, 121), 568, 'ȟ');
            RenameDialog.SetLineDashStyle<Grid>(ctlGreeksHistogram.GetMajorGrid<Axis>(PortfolioLine.GetAxisY<ChartArea>(chartArea, 922, 974), 901, 904), ChartDashStyle.Dot, 712, 724);
            ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(CtlAnalysis.GetMinorGrid<Axis>(PortfolioLine.GetAxisY<ChartArea>(chartArea, 108, 56), '\u0344', 852), PortfolioColorPanel.PickColor('ö', '\u0092'), 324, 'ţ');
            AxisHelper.SetTitleFont<Axis, Font>(PortfolioLine.GetAxisY<ChartArea>(chartArea, 155, 207), new Font(FontFactory.ႨႨ(18, 141280513, 1), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0), 772, '͛');
            HistoryChartForm.SetTitleColor<Axis>(PortfolioLine.GetAxisY<ChartArea>(chartArea, 430, 506), PortfolioColorPanel.PickColor('ϳ', 'Η'), 149, 207);

            ResourceImport.SetAxisMarginVisible<Axis>(RenameDialog.GetAxisY2<ChartArea>(chartArea, 981, 998), false, 485, 486);
            StrategyHedgeForm.SetStartFromZero<Axis>(RenameDialog.GetAxisY2<ChartArea>(chartArea, 970, 1017), false, 875, 782);
            PortfolioChartControl2.SetLabelFont<Font, LabelStyle>(OptionPanelState.GetLabelStyle<Axis>(RenameDialog.GetAxisY2<ChartArea>(chartArea, 652, 703), 'Ņ', 'Ţ'), new Font(FontFactory.ႨႨ(3, 141280515, 3), 9f, FontStyle.Regular, GraphicsUnit.Point, 0), 100, 8);
            Simulation.SetLabelForeColor<LabelStyle>(OptionPanelState.GetLabelStyle<Axis>(RenameDialog.GetAxisY2<ChartArea>(chartArea, 653, 702), 'Ə', 'ƨ'), PortfolioColorPanel.PickColor('͔', '̰'), 842, 880);
            CashFlowSettingsControl.SetAxisLineColor<Axis>(RenameDialog.GetAxisY2<ChartArea>(chartArea, 692, 647), PortfolioColorPanel.PickColor('϶', 'Β'), 532, 620);
            ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(ctlGreeksHistogram.GetMajorGrid<Axis>(RenameDialog.GetAxisY2<ChartArea>(chartArea, 621, 606), 347, 342), GridFontHelper.GetColor(21, 66), 165, '\u0082');
            RenameDialog.SetLineDashStyle<Grid>(ctlGreeksHistogram.GetMajorGrid<Axis>(RenameDialog.GetAxisY2<ChartArea>(chartArea, 572, 527), 695, 698), ChartDashStyle.Dot, 343, 331);
            ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(CtlAnalysis.GetMinorGrid<Axis>(RenameDialog.GetAxisY2<ChartArea>(chartArea, 731, 744), '·', 919), PortfolioColorPanel.PickColor('p', '\u0014'), 1017, 'Ϟ');
            PortfolioTabView2.SetStripLineColors<StripLine>(stripLine, PortfolioColorPanel.PickColor('ɝ', 'ȹ'), '΄', 970);
            PortfolioTabView2.SetStripLineColors<StripLine>(stripLine, PortfolioColorPanel.PickColor('h', '\u000C'), 'Þ', 145);
            PortfolioSettingsPanel2.GetStripLines<Axis>(RenameDialog.GetAxisY2<ChartArea>(chartArea, 207, 252), 258, 316).Add(stripLine);
            BloombergUnderlyingFactory.SetTextOrientation<Axis>(RenameDialog.GetAxisY2<ChartArea>(chartArea, 377, 330), TextOrientation.Rotated270, 852, '̡');
            ChartPartControl2.ApplyAxisTitle<string, Axis>(RenameDialog.GetAxisY2<ChartArea>(chartArea, 221, 238), PortfolioChartControl2.DecodeText(1, 975719578, null), 504, 486);
            AxisHelper.SetTitleFont<Axis, Font>(RenameDialog.GetAxisY2<ChartArea>(chartArea, 265, 314), new Font(FontFactory.ႨႨ(29, 141280516, 4), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0), 499, 'Ƭ');
            HistoryChartForm.SetTitleColor<Axis>(RenameDialog.GetAxisY2<ChartArea>(chartArea, 965, 1014), PortfolioColorPanel.PickColor('Ƭ', 'ǈ'), 596, 526);
            PortfolioTabView2.SetChartAreaBackColor<ChartArea>(chartArea, PickColor(131, 145), 'ʖ', 695);
            ExecutionHelper.SetName<ChartNamedElement, string>(chartArea, ctlGreeksHistogram.DecodeName(1085295285, null, 1, typeof(ChartDashboardPart.FlagHolder)), '̿', 'ͤ');
            QuickAlertsPanel.GetChartAreas<Chart>(chart, 943, 'Ί').Add(chartArea);
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, chart, ctlGreeksHistogram.DecodeKey(6, 205944925, 15), 'ʺ', 'ʉ');

            ChartPartControl.ApplyLegendColors<Legend>(legend, PickColor(300, 318), 142, 217);
            PortfolioForm.SetLegendOption<Legend>(legend, false, 314, 375);
            ctlGreeksHistogram.SetLegendFont<Font, Legend>(legend, new Font(FontFactory.ႨႨ(18, 141280517, 5), 9f, FontStyle.Regular, GraphicsUnit.Point, 0), 813, 'Ͱ');
            GallalorImport.SetLegendForeColor<Legend>(legend, PortfolioColorPanel.PickColor('ġ', 'Ņ'), '̕', 813);
            RenameDialog.SetLegendTextAutoFit<Legend>(legend, false, '/', 115);
            ExecutionHelper.SetName<ChartNamedElement, string>(legend, ctlCommitmentPieChart.DecodeString(1864660913, 8, null), 'Ż', 'Ġ');
            FontFactory.GetLegends<Chart>(chart, 'ϖ', 'ϻ').Add(legend);
            CashFlowValueResolver.SetControlName<string, Control>(chart, ctlGreeksHistogram.DecodeKey(7, 205944924, 10), 'ƀ', 'ǻ');

            StrategyChartPart.SetChartArea<Series, string>(chartSeries, ctlGreeksHistogram.DecodeName(1085295292, null, 8, typeof(PortfolioChartControl5.LegendCellBinding)), 177, (short)'À');
            ResourceImport.SetChartType<Series>(chartSeries, SeriesChartType.Point, 594, 'ɽ');
            BloombergStrategyImporter2.SetXValueIndexed<Series>(chartSeries, true, 'ƫ', 503);
            PortfolioGridControl.SetSeriesLegend<Series, string>(chartSeries, ctlCommitmentPieChart.DecodeString(1864660924, 5, null), 'Γ', 909);
            HedgeSettingsForm2.SetColor<DataPointCustomProperties>(chartSeries, PortfolioColorPanel.PickColor('̙', 'ͽ'), 46, '(');
            PayoffChartStyleEditor.SetMarkerBorderWidth<DataPointCustomProperties>(chartSeries, 3, 1000, 'ϡ');
            ExecutionHelper.SetMarkerBorderColor<DataPointCustomProperties>(chartSeries, PickColor(500, 486), 'ƃ', 'ǆ');
            OptionLegModel.SetMarkerSize<DataPointCustomProperties>(chartSeries, 6, '\u0095', 209);
            GallalorImportPhysical.SetMarkerStyle<DataPointCustomProperties>(chartSeries, MarkerStyle.Circle, 'ƒ', 'ƀ');
            ExecutionHelper.SetName<ChartNamedElement, string>(chartSeries, PortfolioChartControl2.DecodeText(8, 975719430, null), 'ȕ', 'Ɏ');
            PortfolioLine.SetYAxisType<Series>(chartSeries, AxisType.Secondary, 778, '̆');
            BackgroundHelpers.GetSeriesCollection<Chart>(chart, 'ͬ', 826).Add(chartSeries);

            PortfolioChartControl5.SetTitleAlignment<Title>(chartTitle, ContentAlignment.BottomLeft, 722, 693);
            PayoffChartStyleEditor.SetTitleDockedArea<string, Title>(chartTitle, ctlGreeksHistogram.DecodeName(1085295292, null, 8, typeof(PortfolioGridControl2.ReportSettings)), 'Á', 137);
            HedgeSettingsForm.SetTitleDocking<Title>(chartTitle, Docking.Bottom, '\u008C', '´');
            PortfolioLine.SetTitleFont<Font, Title>(chartTitle, new Font(FontFactory.ႨႨ(9, 141280518, 6), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0), 'ͱ', 865);
            OptionPanelState.SetTitleForeColor<Title>(chartTitle, PortfolioColorPanel.PickColor('Ǜ', 'ƿ'), 836, 794);
            ExecutionHelper.SetName<ChartNamedElement, string>(chartTitle, frmHedgeSettings.DecodeString(634196904, 4, 11, 0), '̺', '͡');
            PortfolioChartControl5.SetTitleText<Title, string>(chartTitle, ctlCommitmentPieChart.DecodeString(1864660912, 3, null), 89, '0');
            ctlCommitmentPieChart.GetTitles<Chart>(chart, 683, 761).Add(chartTitle);
            //
            // panelTop
            //
            ctlCashFlowByExpiryHistogram.SetBackColor<Control>(panelTop, QuickAlertsPanel.GetColorOrDefault('ͱ', 'Ϳ'), '̼', '̌');
            HistoryChartForm.GetControls<Control>(panelTop, 985, 989).Add(tableLayout);
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, panelTop, PortfolioChartControl2.DecodeText(1, 975719458, null), 'Ξ', 'έ');
            CashFlowValueResolver.SetControlName<string, Control>(panelTop, PortfolioChartControl2.DecodeText(8, 975719467, null), 'ʆ', '˽');
            //
            // tableLayout
            //
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, tableLayout, ctlGreeksHistogram.DecodeName(1085295367, null, 8, typeof(PortfolioChartControl6)), 'ş', 'Ŭ');
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetLayoutControls<TableLayoutPanel>(tableLayout, '̣', 807), lblSimulatedPnl, 1, 0, 'B', 28);
            PortfolioSettingsControl2.GetLayoutControls<TableLayoutPanel>(tableLayout, 'ο', 955).Add(lblUnrealizedPnl, 2, 0);
            tableLayout.Controls.Add(lblUnrealizedPercent, 3, 0);
            tableLayout.Controls.Add(lblMoneyness, 4, 0);
            tableLayout.Controls.Add(lblMoneynessPercent, 5, 0);
            tableLayout.Controls.Add(lblBreakEvenPercent, 6, 0);
            tableLayout.Name = ctlGreeksHistogram.DecodeName(1085295368, null, 7, typeof(JsonRestSerializer));
            //
            // lblSimulatedPnl
            //
            resources.ApplyResources(lblSimulatedPnl, ctlGreeksHistogram.DecodeKey(5, 205944923, 2));
            lblSimulatedPnl.Cursor = Cursors.Hand;
            lblSimulatedPnl.Name = ctlGreeksHistogram.DecodeKey(2, 205944924, 10);
            toolTip.SetToolTip(lblSimulatedPnl, resources.GetString(PortfolioTabView2.LookupString(1879563270, typeof(PortfolioGridControl2.AlertGridPanel.ItemHolderGamma), 2, '/')));
            lblSimulatedPnl.Click += new EventHandler(Label_Click);
            //
            // lblUnrealizedPnl
            //
            resources.ApplyResources(lblUnrealizedPnl, PortfolioChartControl2.DecodeText(2, 975719562, null));
            lblUnrealizedPnl.Cursor = Cursors.Hand;
            lblUnrealizedPnl.Name = PortfolioChartControl2.DecodeText(5, 975719565, null);
            toolTip.SetToolTip(lblUnrealizedPnl, resources.GetString(frmHedgeSettings.DecodeString(634196808, 6, 13, 4)));
            lblUnrealizedPnl.Click += new EventHandler(Label_Click);
            //
            // lblUnrealizedPercent
            //
            resources.ApplyResources(lblUnrealizedPercent, LabelStyleSetter.DecodeString(424911706, 11L, 6));
            lblUnrealizedPercent.Cursor = Cursors.Hand;
            lblUnrealizedPercent.Name = LabelStyleSetter.DecodeString(424911709, 10L, 1);
            toolTip.SetToolTip(lblUnrealizedPercent, resources.GetString(ctlGreeksHistogram.DecodeName(1085295375, null, 5, typeof(IxroLio.Portfolio.Views.ctlViewHistoryMesh.MeshPoint))));
            lblUnrealizedPercent.Click += new EventHandler(Label_Click);
            //
            // lblMoneyness
            //
            resources.ApplyResources(lblMoneyness, ctlGreeksHistogram.DecodeName(1085295296, null, 6, typeof(PortfolioChartView)));
            lblMoneyness.Cursor = Cursors.Hand;
            lblMoneyness.Name = ctlGreeksHistogram.DecodeName(1085295298, null, 4, typeof(PortfolioGridControl2.AlertGridPanel.ItemHolderNu));
            lblMoneyness.Click += new EventHandler(Label_Click);
            //
            // lblMoneynessPercent
            //
            resources.ApplyResources(lblMoneynessPercent, frmHedgeSettings.DecodeString(634196822, 7, 1, 9));
            lblMoneynessPercent.Cursor = Cursors.Hand;
            lblMoneynessPercent.Name = frmHedgeSettings.DecodeString(634196818, 3, 8, 8);
            lblMoneynessPercent.Click += new EventHandler(Label_Click);
            //
            // lblBreakEvenPercent
            //
            resources.ApplyResources(lblBreakEvenPercent, PortfolioChartControl2.DecodeText(0, 975719565, null));
            lblBreakEvenPercent.Cursor = Cursors.Hand;
            lblBreakEvenPercent.Name = PortfolioChartControl2.DecodeText(7, 975719562, null);
            toolTip.SetToolTip(lblBreakEvenPercent, resources.GetString(frmHedgeSettings.DecodeString(634196826, 6, 15, 11)));
            lblBreakEvenPercent.Click += new EventHandler(Label_Click);
            //
            // toolTip
            //
            toolTip.AutoPopDelay = 60000;
            toolTip.InitialDelay = 500;
            toolTip.ReshowDelay = 100;
            //
            // panelEx
            //
            panelEx.CanvasColor = Color.Empty;
            panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx.Controls.Add(chart);
            panelEx.Controls.Add(panelTop);
            panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelEx, PortfolioTabView2.LookupString(1879563317, typeof(IxroLio.Portfolio.Forms.HedgeSettings.FrmHedgeSettings.HedgeItem), 2, '¨'));
            panelEx.Name = PortfolioTabView2.LookupString(1879563316, typeof(HedgeSettingsForm2.RatesLoadContext), 3, '\u008B');
            panelEx.Style.Alignment = StringAlignment.Center;
            panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx.Style.GradientAngle = 90;
            //
            // PortfolioChartControl3
            //
            resources.ApplyResources(this, ctlCommitmentPieChart.DecodeString(1864660865, 0, null));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx);
            Name = ctlGreeksHistogram.DecodeName(1085295391, null, 6, typeof(AnalysisPanel.DelegateCache));
            ((ISupportInitialize)chart).EndInit();
            panelTop.ResumeLayout(false);
            tableLayout.ResumeLayout(false);
            tableLayout.PerformLayout();
            panelEx.ResumeLayout(false);
            ResumeLayout(false);
        }

        #region Helpers

        /// <summary>
        /// Returns data.UnderlyingPrice only when key2 XOR key1 minus 104 is zero; any other key
        /// pair returns a fixed constant instead of the price.
        /// </summary>
        internal static double GetUnderlyingPrice<T0>(T0 data, char key1, short key2) where T0 : galdaLio.Analysis.AnalysisPointData
        {
            if ((key2 ^ key1) - 104 == 0)
                return data.UnderlyingPrice;
            return 1.2171682981160366;
        }

        /// <summary>
        /// Assigns the sort mode only when key1 XOR key2 equals 33; otherwise the column is left
        /// unchanged.
        /// </summary>
        internal static void SetColumnSortMode<T0>(T0 column, DevComponents.DotNetBar.SuperGrid.ColumnSortMode mode, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            if ((key1 ^ key2) - 33 == 0)
                column.ColumnSortMode = mode;
        }

        /// <summary>
        /// Maps key1 XOR key2 minus 18 to a colour: 0 gives Transparent, 1 gives PaleGreen, and any
        /// other result gives default(Color).
        /// </summary>
        internal static Color PickColor(int key1, short key2)
        {
            switch ((key1 ^ key2) - 18)
            {
                case 0:
                    return Color.Transparent;
                case 1:
                    return Color.PaleGreen;
                default:
                    return default(Color);
            }
        }

        /// <summary>
        /// Returns the colour's luminance when key XOR fallback equals 62; otherwise the fallback
        /// argument itself is returned.
        /// </summary>
        internal static int GetLuminanceLevel(Color color, int key, int fallback)
        {
            if ((key ^ fallback) - 62 == 0)
                return calneVo.Extensions.Luminance(color);
            return fallback;
        }

        /// <summary>
        /// Selects the tab index only when key2 XOR key1 equals 104; other key pairs do nothing.
        /// </summary>
        internal static void SetSelectedTab<T0>(T0 tabControl, int index, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            if ((key2 ^ key1) - 104 == 0)
                tabControl.SelectedTabIndex = index;
        }

        /// <summary>
        /// Sets the series' X axis type only when key2 XOR key1 equals 41.
        /// </summary>
        internal static void SetXAxisType<T0>(T0 chartSeries, AxisType axisType, char key1, int key2) where T0 : Series
        {
            if ((key2 ^ key1) - 41 == 0)
                chartSeries.XAxisType = axisType;
        }

        /// <summary>
        /// Chooses a field by key2 XOR key1 minus 64: 0 gives UnAccounted, 1 gives Realized, 2
        /// gives Vega, and anything else a fixed constant.
        /// </summary>
        internal static double GetHistoryValue<T0>(T0 data, short key1, int key2) where T0 : PortfolioHistoryData
        {
            switch ((key2 ^ key1) - 64)
            {
                case 0:
                    return data.UnAccounted;
                case 1:
                    return data.Realized;
                case 2:
                    return data.Vega;
                default:
                    return 0.6845501083970951;
            }
        }

        /// <summary>
        /// Sets the custom label's foreground only when key1 XOR key2 equals 61.
        /// </summary>
        internal static void SetLabelColor<T0>(T0 label, Color color, char key1, short key2) where T0 : CustomLabel
        {
            if ((key1 ^ key2) - 61 == 0)
                label.ForeColor = color;
        }

        /// <summary>
        /// Adds the Y value and returns its index from AddY when key2 XOR key1 equals 100.
        /// Otherwise nothing is added and 5 is returned.
        /// </summary>
        internal static int AddPoint<T0>(T0 points, double value, short key1, int key2) where T0 : DataPointCollection
        {
            if ((key2 ^ key1) - 100 == 0)
                return points.AddY(value);
            return 5;
        }

        /// <summary>
        /// Returns Environment.TickCount when fallback XOR key equals 19; otherwise returns
        /// fallback.
        /// </summary>
        internal static int GetTickSeed(short key, int fallback)
        {
            if ((fallback ^ key) - 19 == 0)
                return Environment.TickCount;
            return fallback;
        }

        /// <summary>
        /// Requests focus and returns its result only when key2 XOR key1 equals 84; otherwise
        /// returns false without touching the control.
        /// </summary>
        internal static bool TryFocusControl<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            if ((key2 ^ key1) - 84 == 0)
                return control.Focus();
            return false;
        }

        /// <summary>
        /// Assigns the shortcut only when key1 XOR key2 equals 100.
        /// </summary>
        internal static void SetShortcut<T0>(T0 settings, DevComponents.DotNetBar.eShortcut shortcut, short key1, int key2) where T0 : DevComponents.Editors.InputButtonSettings
        {
            if ((key1 ^ key2) - 100 == 0)
                settings.Shortcut = shortcut;
        }

        /// <summary>
        /// Returns the grid's filter expression colours when key2 XOR key1 equals 87, and null for
        /// any other pair.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperGrid.ExpressionColors GetFilterExprColors<T0>(T0 grid, int key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            if ((key2 ^ key1) - 87 == 0)
                return grid.FilterExprColors;
            return null;
        }

        /// <summary>
        /// Returns LicenseManager.UsageMode when key2 XOR key1 equals 101; any other pair reports
        /// Runtime.
        /// </summary>
        internal static LicenseUsageMode GetLicenseUsageMode(short key1, int key2)
        {
            if ((key2 ^ key1) - 101 == 0)
                return LicenseManager.UsageMode;
            return LicenseUsageMode.Runtime;
        }

        /// <summary>
        /// Looks the security up in the strategy only when key2 XOR key1 equals 24; otherwise
        /// returns null, the same result as a failed lookup.
        /// </summary>
        internal static Security FindStrategySecurity<T0, T1>(T0 strategy, T1 security, short key1, char key2) where T0 : StrategyContext where T1 : Security
        {
            if ((key2 ^ key1) - 24 == 0)
                return strategy.FindSecurity(security);
            return null;
        }

        #endregion

        /// <summary>
        /// Groups references to a panel, a table layout and a button. The constructor sets nothing,
        /// so all three fields start null until assigned.
        /// </summary>
        internal sealed class LayoutControls
        {
            internal DevComponents.DotNetBar.PanelEx PanelControl;
            internal beeTableLayoutPanel TableControl;
            internal DevComponents.DotNetBar.ButtonX ButtonControl;

            internal LayoutControls()
            {
            }
        }
    }
}

#pragma warning restore IDE1006
