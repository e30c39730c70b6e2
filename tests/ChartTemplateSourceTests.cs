using System.IO;
using DataFeed;
using DataFeed.ChartSources;
using Xunit;

namespace Tests.ChartTemplateSource
{
    public class ChartTemplateSourceTests
    {
        // Job: a chart template is saved with the chart source it shows and read back with that source
        // (010 ChartTemplate.Save/Load through 038 IChartSourceSerializationSupport; the loader picked by the source's marker).
        [Fact]
        public void Template_SavesAndReadsItsChartSource()
        {
            var template = new beeChart.ChartTemplate();
            template.Source = new SingleAsset(new ChartSelection { SymbolSelection = new SymbolSelection { Symbol = "TEST" } }, null);
            string file = Path.GetTempFileName();
            try
            {
                beeChart.ChartTemplate.Save(template, file);

                var read = beeChart.ChartTemplate.Load(file);

                Assert.NotNull(read);
                var source = Assert.IsType<SingleAsset>(read.Source);
                Assert.Equal("TEST", source.Selection.SymbolSelection.Symbol);
            }
            finally
            {
                File.Delete(file);
            }
        }

        // Job: a template whose only changed colour is the volume colour keeps it when saved and read back
        // (the theme's default colours are applied on load only while every themed colour is still a default).
        [Fact]
        public void Template_KeepsAChangedVolumeColour()
        {
            var template = new beeChart.ChartTemplate();
            template.Source = new SingleAsset(new ChartSelection { SymbolSelection = new SymbolSelection { Symbol = "TEST" } }, null);
            int volumeColor = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Blue);
            template.VolumeColor = volumeColor;
            string file = Path.GetTempFileName();
            try
            {
                beeChart.ChartTemplate.Save(template, file);

                var read = beeChart.ChartTemplate.Load(file);

                Assert.NotNull(read);
                Assert.Equal(volumeColor, read.VolumeColor);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
