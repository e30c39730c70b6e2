using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio.Payoff.Forms
{
    // The payoff template dialog's primary and secondary line panels: frmPayoffTemplateSettings.Designer.cs creates them
    // and no file holds a class of these names. Which panel of the tree they are is not pinned (candidates:
    // Support.ColorSettingsControl and ColorSettingsPanels.ColorSettingsPanel; no file says which is which), so these
    // bodies are not pinned by any caller: written as the least the dialog needs. They show and edit nothing, and
    // applying them writes nothing and does not stop the dialog's other panels from being applied.
    public class ctlPrimaryLineSettings : System.Windows.Forms.UserControl, IFrm
    {
        public void DisplaySettings(StrategyContext context, PayoffChartTemplate template, PortfolioViewHistoryDataSettings historySettings)
        {
        }

        public bool ApplySettings(StrategyContext context, PayoffChartTemplate template, PortfolioViewHistoryDataSettings historySettings)
        {
            return true;
        }
    }

    public class ctlSecondaryLineSettings : System.Windows.Forms.UserControl, IFrm
    {
        public void DisplaySettings(StrategyContext context, PayoffChartTemplate template, PortfolioViewHistoryDataSettings historySettings)
        {
        }

        public bool ApplySettings(StrategyContext context, PayoffChartTemplate template, PortfolioViewHistoryDataSettings historySettings)
        {
            return true;
        }
    }
}
