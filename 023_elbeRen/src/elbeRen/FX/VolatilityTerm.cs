namespace elbeRen.FX
{
    /// <summary>
    /// One volatility term point, held as at-the-money, 25-delta risk reversal and 25-delta
    /// butterfly quotes, each created empty so fields are never null.
    /// </summary>
    public class VolatilityTerm
    {
        public BidAskQuote ATM = new BidAskQuote();
        public BidAskQuote RR25 = new BidAskQuote();
        public BidAskQuote BF25 = new BidAskQuote();

        /// <summary>Start and step of a price grid (PayoffData keeps its range in one).</summary>
        public struct ValuePair
        {
            public double XMin;
            public double Step;
        }
    }
}
