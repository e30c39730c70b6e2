// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
using calneVo;

namespace IxroLio.UI.Resources
{
    internal static partial class ctlPortfolioHistoryDataChart
    {
        internal static int DecimalDigitsOf(double value, int key1, char key2)
        {
            return value.GetDecimalDigits();
        }
    }
}
