// Written (no file of the source holds this control): the broker-costs tab of the strategy settings dialog
// (StrategySettingsDialog), from its calls: it is created with the strategy's broker costs and asked to apply its
// edits back. Its inputs are not in the source, so it shows nothing and the costs stay as they were given.
namespace miraFen
{
    public partial class ctlStrategySettingsBrokerCosts : System.Windows.Forms.UserControl
    {
        public ctlStrategySettingsBrokerCosts(calneVo.BrokerCosts brokerCosts, bool isEOD)
        {
        }

        public void ApplySettings()
        {
        }
    }
}
