/*
 * Holds a bid and an ask and derives their midpoint and the spread between them.
 */
namespace elbeRen.FX
{
    public class BidAskQuote
    {
        public double Ask;
        public double Bid;

        public double Mid
        {
            get { return (this.Bid + Ask) * 0.5; }
        }

        public double Spread
        {
            get { return Ask - this.Bid; }
        }
    }
}
