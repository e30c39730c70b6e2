using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using galdaLio.Strategies;
using Xunit;

namespace Tests.PayoffGreeksColours
{
    /// <summary>Job of 052: the payoff template's Greeks colour panel shows a strategy's template colours and writes the edits back.</summary>
    public class PayoffGreeksSettingsTests
    {
        // Support.PayoffSettingsPanel is internal to 052; it is reached as frmPayoffTemplateSettings reaches it, through its view methods.
        private static readonly Type PanelType = Assembly.Load("052_IxroLio").GetType("Support.PayoffSettingsPanel", true);

        private static object Call(Control panel, string name, StrategyContext sc, PayoffChartTemplate t)
            => PanelType.GetMethod(name).Invoke(panel, new object[] { sc, t, null });

        [Fact]
        public void ShownColoursAreAppliedBackToTheTemplate()
        {
            var shown = new PayoffChartTemplate { GreeksGammaColor = Color.Orange, GreeksDeltaColor = Color.SteelBlue, GreeksVegaColor = Color.SeaGreen, GreeksRhoColor = Color.Purple, GreeksNegativeNumbersColor = Color.Red };
            using (var panel = (Control)Activator.CreateInstance(PanelType, true))
            {
                var strategy = new StrategyContext();
                Call(panel, "DisplaySettings", strategy, shown);
                var edited = new PayoffChartTemplate();
                Assert.Equal(true, Call(panel, "ApplySettings", strategy, edited));
                Assert.Equal(new[] { Color.Orange, Color.SteelBlue, Color.SeaGreen, Color.Purple, Color.Red },
                    new[] { edited.GreeksGammaColor, edited.GreeksDeltaColor, edited.GreeksVegaColor, edited.GreeksRhoColor, edited.GreeksNegativeNumbersColor });
                // Without a strategy nothing is applied and the template keeps its colours.
                var untouched = new PayoffChartTemplate();
                var before = untouched.GreeksDeltaColor;
                Assert.Equal(false, Call(panel, "ApplySettings", null, untouched));
                Assert.Equal(before, untouched.GreeksDeltaColor);
            }
        }
    }
}
