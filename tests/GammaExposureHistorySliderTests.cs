using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using GammaExposureCharts;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using Xunit;

namespace Tests.GammaExposureHistorySlider
{
    /// <summary>048: the gamma exposure history panel (as CtlViewGammaExposure makes it)'s range slider spans its price points, and a narrowed range shows
    /// only those points: the X axis follows the slider and the price axis fits the visible closes.</summary>
    public class GammaExposureHistorySliderTests
    {
        [Fact]
        public void TheSliderSpansThePointsAndANarrowedRangeZoomsTheAxes()
        {
            var symbol = new SymbolSelection { ImportTicker = "GEXHIST" + Guid.NewGuid().ToString("N") };
            var underlying = new UnderlyingStock(null, symbol) { Last = 100.0, Name = "History Test Stock" };
            var bars = new BarSerie(Enumerable.Range(0, 10).Select(i => new Bar(new DateTime(2024, 1, 1).AddDays(i), 100 + i, 101 + i, 99 + i, 100 + 2 * i, 1000)).ToList());
            typeof(Underlying).GetField("barSeries", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(underlying, bars);
            var strategy = new StrategyContext();
            Assert.True(strategy.AddSecurity(underlying));
            strategy.SetMainUnderlying(underlying);
            strategy.Calculate(DateTime.Today);
            Assert.Same(underlying, strategy.UserDefinedMainUnderlying);
            try
            {
                using (var form = new Form { Width = 800, Height = 500 })
                {
                    var panel = new GammaExposurePanel(false) { Dock = DockStyle.Fill };
                    form.Controls.Add(panel);
                    form.Show();
                    panel.Strategy = strategy;
                    panel.FullRedraw();
                    Application.DoEvents();

                    var data = typeof(GammaExposurePanel).GetField("data", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                    var slider = (Nevron.UI.WinForm.Controls.NRangeSlider)data.GetType().GetField("StrikeSlider", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(data);
                    var chart = (Chart)data.GetType().GetField("ExposureChart", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(data);
                    Assert.Equal(10, chart.Series[0].Points.Count);
                    Assert.Equal(0d, slider.Minimum);
                    Assert.Equal(9d, slider.Maximum);
                    Assert.Equal(9d, slider.Range.End);

                    // Points 2..6 close at 104..112: the X axis shows them and the price axis spans them with 5% either side.
                    slider.Range = new Nevron.GraphicsCore.NRange1DD(2, 6);
                    Assert.Equal(2d, chart.ChartAreas[0].AxisX.Minimum);
                    Assert.Equal(6d, chart.ChartAreas[0].AxisX.Maximum);
                    Assert.Equal(104 - 0.4, chart.ChartAreas[0].AxisY2.Minimum, 6);
                    Assert.Equal(112 + 0.4, chart.ChartAreas[0].AxisY2.Maximum, 6);

                    // The full range gives the X axis back to the chart, which shows every point again.
                    slider.Range = new Nevron.GraphicsCore.NRange1DD(0, 9);
                    Assert.True(chart.ChartAreas[0].AxisX.Minimum <= 0 && chart.ChartAreas[0].AxisX.Maximum >= 9);
                    panel.Dispose();
                }
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
            }
        }

        [Fact]
        public void InLineModeThePriceAxisFitsTheVisibleCloses()
        {
            var symbol = new SymbolSelection { ImportTicker = "GEXLINE" + Guid.NewGuid().ToString("N") };
            var underlying = new UnderlyingStock(null, symbol) { Last = 100.0, Name = "Line Test Stock" };
            var bars = new BarSerie(Enumerable.Range(0, 10).Select(i => new Bar(new DateTime(2024, 1, 1).AddDays(i), 100 + i, 101 + i, 99 + i, 100 + 2 * i, 1000)).ToList());
            typeof(Underlying).GetField("barSeries", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(underlying, bars);
            var strategy = new StrategyContext();
            Assert.True(strategy.AddSecurity(underlying));
            strategy.SetMainUnderlying(underlying);
            strategy.Calculate(DateTime.Today);
            try
            {
                using (var form = new Form { Width = 800, Height = 500 })
                {
                    var panel = new GammaExposurePanel(false) { Dock = DockStyle.Fill };
                    // Line mode (2) plots only the close of each bar.
                    FieldInfo mode = typeof(GammaExposurePanel).GetField("displayMode", BindingFlags.Instance | BindingFlags.NonPublic);
                    mode.SetValue(panel, Enum.ToObject(mode.FieldType, 2));
                    form.Controls.Add(panel);
                    form.Show();
                    panel.Strategy = strategy;
                    panel.FullRedraw();
                    Application.DoEvents();

                    var data = typeof(GammaExposurePanel).GetField("data", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                    var slider = (Nevron.UI.WinForm.Controls.NRangeSlider)data.GetType().GetField("StrikeSlider", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(data);
                    var chart = (Chart)data.GetType().GetField("ExposureChart", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(data);
                    slider.Range = new Nevron.GraphicsCore.NRange1DD(2, 6);
                    Assert.Equal(104 - 0.4, chart.ChartAreas[0].AxisY2.Minimum, 6);
                    Assert.Equal(112 + 0.4, chart.ChartAreas[0].AxisY2.Maximum, 6);
                    panel.Dispose();
                }
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
            }
        }
    }
}
