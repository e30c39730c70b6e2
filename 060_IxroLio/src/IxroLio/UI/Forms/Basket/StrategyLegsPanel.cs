// Key type the order ticket's (frmBuySell) string decoders are called with; the class is not in the source
// and its namespace is not pinned (put beside the ticket).
namespace IxroLio.UI.Forms.Basket
{
    internal sealed class StrategyLegsPanel
    {
    }
}
