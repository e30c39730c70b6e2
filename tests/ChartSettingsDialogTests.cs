using System;
using System.Reflection;
using System.Windows.Forms;
using App.Charting;
using DevComponents.DotNetBar.Controls;
using miraFen;
using StockChartDX;
using Xunit;

namespace Tests.ChartSettingsDialog
{
    /// <summary>
    /// The chart settings dialog (App.Charting.ChartSettingsForm, what ctlChart.OpenChartSettings shows) over a chart
    /// opened on feed bars (tests/ChartOnFeedBarsTests.cs): its OK hands the options to the chart, which applies them.
    /// </summary>
    public class ChartSettingsDialogTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void Ok_applies_the_grid_and_the_scale_to_the_chart()
        {
            Tests.ChartOnFeedBars.ChartOpensOnFeedBarsTests.WithChart(30, (form, chart) =>
            {
                bool yGrid = chart.StockChartX1.YGrid;
                Assert.NotEqual(YAxisScaleType.SEMILOG, chart.StockChartX1.ScaleType);
                using (var settings = new ChartSettingsForm(chart))
                {
                    var options = (ChartSettingsPanel2)typeof(ChartSettingsForm).GetField("chartOptions", Any).GetValue(settings);
                    // The dialog loads the chart's values.
                    Assert.Equal(yGrid, options.ShowAxisCheck.Checked);
                    Assert.False(options.ShowValueAreaCheck.Checked);
                    options.ShowAxisCheck.Checked = !yGrid;
                    options.ShowValueAreaCheck.Checked = true;
                    // The dialog is not shown modally, so the OK button's Click handler is called directly.
                    typeof(ChartSettingsForm).GetMethod("OnOk", Any).Invoke(settings, new object[] { settings, EventArgs.Empty });
                }
                // The chart applies the options when it handles the settings message.
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (chart.StockChartX1.ScaleType != YAxisScaleType.SEMILOG && watch.ElapsedMilliseconds < 5000)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.Equal(YAxisScaleType.SEMILOG, chart.StockChartX1.ScaleType);
                Assert.Equal(!yGrid, chart.StockChartX1.YGrid);
                Assert.Equal(30, chart.StockChartX1.RecordCount);
            });
        }
    }
}
