using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using PrinoTec.EasyScript;
using VolatilityCharts;
using Xunit;

namespace Tests.VolatilityViewTabs
{
    /// <summary>061: the implied-versus-historical tab of the volatility view (ImpliedVolatilityChart) draws an underlying's
    /// price and its historical-volatility bands from the underlying's daily bars.</summary>
    public class HistoricalVolatilityChartTests
    {
        private static Chart ChartOf(ImpliedVolatilityChart control)
            => (Chart)typeof(ImpliedVolatilityChart).GetField("chart", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);

        [Fact]
        public void TheChartDrawsThePriceAndThe30DayHistoricalVolatilityOfTheUnderlying()
        {
            // 120 daily bars of a stock swinging around 100.
            var bars = new BarSerie();
            var closes = new double[120];
            for (int i = 0; i < closes.Length; i++)
            {
                closes[i] = 100 + 5 * Math.Sin(i / 3.0) + (i % 2 == 0 ? 1 : -1);
                bars.Append(DateTime.Today.AddDays(i - closes.Length), closes[i], closes[i] + 1, closes[i] - 1, closes[i], 1000);
            }
            var stock = new UnderlyingStock(null, new SymbolSelection());
            var strategy = new StrategyContext();
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = closes[closes.Length - 1];
            stock.SetHistoricalData(bars, null);
            strategy.Calculate(DateTime.Today);

            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var view = new ImpliedVolatilityChart { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.Strategy = strategy;
                // The host redraws its views; the bands are computed on a task and handed back to the chart's window.
                view.FullRedraw();
                Chart chart = ChartOf(view);
                Series price = chart.Series[0], hv30 = chart.Series[2];
                for (var until = DateTime.Now.AddSeconds(20); hv30.Points.Count == 0 && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();

                // One point a day, then ten empty days of room at the right edge.
                int last = closes.Length - 1;
                Assert.Equal(closes.Length + 10, price.Points.Count);
                Assert.Equal(closes[last], price.Points[last].YValues[0], 6);
                Assert.True(price.Points[last + 1].IsEmpty);

                TaSdkField expected = TechnicalAnalysis.HistoricalVolatility(new TaSdkField(closes), 30, 365, 1);
                Assert.True(expected.Data[last] > 0);
                Assert.Equal(expected.Data[last], hv30.Points[last].YValues[0], 6);
                // Before 30 bars there is no 30-day volatility: those days are left empty.
                Assert.True(hv30.Points[5].IsEmpty);
            }
        }
    }

    /// <summary>061: the implied-versus-historical tab's range slider zooms with the mouse wheel.</summary>
    public class HistoricalVolatilityChartWheelTests
    {
        [Fact]
        public void OneWheelNotchZoomsASliderSpanBelowFiftySteps()
        {
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var view = new ImpliedVolatilityChart { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                var slider = (Nevron.UI.WinForm.Controls.NHRangeSlider)typeof(ImpliedVolatilityChart).GetField("rangeSlider", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                slider.Minimum = 0;
                slider.Maximum = 30;
                slider.Range = new Nevron.GraphicsCore.NRange1DD(5, 25);

                // One notch forward on a 30-step span: one step in from each side.
                typeof(ImpliedVolatilityChart).GetMethod("ApplySliderRange", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(view, new object[] { null, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120) });
                Assert.Equal(6, slider.Range.Begin);
                Assert.Equal(24, slider.Range.End);
            }
        }
    }

