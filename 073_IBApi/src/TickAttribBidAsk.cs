using IBApi;


namespace IBApi
{
    /**
     * @class TickAttribBidAsk
     * @brief reports attributes of bid/ask data
     */
    public class TickAttribBidAsk
    {
		public bool BidPastLow { get; set; }

		public bool AskPastHigh { get; set; }

		public override string ToString()
		{
			// Example output: "BidPastLow: yes;AskPastHigh: no", a semicolon with no following
			// space.
			return "BidPastLow: " + (BidPastLow ? "yes;" : "no;") + "AskPastHigh: " + (AskPastHigh ? "yes" : "no");
		}
	}
}
