using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.UI;
using IxroLio.UI.Controls;
using Xunit;

namespace Tests.PortfolioHistoryChart
{
    // 060's portfolio history chart (IxroLio.UI.Controls.CtlPortfolioHistoryDataChart, the history view 052's
    // ctlChartsCompound creates) on a Form under Xvfb: a strategy's daily history drawn in the strategy view (the at-now
    // line in date order, one blank point after the last day), and the mouse over a day hands that day's figures to the
    // info panel's listeners.
    public class PortfolioHistoryChartTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void StrategyHistoryIsPlottedByDateAndTheCursorReportsItsDay()
        {
            var strategy = new StrategyContext();
            Assert.NotNull(strategy.HistoryData);
            // the strategy's expiries (its calculation sets them): one a month ahead, past the days drawn
            typeof(StrategyContext).GetProperty("Expiries").GetSetMethod(true).Invoke(strategy, new object[] {
                new List<OptionChainTradingClassExpirySelection> { new OptionChainTradingClassExpirySelection { Expiry = DateTime.Today.AddDays(30) } } });
            double[] atNow = { 120, 80, 100, 140, 90 };
            double[] markToMarket = { 5, 6, 7, 8, 9 };
            // entered out of date order: the chart sorts them
            foreach (int day in new[] { 3, 0, 4, 1, 2 })
                strategy.HistoryData.ProcessItem(DateTime.Today.AddDays(day - 10).AddHours(12),
                    new PortfolioHistoryData { AtNow = atNow[day], MarkToMarket = markToMarket[day] });

            PortfolioHistoryInfoPanelDataEventArgs reported = null;
            using (var form = new Form { Width = 900, Height = 500 })
            {
                var chart = new CtlPortfolioHistoryDataChart { Dock = DockStyle.Fill };
                object settings = typeof(CtlPortfolioHistoryDataChart).GetField("settings", Any).GetValue(chart);
                var refreshTimer = (Timer)settings.GetType().GetField("RefreshTimer", Any).GetValue(settings);
                refreshTimer.Stop();
                try
                {
                    form.Controls.Add(chart);
                    form.Show();
                    chart.OnInfoPanelUpdate += (s, e) => reported = e;
                    chart.DrawingMode = CtlPortfolioHistoryDataChart.ChartType.Strategy;
                    chart.Strategy = strategy;
                    chart.TimeFrame = new PeriodicityPair(Periodicity.Daily, 1);

                    Chart plot = (Chart)typeof(CtlPortfolioHistoryDataChart).GetField("chart", Any).GetValue(chart);
                    Series atNowLine = plot.Series[5];
                    Assert.Equal(atNow.Length + 1, atNowLine.Points.Count);
                    Assert.Equal(atNow, atNowLine.Points.Take(atNow.Length).Select(p => p.YValues[0]).ToArray());
                    Assert.True(atNowLine.Points[atNow.Length].IsEmpty);
                    // the strategy view shows the at-now-plus-unaccounted line, not the at-now line
                    Assert.True(plot.Series[6].Enabled);
                    Assert.False(atNowLine.Enabled);

                    // the mouse over the fourth day: the next paint reports that day's values
                    plot.Refresh();
                    int x = (int)Math.Round(plot.ChartAreas[0].AxisX.ValueToPixelPosition(3));
                    typeof(CtlPortfolioHistoryDataChart).GetMethod("OnMouseUpSignal", Any)
                        .Invoke(chart, new object[] { plot, new MouseEventArgs(MouseButtons.None, 0, x, 10, 0) });
                    plot.Refresh();
                    Assert.NotNull(reported);
                    Assert.Equal(140, reported.AtNow);
                    Assert.Equal(8, reported.MarkToMarket);
                }
                finally
                {
                    refreshTimer.Stop();
                    form.Close();
                }
            }
        }

        [Fact]
        public void TheAskSeriesIsReportedAsTheValueAtRiskFlagItIsShownBy()
        {
            using (var chart = new CtlPortfolioHistoryDataChart())
            {
                object settings = typeof(CtlPortfolioHistoryDataChart).GetField("settings", Any).GetValue(chart);
                ((Timer)settings.GetType().GetField("RefreshTimer", Any).GetValue(settings)).Stop();
                chart.DrawingMode = CtlPortfolioHistoryDataChart.ChartType.Strategy;
                var shown = CtlPortfolioHistoryDataChart.HistoryChartSeries.AtNowUnAccounted | CtlPortfolioHistoryDataChart.HistoryChartSeries.ValueAtRisk;
                chart.EnabledSeries = shown;
                Assert.Equal(shown, chart.EnabledSeries);
            }
        }
    }
}
