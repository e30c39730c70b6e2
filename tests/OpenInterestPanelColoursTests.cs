using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using OpenInterestCharts;
using Xunit;

namespace Tests.OpenInterestPanelColours
{
    /// <summary>051: the open interest panel takes its series colours from the strategy's payoff template
    /// (ApplyChartFormatting): calls in the call colours, puts in the put colours, both bordered in the foreground colour.</summary>
    public class OpenInterestPanelColourTests
    {
        [Fact]
        public void TheSeriesTakeTheTemplatesCallAndPutColours()
        {
            var strategy = new StrategyContext();
            var template = strategy.PayoffTemplate;
            Assert.NotNull(template);
            template.OpenInterestCallColor = System.Drawing.Color.FromArgb(10, 20, 30);
            template.OpenInterestCallSecondaryColor = System.Drawing.Color.FromArgb(40, 50, 60);
            template.OpenInterestPutColor = System.Drawing.Color.FromArgb(70, 80, 90);
            template.OpenInterestPutSecondaryColor = System.Drawing.Color.FromArgb(100, 110, 120);
            using (var form = new Form { Width = 800, Height = 500 })
            {
                var control = new OpenInterestPanel { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                control.Strategy = strategy;
                control.ApplyChartFormatting();
                var chart = (Chart)typeof(OpenInterestPanel).GetField("chart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(control);
                Assert.Equal(template.OpenInterestCallColor, chart.Series[0].Color);
                Assert.Equal(template.OpenInterestCallSecondaryColor, chart.Series[0].BackSecondaryColor);
                Assert.Equal(template.OpenInterestPutColor, chart.Series[1].Color);
                Assert.Equal(template.OpenInterestPutSecondaryColor, chart.Series[1].BackSecondaryColor);
                control.Dispose();
            }
        }
    }
}
