using System.Linq;
using System.Windows.Forms;
using galdaLio.Strategies;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Forms;
using Xunit;

namespace Tests.TriggerLevelsWindow
{
    /// <summary>061: the trigger-levels window (ctlStrategy opens it for a strategy) shows the strategy's setting to draw
    /// the levels on the payoff chart on its check button, and a click on the button writes it back to the payoff template.</summary>
    public class TriggerLevelsWindowTests
    {
        [Fact]
        public void TheCheckButtonTogglesTheStrategysTriggerLevelsOnThePayoffChart()
        {
            var strategy = new StrategyContext();
            strategy.PayoffTemplate.ShowTriggerLevels = true;
            using (var form = new FrmTriggerLevels(strategy))
            {
                form.Show();
                Application.DoEvents();
                var view = form.Controls.OfType<CtlPriceLevelsView>().Single();
                var button = view.Controls.OfType<DevComponents.DotNetBar.PanelEx>().Single()
                    .Controls.OfType<DevComponents.DotNetBar.ButtonX>().Single(b => b.Checked);

                button.PerformClick();

                Assert.False(strategy.PayoffTemplate.ShowTriggerLevels);
            }
        }
    }
}
