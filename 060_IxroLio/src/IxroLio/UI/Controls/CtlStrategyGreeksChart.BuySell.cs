// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
namespace IxroLio.UI.Controls
{
    public partial class CtlStrategyGreeksChart
    {
        // (same as the one in the left-out CtlStrategyGreeksChart.7.cs: drop this copy when that file comes in)
        internal static void ResetVisualControl<T0>(T0 control, char key1, char key2) where T0 : DevComponents.Editors.VisualControlBase
        {
            control.ResetInputPosition();
        }
    }
}
