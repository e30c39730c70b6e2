// Proxy members of IxroLio.Strategy.Classes.ImportPosition that ctlStrategy's volatility commands call
// and no file holds. Each calls the member of 061's ctlVolatility that its caller names (ctlStrategy.ViewProperties: the
// Volatility* method or property of the same name); where one proxy serves several callers, the key XOR picks the
// caller's member, as in frmPendingOrdersWarning.ResetVolatilityView beside them. AddStatusMessageHandler (below,
// ctlStrategy.ViewBuilding) hooks the workflow list's status messages, as FrmAccountMismatch.AddPaletteItemHandler its palette.
using DataFeed;
using IxroLio.Volatility.Controls;

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static void SetVegaTimeFrame<T0, T1>(T0 view, T1 timeFrame, int key1, int key2) where T0 : ctlVolatility where T1 : PeriodicityPair
        {
            view.VegaInOutTimeFrame = timeFrame;
        }
    }
}

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static void AddStatusMessageHandler<T0, T1>(T1 list, T0 handler, int key1, int key2) where T0 : class where T1 : IxroLio.Workflow.Designer.ctlWorkflowList
        {
            list.OnStatusMessage += handler as IxroLio.Workflow.Designer.OnStatusMessageDelegate;
        }
    }
}
