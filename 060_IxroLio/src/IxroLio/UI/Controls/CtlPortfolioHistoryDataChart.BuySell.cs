// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataChart
    {
        // As every ResolveCulture proxy of the tree (009, 024, 051): the invariant culture.
        internal static System.Globalization.CultureInfo ResolveCulture(char key1, char key2)
        {
            return System.Globalization.CultureInfo.InvariantCulture;
        }
    }
}