    /// <summary>061: the vega-in/vega-out tab of the volatility view (ChartPartControl): narrowing its range slider fits
    /// the value axis to the days shown, in whole units and at least from -2.5 to +2.5.</summary>
    public class VegaInOutChartTests
    {
        private static object Field(object o, string name)
            => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Fact]
        public void NarrowingTheRangeSliderFitsTheValueAxisToTheDaysShown()
        {
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var view = new ChartPartControl { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();

                var chart = (Chart)Field(view, "chart");
                Series series = chart.Series[0];
                for (int i = 0; i < 100; i++)
                    series.Points.AddXY(DateTime.Today.AddDays(i - 100).ToOADate(), i < 50 ? 1.2 : 7.4 - i / 100.0);

                var slider = (Nevron.UI.WinForm.Controls.NHRangeSlider)Field(Field(view, "compareData"), "RangeSlider");
                slider.Minimum = 0;
                slider.Maximum = 100;
                slider.Range = new Nevron.GraphicsCore.NRange1DD(10, 40);
                for (var until = DateTime.Now.AddSeconds(10); chart.ChartAreas[0].AxisY2.Maximum != 3 && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();

                // Days 10 to 40 hold 1.2: the axis keeps its smallest span, -3 to 3.
                Assert.Equal(-3, chart.ChartAreas[0].AxisY2.Minimum);
                Assert.Equal(3, chart.ChartAreas[0].AxisY2.Maximum);
                Assert.Equal(10, chart.ChartAreas[0].AxisX.Minimum);
                Assert.Equal(40, chart.ChartAreas[0].AxisX.Maximum);

                // Days 60 to 90 reach 6.8: the top rounds up to 7.
                slider.Range = new Nevron.GraphicsCore.NRange1DD(60, 90);
                for (var until = DateTime.Now.AddSeconds(10); chart.ChartAreas[0].AxisY2.Maximum != 7 && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();
                Assert.Equal(-3, chart.ChartAreas[0].AxisY2.Minimum);
                Assert.Equal(7, chart.ChartAreas[0].AxisY2.Maximum);
            }
        }
    }

    /// <summary>061: the implied-volatility-standard tab of the volatility view (RealTimeVolatilityPanel): a progress
    /// report the surface acquisition posts from its worker shows on the panel's progress bar.</summary>
    public class ImpliedStandardChartTests
    {
        [Fact]
        public void AnAcquisitionProgressReportShowsOnTheProgressBar()
        {
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var view = new RealTimeVolatilityPanel { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();

                var progressBar = (DevComponents.DotNetBar.Controls.ProgressBarX)typeof(RealTimeVolatilityPanel)
                    .GetField("progressBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                // 3 of 10 surfaces acquired, reported from the worker thread.
                var worker = new Thread(() => typeof(RealTimeVolatilityPanel).GetMethod("PostViewState", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(view, new object[] { "ABC", 10, 3, 4 }));
                worker.Start();
                worker.Join();
                for (var until = DateTime.Now.AddSeconds(10); progressBar.Value != 3 && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();

                Assert.Equal(10, progressBar.Maximum);
                Assert.Equal(3, progressBar.Value);
            }
        }

        [Fact]
        public void TheWheelWidensTheNarrowestExpiryWindow()
        {
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var view = new RealTimeVolatilityPanel { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                var flags = BindingFlags.Instance | BindingFlags.NonPublic;
                // Five expiries (in days); the window shows the second and third, next to each other.
                typeof(RealTimeVolatilityPanel).GetField("pendingValues", flags).SetValue(view, new System.Collections.Generic.List<double> { 10, 20, 30, 40, 50 });
                FieldInfo stateField = typeof(RealTimeVolatilityPanel).GetField("realTimeView", flags);
                object state = stateField.GetValue(view);
                void Set(string name, double value) => state.GetType().GetField(name, flags).SetValue(state, value);
                Set("Minimum", 10);
                Set("Maximum", 50);
                Set("Average", 20);
                Set("Spread", 30);
                stateField.SetValue(view, state);

                // One notch back widens the window by one expiry on each side.
                typeof(RealTimeVolatilityPanel).GetMethod("HandleMouseWheel", flags)
                    .Invoke(view, new object[] { null, new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120) });
                state = stateField.GetValue(view);
                Assert.Equal(10.0, state.GetType().GetField("Average", flags).GetValue(state));
                Assert.Equal(40.0, state.GetType().GetField("Spread", flags).GetValue(state));
            }
        }
    }
}
