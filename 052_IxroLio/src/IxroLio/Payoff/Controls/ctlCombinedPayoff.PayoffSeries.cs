/*
 * Fills the risk chart's series from a payoff state. After guard checks, it sets two chart titles
 * and plots 250 price points into the history series. It plots 250 payoff points into the payoff
 * series when that series is enabled, and 250 scenario points into each series tagged with a
 * strategy context. Every plotted series shares one x grid that starts at MinPayoff and steps by
 * Sum per point. ClearSeries suspends point updates and empties the series, and
 * ResumeSeriesUpdates lifts the suspension after plotting. Exceptions are logged, and the dirty
 * flag is reset on every exit.
 */
using System;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using Support;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlCombinedPayoff : AbstractPartControl
    {
        /// <summary>
        /// Arrays shorter than 250 abort the whole update before any title or point changes, while
        /// longer arrays are read only up to index 249. The ScenarioPayoffs check is needed because
        /// the loop below calls TryGetValue on it.
        /// </summary>
        private void UpdatePayoffSeries(PayoffState e)
        {
            double p;
            int i;

            try
            {
                if (e == null) return;
                if (IsDisposed) return;
                if (e.Payoffs == null) return;
                if (e.Prices == null) return;
                if (e.ScenarioPayoffs == null) return;
                if (e.Payoffs.Length < 250) return;
                if (e.Prices.Length < 250) return;

                {
                    string expiryText;
                    // With no expiry date the title is set to empty text rather than keeping the
                    // previous value.
                    if (e.ExpiryDate.HasValue == false)
                    {
                        expiryText = string.Empty;
                    }
                    else
                    {
                        DateTime expiry = e.ExpiryDate.Value;
                        expiryText = PayoffSettingsControl2.FormatDate<string>(ref expiry, " · yyyy-MM-dd HH:mm:ss", '\u032D', 894);
                    }
                    chartView.RiskChart.Titles[1].Text = expiryText;

                    string portfolioName = ctlPayoffTemplateOpenInterest.GetPortfolioName<PortfolioData>(portfolioData, 352, 299);
                    // A null or empty portfolio name falls back to the text "Portfolio".
                    chartView.RiskChart.Titles[2].Text = string.IsNullOrEmpty(portfolioName) ? "Portfolio" : portfolioName;

                    OpenInterestPayoffPanel.SetAxisRange<Axis>(chartView.RiskChart.ChartAreas[0].AxisX, double.NaN, 504, 388);
                    OpenInterestPayoffPanel.SetAxisRange<Axis>(chartView.RiskChart.ChartAreas[0].AxisX, double.NaN, 175, 212);
                }

                {
                    // With MinPayoff 90 and Sum 0.1, the x values run 90, 90.1, ... up to 114.9
                    // for the 250 points, each paired with the price at the same index.
                    p = e.MinPayoff;

                    for (i = 0; i < 250; i++)
                    {
                        chartView.HistorySeries.Points.AddXY(p, e.Prices[i]);

                        p += e.Sum;
                    }
                }

                // When the payoff series is disabled, no points are added to it.
                if (chartView.PayoffSeries.Enabled)
                {
                    p = e.MinPayoff;

                    for (i = 0; i < 250; i++)
                    {
                        chartView.PayoffSeries.Points.AddXY(p, e.Payoffs[i]);

                        p += e.Sum;
                    }
                }

                chartView.RiskChart.ChartAreas[0].AxisY2.LabelStyle.Format =
                    PayoffSettingsControl2.ScaleToText<string>(e.MaxPayoff, ctlChartsCompound.DecodeStringTable(null, 2, 5L, 925478693), 1, 880, '\u033A');

                {
                    double[] one;

                    // A series is recoloured whenever its Tag is a StrategyContext, even if no
                    // usable scenario array exists for it. Untagged series are skipped entirely.
                    foreach (Series serie in chartView.RiskChart.Series)
                    {
                        if ((serie is Series) == false)
                            continue;

                        object objatt;
                        objatt = serie.Tag as StrategyContext;

                        if (objatt == null)
                            continue;

                        serie.BorderColor = (objatt as StrategyContext).Color;
                        serie.Color = (objatt as StrategyContext).Color;

                        if (e.ScenarioPayoffs.TryGetValue(objatt as StrategyContext, out one) == false)
                            continue;

                        if (one == null)
                            continue;

                        // Arrays whose length is not exactly 250 are skipped, so every plotted
                        // scenario lines up with the shared x grid.
                        if (one.Length != 250)
                            continue;

                        p = e.MinPayoff;

                        for (i = 0; i < 250; i++)
                        {
                            serie.Points.AddXY(p, one[i]);

                            p += e.Sum;
                        }
                    }
                }

                // This is reached only after all plotting passes. The guard returns above and any
                // exception skip it.
                ResumeSeriesUpdates();
            }
            catch (Exception BucoINTRO)
            {
                var _x = BucoINTRO;
                Logger.Iceberg.Error(_x);
            }
            finally
            {
                // This runs on every exit, including guard returns, so the flag is cleared even
                // when nothing was drawn.
                isDirty.Value = false;
            }
        }

        /// <summary>
        /// Null or empty input leaves both arguments unchanged. Otherwise m is replaced by
        /// ComputeBound of m and ComputeBound of |max| and |min|. Values spanning less than 0.02
        /// are flattened to the minimum, so {1.00, 1.01} becomes {1.00, 1.00}.
        /// </summary>
        private static void NormalizeValues(ref double[] e, ref double m)
        {
            if (e == null)
                return;
            int i;
            int count;

            {
                count = e.Length;

                if (count < 1)
                    return;

                var maxa = Enumerable.Max(e);
                var mina = Enumerable.Min(e);

                m = ctlPayoffTemplateGammaExposure.ComputeBound(m, ctlPayoffTemplateGammaExposure.ComputeBound(Math.Abs(maxa), Math.Abs(mina), 909, 960), 995, 942);

                if (Math.Abs(maxa - mina) < 0.02)
                {
                    for (i = 0; i < count; i++)
                        e[i] = mina;
                }
            }
        }

        private void ClearSeries()
        {
            if (chartView.RiskChart == null)
                return;
            {
                // Suspending before clearing lets later AddXY calls add points without redrawing
                // each time, until ResumeSeriesUpdates is called.
                foreach (Series series in chartView.RiskChart.Series)
                {
                    if ((series is Series) == false)
                        continue;
                    series.Points.SuspendUpdates();
                    series.Points.Clear();
                }

                return;
            }
        }

        private void ResumeSeriesUpdates()
        {
            // Exceptions are logged and not rethrown, so a failure here never reaches the catch in
            // UpdatePayoffSeries.
            try
            {
                if (chartView.RiskChart == null)
                    return;

                foreach (Series series in chartView.RiskChart.Series)
                {
                    if (series == null)
                        continue;
                    series.Points.ResumeUpdates();
                }
            }
            catch (Exception buco)
            {
                Logger.Iceberg.Error(buco);
            }
        }
    }
}
