using System;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using Xunit;

namespace Tests.PortfolioMonteCarloSettings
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

        [Fact]
        public void OkSkipsAStrategyWithoutSettingsAndStillUpdatesTheNextOne()
        {
            // Two strategies; the first ("A") has no settings object, the second ("B") has its own 10 days.
            var portfolio = new PortfolioData();
            var bare = new StrategyContext { Name = "Bare" };
            var strategy = new StrategyContext { Name = "Tech" };
            portfolio.Strategies["A"] = bare;
            portfolio.Strategies["B"] = strategy;
            strategy.Settings.MontecarloDays = 10;
            ClearSettings(bare);
            Assert.Null(bare.Settings);

            using (var form = new Form())
            {
                var panel = (Control)Activator.CreateInstance(PanelType, true);
                panel.Dock = DockStyle.Fill;
                form.Controls.Add(panel);
                form.Show();
                PanelType.GetMethod("SetPortfolioData").Invoke(panel, new object[] { portfolio });

                Field<CheckBoxX>(panel, "EnableCheckBox").Checked = false;
                Field<IntegerInput>(panel, "IntegerInput").Value = 30;
                PanelType.GetMethod("ApplySettings").Invoke(panel, null);
            }

            Assert.Equal(30, strategy.Settings.MontecarloDays);
        }

        /// <summary>The portfolio's deviations (stock and ETF) are the ones its calculation hands to each of its strategies.</summary>
        [Fact]
        public void CalculationHandsThePortfolioDeviationsToItsStrategies()
        {
            var portfolio = new PortfolioData();
            var strategy = new StrategyContext { Name = "Tech" };
            portfolio.Strategies["MSFT"] = strategy;
            portfolio.MontecarloAnalysisStdDevs = 1.5;
            portfolio.MontecarloAnalysisETFStdDevs = 2.5;

            portfolio.Calculate(DateTime.Today);

            Assert.Equal(1.5, strategy.Settings.MontecarloStandardDeviations);
            Assert.Equal(2.5, strategy.Settings.MontecarloETFStandardDeviations);
        }

        // StrategyContext.Settings has no public setter; the value it reads is cleared by reflection.
        private static void ClearSettings(StrategyContext strategy)
        {
            const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var setter = typeof(StrategyContext).GetProperty("Settings", Any).GetSetMethod(true);
            if (setter != null)
            {
                setter.Invoke(strategy, new object[] { null });
                return;
            }
            for (var type = typeof(StrategyContext); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(Any | BindingFlags.DeclaredOnly))
                {
                    object holder = field.GetValue(strategy);
                    if (field.FieldType.IsValueType || holder == null)
                        continue;
                    var inner = field.FieldType.GetProperty("StrategySettings", Any);
                    if (inner != null && inner.GetSetMethod(true) != null)
                    {
                        inner.GetSetMethod(true).Invoke(holder, new object[] { null });
                        return;
                    }
                    var innerField = field.FieldType.GetField("StrategySettings", Any) ?? field.FieldType.GetField("strategySettings", Any);
                    if (innerField != null)
                    {
                        innerField.SetValue(holder, null);
                        return;
                    }
                }
            }
        }
    }
}
