// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataInfoPanel
    {
        internal static string JoinPathOrText<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : class where T1 : class
        {
            return string.Concat(first as string, second as string);
        }
    }
}
