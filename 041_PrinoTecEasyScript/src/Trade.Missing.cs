// Not in the source: the trade's side under the name the chart's strategy panel calls it
// (BuyOrSell: Signal, which holds SignalType.BUY or SignalType.SELL).
namespace PrinoTec.EasyScript
{
    public partial class Trade
    {
        public SignalType BuyOrSell => Signal;
    }
}
