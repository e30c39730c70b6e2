// The fill 053's GallalorImport.Portfolio gives an imported trade after placing
// it as paper trading, which no file holds: SetFilled marks the trade filled with the reason given (as PlacePaperTrading
// does with its own), AverageFillPrice is the trade's filled price.
namespace galdaLio.Trades
{
    public partial class Trade
    {
        public virtual void SetFilled(OrderCompletionReason reason)
        {
            CompletionReason2 = reason;
            SetOrderStatus(DataFeed.OrderStatus.Filled, true);
        }

        public virtual double AverageFillPrice { get => FilledPrice3; set => SetFilledPrice(value); }
    }
}
