using System;
using System.Reflection;
using galdaLio.Portfolio;
using Xunit;

namespace Tests
{
    /// <summary>053's portfolio margin panel: a percent entered against the margin baseline.</summary>
    public class PortfolioPanel2Tests
    {
        private static readonly Type PanelType = Assembly.Load("053_PortfolioCharts").GetType("PortfolioCharts.PortfolioPanel2", true);

        [Fact]
        public void NegativePercentGivesAMarginBelowTheBaseline()
        {
            var portfolio = new PortfolioData();
            typeof(PortfolioData).GetProperty("MarginBaseline").SetValue(portfolio, 200d);
            using (var panel = (System.Windows.Forms.Control)Activator.CreateInstance(PanelType, true))
            {
                PanelType.GetField("openPortfolioData", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, portfolio);
                var percent = (beeUI.beeDoubleInput)PanelType.GetField("quoterIvSurfaceDoubleInput", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                var margin = (beeUI.beeDoubleInput)PanelType.GetField("quoterSpotShockDoubleInput", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);

                percent.Value = -25d;

                // 200 * (100 - 25) / 100
                Assert.Equal(150d, margin.Value, 6);
            }
        }
    }
}
