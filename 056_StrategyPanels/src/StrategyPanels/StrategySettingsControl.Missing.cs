using System.Windows.Forms;
using galdaLio.Strategies;

namespace StrategyPanels
{
    // The options tab of the two strategy settings dialogs (frmStrategySettings.optionsSettings,
    // StrategySettingsForm.ctlStrategySettingsGeneral1: the tab shown in place of ctlStrategySettingsCurrencySimple),
    // a control no file holds; the same name holds the proxies its panels call. Written from its callers:
    // the strategy it shows and the step the dialogs run when they save. Its layout is in no file, so it has no
    // field to write back.
    internal sealed partial class StrategySettingsControl : UserControl
    {
        public StrategyContext Context { get; set; }

        public void InitializeBindings()
        {
        }
    }
}
