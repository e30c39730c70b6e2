// The proxy members the strategy layout steps of StrategyPanel3.6
// and PositionImportControl.6 call and no file holds, each as the twin StrategyPanel.StrategyLayout does at the same step: the data
// panel's legs grid (Legs) and trades grid (Trades) whose columns are read and set, the order manager's layout applied
// after its columns are set (NotifyLayoutChanged), the Iceberg logger of the catch. The trailing keys are obfuscation.
using IxroLio.Strategy.UI;
using IxroLio.UI.Controls.Parts;

namespace StrategyHelpers
{
    internal static partial class SecurityPickerDialog
    {
        internal static CtlStrategyMixedLegs GetMixedLegs<T0>(T0 dataPanel, char key1, int key2) where T0 : CtlStrategyDataCompound
        {
            return dataPanel.Legs;
        }
    }

    // a proxy holder no file holds (StrategyPanel3.2 also names it in a hidden-string call)
    internal static partial class Host
    {
        internal static void RefreshControl<T0>(T0 dataPanel, char key1, char key2) where T0 : CtlStrategyDataCompound
        {
            dataPanel.NotifyLayoutChanged();
        }
    }
}

namespace IxroLio.Strategy.Forms.Securities
{
    public partial class FrmAddOTCVanilla
    {
        internal static CtlStrategyTrades GetTradesControl<T0>(T0 dataPanel, int key1, int key2) where T0 : CtlStrategyDataCompound
        {
            return dataPanel.Trades;
        }
    }
}

namespace IxroLio.Strategy.Forms.Strategy
{
    internal partial class FrmAccountMismatch
    {
        internal static zalneBex.Logger GetLogger(char key1, int key2)
        {
            return zalneBex.Logger.Iceberg;
        }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    internal sealed partial class frmLoadFromPortfolio
    {
        internal static CtlStrategyTrades GetTradesControl<T0>(T0 dataPanel, char key1, char key2) where T0 : CtlStrategyDataCompound
        {
            return dataPanel.Trades;
        }
    }
}

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static void RefreshOrderManager<T0>(T0 dataPanel, char key1, char key2) where T0 : CtlStrategyDataCompound
        {
            dataPanel.NotifyLayoutChanged();
        }
    }
}
