/*
 * Draws a portfolio's strategies on a single chart series and times each redraw. Setting
 * PortfolioData applies the view settings and flags a full redraw. INT_Redraw then clears the
 * series and walks the strategies in identification order, turning each security into a number
 * through GetSecurityValue. It recolors point markers by comparing their Y values with the spread
 * of those numbers. Each redraw's elapsed milliseconds feed a static running figure that every
 * instance shares, read through AverageDuration and reset on dispose. Clicking a data point shows
 * its Tag text as a tooltip.
 */
using calneVo;
using zalneBex;
using galdaLio;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.Portfolio;
using galdaLio.Options;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl3 : AbstractPartControl
    {
        PortfolioData portfolio;

        /// <summary>
        /// Assigning a portfolio applies the view settings straight away and sets
        /// m_fullRedrawRequired, so the next paint cycle rebuilds the chart.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData PortfolioData { get { return portfolio; } set { portfolio = value; ApplyViewSettings(); m_fullRedrawRequired = true; } }

        /// <summary>
        /// This part has no single strategy: reads always return null and assignments are ignored.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy { get => null; set { } }

        ChartMode chartMode = ChartMode.Expiry1;
        /// <summary>
        /// Cached from chart.Series[0] in the constructor and nulled on dispose; INT_Redraw returns
        /// at once while it is null.
        /// </summary>
        Series series;

        Color foregroundColor;
        Color barColor;

        IContainer components;
        Chart chart;
        Panel chartPanel;
        Label primaryLabel;
        Label valueLabel;
        Label percentLabel;
        Label hintLabel;
        /// <summary>
        /// Supplies the background and foreground colors, the tooltip, and the caption and hint
        /// labels that the constructor tags with chart modes.
        /// </summary>
        PortfolioColorSettingsControl.ControlPalette layout;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static double AverageDuration { get { return averageDurationMs; } }
        /// <summary>
        /// Static, so redraw timings from all instances blend into one value; zero means no timing
        /// has been recorded yet.
        /// </summary>
        static double averageDurationMs = 0D;

        public ChartPartControl3()
        {
            // The colors are resolved before InitializeComponent and applied to the created
            // controls by ApplyColorsAndTitles at the end.
            foregroundColor = ResolveColor('Ą', 'Ľ');
            barColor = HedgeSettingsControl.ColorFromSeed(949, 941);
            layout.BackColor = VarSettingsControl.ColorFromIndex(807, 848);
            layout.ForeColor = VarSettingsControl.ColorFromIndex(213, 163);

            InitializeComponent();

            CurrencyRateControl.InitChart(chart, '\u038B', 'ϯ');
            // Although named for hovering, the handler is attached to MouseClick, so tooltips
            // change only on clicks.
            chart.MouseClick += OnChartHover;
            series = chart.Series[0];
            // Each label's Tag holds the ChartMode it stands for.
            hintLabel.Tag = ChartMode.Commitments;
            layout.CaptionLabel.Tag = ChartMode.Deltas;
            primaryLabel.Tag = ChartMode.Today;
            valueLabel.Tag = ChartMode.Expiry1;
            percentLabel.Tag = ChartMode.Expiry2;
            layout.HintLabel.Tag = ChartMode.Shocks;

            ApplyColorsAndTitles();
        }

        #region Dispose
        protected override void Dispose(bool pDisposing)
        {
            if (pDisposing)
            {
                if (components != null) { components.Dispose(); components = null; }

                portfolio = null;
                series = null;
                // Because the field is static, disposing any one instance restarts the shared
                // timing for every instance.
                averageDurationMs = 0d;
            }

            base.Dispose(pDisposing);
        }
        #endregion


        void OnChartHover(object pSender, MouseEventArgs pEvent)
        {
            string toolTipText = string.Empty;

            // HitTest reports which chart element lies under the click; only a data point's Tag
            // yields tooltip text.
            var m_htr = chart.HitTest(pEvent.X, pEvent.Y);

            if (m_htr != null)
            {
                if (m_htr.Object != null)
                {
                    if (m_htr.ChartElementType == ChartElementType.DataPoint)
                    {
                        DataPoint m_dataPoint = series.Points[m_htr.PointIndex];
                        if (m_dataPoint != null)
                        {
                            if (m_dataPoint.Tag != null)
                            {
                                toolTipText = m_dataPoint.Tag.ToString();
                            }
                        }
                    }
                }
            }

            // The tooltip is reassigned only when the text changes; clicking elsewhere sets it to
            // the empty string.
            if (layout.ToolTip.GetToolTip(chart) != toolTipText)
            {
                layout.ToolTip.SetToolTip(chart, toolTipText);
            }

            // The tooltip is activated for non-empty text and never deactivated here.
            if (!string.IsNullOrEmpty(toolTipText)) { layout.ToolTip.Active = true; }


        }

        protected override void INT_AutoSize()
        {
            // Automatic sizing is switched off by clearing the base flag, and nothing is measured.
            m_autoSize = false;
        }
        protected override void INT_FullRedraw()
        {
            // Runs only after a timing exists; it then passes zero and 50 to XAverage in place of
            // a measured duration.
            if (Math.Abs(averageDurationMs) > double.Epsilon)
            {
                averageDurationMs = averageDurationMs.XAverage(0D, 50);
            }
        }
        protected override void INT_Redraw()
        {
            if (series == null) { return; }

            System.Diagnostics.Stopwatch m_stopwatch = new System.Diagnostics.Stopwatch();

            try
            {
                m_stopwatch.Start();

                // Updates stay suspended while points change; the finally block resumes them, even
                // after the early returns below.
                series.Points.SuspendUpdates();

                series.Points.Clear();


                // By this point the series is already empty, so a missing portfolio or strategy
                // map leaves a blank chart.
                if (portfolio == null) { return; }


                if (portfolio.Strategies == null) { return; }


                DateTime m_now = DateTime.Now;

                // Sorting by rStrategyIdentification gives a stable order from one redraw to the
                // next.
                List<StrategyContext> m_Strategies = portfolio.Strategies.Values.OrderBy(s => s.rStrategyIdentification).ToList();

                if (m_Strategies is List<StrategyContext>)
                {
                    List<double> m_IVs = new List<double>();

                    foreach (StrategyContext m_Strategy in m_Strategies)
                    {
                        object m_Strategy_IM = m_Strategy; if (m_Strategy_IM == null) { continue; }

                        if (m_Strategy.Securities == null) { continue; }

                        string m_StrategyIdentification = m_Strategy.rStrategyIdentification;

                        // The loop works over a copy of Securities, so changes to the original
                        // collection during the loop do not disturb it.
                        foreach (Security m_Security in new List<Security>(m_Strategy.Securities))
                        {
                            double m_value = GetSecurityValue(m_Security, m_now, m_StrategyIdentification);

                            if (Double.IsNaN(m_value)) { continue; }


                            // Securities that yield NaN are skipped; the rest are stored as
                            // absolute values.
                            m_IVs.Add(Math.Abs(m_value));
                        }

                        if (m_IVs.Count > 0)
                        {
                            double m_imAverage = m_IVs.Average();
                            // This is the population standard deviation (dividing by Count). For
                            // values 1 and 3, the mean is 2 and the deviation is sqrt((1+1)/2) =
                            // 1.
                            double m_imDeviation = Math.Sqrt(m_IVs.Sum(e => (e - m_imAverage) * (e - m_imAverage)) / m_IVs.Count);

                            foreach (DataPoint m_dataPoint in series.Points)
                            {
                                if (m_dataPoint == null) { continue; }

                                if (m_dataPoint.YValues == null) { continue; }
                                if (m_dataPoint.YValues.Length < 1) { continue; }

                                double m_yValue = m_dataPoint.YValues[0];

                                if (Double.IsNaN(m_yValue)) { continue; }
                                if (Double.IsInfinity(m_yValue)) { continue; }

                                // With a deviation of 1, a Y of 0.5 gets the foreground color, a Y
                                // of 2 gets barColor, and a Y of -2 gets the background color.
                                if (Math.Abs(m_yValue) < m_imDeviation)
                                {
                                    m_dataPoint.MarkerBorderColor = foregroundColor;
                                }
                                else if (m_yValue > double.Epsilon)
                                {
                                    m_dataPoint.MarkerBorderColor = barColor;
                                }
                                else
                                {
                                    m_dataPoint.MarkerBorderColor = layout.BackColor;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex) { Logger.Iceberg.Error(ex); }
            finally
            {
                // Runs on every exit, including exceptions, which are logged rather than rethrown.
                series.Points.ResumeUpdates();
                m_stopwatch.Stop();

                // The first measured redraw seeds the average directly; later redraws are blended
                // in through XAverage with 50.
                if (Math.Abs(averageDurationMs) < double.Epsilon)
                {
                    averageDurationMs = m_stopwatch.ElapsedMilliseconds;
                }
                else
                {
                    averageDurationMs = averageDurationMs.XAverage(m_stopwatch.ElapsedMilliseconds, 50);
                }
            }
        }





        private double GetSecurityValue(Security pSecurity, DateTime pNow, string pUnderlyingForAnalysis)
        {
            // Null, disposed and zero-TimeLeft securities yield NaN, and the caller skips them.
            if (pSecurity == null) { return Double.NaN; }

            if (pSecurity.IsDisposed) { return Double.NaN; }

            if (pSecurity.TimeLeft == 0) { return Double.NaN; }

            // The types are checked in order, so a security that matches several of them is routed
            // to the first match; any unmatched type returns NaN. pUnderlyingForAnalysis receives
            // the strategy identification from the caller.
            if (pSecurity is Option) //options analysis
            {
                Option m_Option = pSecurity as Option;

                return ComputeOptionValue(m_Option, pNow, pUnderlyingForAnalysis);
            }
            else if (pSecurity is UnderlyingFuture)
            {
                UnderlyingFuture m_Future = pSecurity as UnderlyingFuture;

                return ComputeFutureValue(m_Future, pNow, pUnderlyingForAnalysis);
            }
            else if (pSecurity is UnderlyingETF)
            {
                UnderlyingETF m_Etf = pSecurity as UnderlyingETF;

                return ComputeEtfValue(m_Etf, pNow, pUnderlyingForAnalysis);
            }
            else if (pSecurity is Underlying)
            {
                Underlying m_Underlying = pSecurity as Underlying;

                return ComputeUnderlyingValue(m_Underlying, pNow, pUnderlyingForAnalysis);
            }

            return Double.NaN;
        }



    }
}
