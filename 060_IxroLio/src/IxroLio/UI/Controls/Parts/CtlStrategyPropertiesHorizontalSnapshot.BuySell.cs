// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyPropertiesHorizontalSnapshot
    {
        internal static bool IsInfiniteValue(double value, int key1, int key2)
        {
            return double.IsInfinity(value);
        }
    }
}
