// The nested type the basket grid's limit-price header (ctlBasket.cs) names as
// its decoder's type key; no file holds it and nothing else uses it, so it is an empty class (the header text is encoded, not in the source).
namespace IxroLio.Strategy.Controls.Equity
{
    partial class ctlEquityChart
    {
        internal sealed class EquityAccumulator
        {
        }
    }
}
