// Members of StrategyContext that ctlStrategy.StrategyBinding uses when it binds and unbinds a
// strategy and no file holds. IsClosed reads the closed flag the context keeps (isClosed: set when a strategy is made,
// saved with it). OnFutOptTradingHoursMismatch is the event ctlStrategy subscribes its information message to; the
// check that would raise it is in no file, so nothing raises it.
using System;

namespace galdaLio.Strategies
{
    public partial class StrategyContext
    {
        private EventHandler futOptTradingHoursMismatchHandler;

        public bool IsClosed
        {
            get { return isClosed; }
        }

        public event EventHandler OnFutOptTradingHoursMismatch
        {
            add { AddEventHandler(ref futOptTradingHoursMismatchHandler, value); }
            remove { RemoveEventHandler(ref futOptTradingHoursMismatchHandler, value); }
        }
    }
}
