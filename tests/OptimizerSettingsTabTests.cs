using System.Collections.Generic;
using System.Drawing;
using Charting;
using Xunit;

namespace Tests.OptimizerSettingsTab
{
    /// <summary>The optimizer settings tab of the line-study settings dialog (008_Charting).</summary>
    public class OptimizerSettingsTabTests
    {
        [Fact]
        public void OptimizerSettingsTab_RestoresFiveSavedValuesAndCollectsThemBack_IgnoresOtherLengths()
        {
            var saved = new List<double> { 2, 1, 0, 1, 0 };
            using (var panel = new OptimizerSettingsPanel(Color.Red, 1, 1, false, null, null, true, saved))
            {
                panel.CollectValues();
                Assert.Equal(saved, panel.SettingValues);
            }
            // Only a list of exactly five values is restored; four leave every box unchecked.
            using (var panel = new OptimizerSettingsPanel(Color.Red, 1, 1, false, null, null, true, new List<double> { 2, 1, 1, 1 }))
            {
                panel.CollectValues();
                Assert.Equal(new List<double> { panel.SettingValues[0], 0, 0, 0, 0 }, panel.SettingValues);
            }
        }
    }
}
