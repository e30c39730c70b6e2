using IBApi;

namespace IBApi
{
    /**
     * @class TickAttribLast
     * @brief reports attributes of last trade data
     */
    public class TickAttribLast
    {
        private bool pastLimit;
		public bool PastLimit { get { return pastLimit; }  set { pastLimit = value; } }

        public bool Unreported { get; set; }

        public override string ToString()
		{
			// Unlike the bid/ask summary, flags print as True or False, separated by a space.
			return "PastLimit: " + (PastLimit ? "True" : "False") + " Unreported: " + (Unreported ? "True" : "False");
		}
	};
}
