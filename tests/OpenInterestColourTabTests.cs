using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using galdaLio.Strategies;
using Xunit;

namespace Tests.OpenInterestColourTab
{
    /// <summary>Job of 052: the payoff template's DPD/OI colour tab shows a strategy template's open-interest colours and writes the edits back.</summary>
    public class OpenInterestColourTabTests
    {
        // ColorSettingsPanels.ColorSettingsPanel is internal to 052; it is reached as the template settings form reaches it, through its view methods.
        private static readonly Type PanelType = Assembly.Load("052_IxroLio").GetType("ColorSettingsPanels.ColorSettingsPanel", true);

        private static object Call(Control panel, string name, StrategyContext sc, PayoffChartTemplate t)
            => PanelType.GetMethod(name).Invoke(panel, new object[] { sc, t, null });

        private static Color[] Colours(PayoffChartTemplate t)
            => new[] { t.Perc_OI_SamePriceCallColor, t.Perc_OI_SamePricePutColor, t.Crossed_DPD_OI_CallColor, t.Crossed_DPD_OI_PutColor };

        [Fact]
        public void ShownColoursAreAppliedBackToTheTemplate()
        {
            var shown = new PayoffChartTemplate { Perc_OI_SamePriceCallColor = Color.Gold, Perc_OI_SamePricePutColor = Color.Crimson, Crossed_DPD_OI_CallColor = Color.Navy, Crossed_DPD_OI_PutColor = Color.DarkOrange };
            using (var form = new Form())
            using (var panel = (Control)Activator.CreateInstance(PanelType, true))
            {
                form.Controls.Add(panel);
                var strategy = new StrategyContext();
                Call(panel, "DisplaySettings", strategy, shown);
                var edited = new PayoffChartTemplate();
                Assert.Equal(true, Call(panel, "ApplySettings", strategy, edited));
                Assert.Equal(new[] { Color.Gold, Color.Crimson, Color.Navy, Color.DarkOrange }, Colours(edited));
                // Without a strategy nothing is applied and the template keeps its colours.
                var untouched = new PayoffChartTemplate();
                var before = Colours(untouched);
                Assert.Equal(false, Call(panel, "ApplySettings", null, untouched));
                Assert.Equal(before, Colours(untouched));
            }
        }
    }
}
