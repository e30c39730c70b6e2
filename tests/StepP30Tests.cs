using System;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using Xunit;

namespace Tests.StepP30
{
    /// <summary>Job of 053: the portfolio settings' Monte Carlo tab shows the portfolio's horizon and deviations, and its OK copies the user's onto the portfolio and its strategies.</summary>
    public class PortfolioMontecarloSettingsTests
    {
        // PortfolioCharts.PortfolioForm is internal to 053 (the portfolio settings dialog's Monte Carlo tab); it is reached by reflection.
        private static readonly Type PanelType = Assembly.Load("053_PortfolioCharts").GetType("PortfolioCharts.PortfolioForm", true);

        private static T Field<T>(object o, string name) => (T)PanelType.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Fact]
        public void OkWritesTheFixedHorizonAndDeviationsOntoThePortfolioAndItsStrategies()
        {
            // A portfolio of one strategy on the sliding period (-1) with 1.5 deviations; the strategy still has its own 10 days.
            var portfolio = new PortfolioData();
            var strategy = new StrategyContext { Name = "Tech" };
            portfolio.Strategies["MSFT"] = strategy;
            portfolio.MontecarloAnalysisDays = -1;
            portfolio.MontecarloAnalysisStdDevs = 1.5;
            strategy.Settings.MontecarloDays = 10;

            using (var form = new Form())
            {
                var panel = (Control)Activator.CreateInstance(PanelType, true);
                panel.Dock = DockStyle.Fill;
                form.Controls.Add(panel);
                form.Show();
                PanelType.GetMethod("SetPortfolioData").Invoke(panel, new object[] { portfolio });

                var sliding = Field<CheckBoxX>(panel, "EnableCheckBox");
                var days = Field<IntegerInput>(panel, "IntegerInput");
                var devs = Field<beeUI.beeDoubleInput>(panel, "doubleInput_HistorialVolatilitySTDs");
                // The sliding period is ticked, so the day count is greyed out; the deviations are the portfolio's.
                Assert.True(sliding.Checked);
                Assert.False(days.Enabled);
                Assert.Equal(1.5, devs.Value);

                // The user unticks the sliding period, enters 30 days and 2.5 deviations, then OK.
                sliding.Checked = false;
                Assert.True(days.Enabled);
                days.Value = 30;
                devs.Value = 2.5;
                PanelType.GetMethod("ApplySettings").Invoke(panel, null);
            }

            Assert.Equal(30, portfolio.MontecarloAnalysisDays);
            Assert.Equal(2.5, portfolio.MontecarloAnalysisStdDevs);
            Assert.Equal(30, strategy.Settings.MontecarloDays);
            Assert.Equal(2.5, strategy.Settings.MontecarloStandardDeviations);
        }
    }
}
