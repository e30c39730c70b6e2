// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
namespace IxroLio.UI.Forms.Portfolio
{
    public partial class frmPortfolioHistoryDataEditor
    {
        // (same as the one in the left-out frmPortfolioHistoryDataEditor.cs: drop this copy when that file comes in)
        internal static void SetAcceptNegatives<TBox>(TBox box, bool accept, int check1, char check2) where TBox : DataFeedUI.TextBoxPriceControl
        {
            box.AcceptNegatives = accept;
        }
    }
}
