using System;
using System.IO;
using StockChartDX;
using Xunit;

namespace Tests.ChartTemplateSaveAndLoad
{
    /// <summary>
    /// A chart's template saved to a file and loaded back (ctlChart.SaveChart, ctlChart.SetChartTemplate): the chart's
    /// look at saving comes back on a chart that was changed since.
    /// </summary>
    public class ChartTemplateSavedAndLoadedTests
    {
        [Fact]
        public void Template_saved_from_a_chart_restores_its_look_when_loaded()
        {
            Tests.ChartOnFeedBars.ChartOpensOnFeedBarsTests.WithChart(20, (form, chart) =>
            {
                string file = Path.Combine(Path.GetTempPath(), "charttemplate_" + Guid.NewGuid() + ".tpl");
                try
                {
                    chart.StockChartX1.ThreeDStyle = true;
                    chart.StockChartX1.XGrid = false;
                    chart.StockChartX1.ScaleType = YAxisScaleType.SEMILOG;
                    chart.SaveChart(file);
                    Assert.True(File.Exists(file));

                    chart.StockChartX1.ThreeDStyle = false;
                    chart.StockChartX1.XGrid = true;
                    chart.StockChartX1.ScaleType = YAxisScaleType.LINEAR;
                    chart.SetChartTemplate(file, false);

                    Assert.True(chart.StockChartX1.ThreeDStyle);
                    Assert.False(chart.StockChartX1.XGrid);
                    Assert.Equal(YAxisScaleType.SEMILOG, chart.StockChartX1.ScaleType);
                    Assert.Equal(20, chart.StockChartX1.RecordCount);
                }
                finally
                {
                    File.Delete(file);
                }
            });
        }

        [Fact]
        public void Template_with_an_indicator_loads_it_and_the_parts_after_it()
        {
            string file = Path.Combine(Path.GetTempPath(), "charttemplate_" + Guid.NewGuid() + ".tpl");
            try
            {
                var template = new miraFen.ChartTemplate();
                var script = new brameDor.ScriptedIndicator((brameDor.ScriptedIndicator)null);
                template.Indicators[script.ID] = new miraFen.TChartIndicator { Script = script, GroupName = "Bands", PanelIndex = 1 };
                template.HLines["h"] = new miraFen.ChartHLine { Price = 101.5 };
                miraFen.ChartTemplate.Save(template, file);

                var loaded = miraFen.ChartTemplate.Load(file);
                Assert.Equal("Bands", Assert.Single(loaded.Indicators.Values).GroupName);
                Assert.Equal(101.5, Assert.Single(loaded.HLines.Values).Price);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
