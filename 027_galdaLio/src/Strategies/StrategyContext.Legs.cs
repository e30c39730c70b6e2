using System.Linq;
using galdaLio.Underlyings;

namespace galdaLio.Strategies
{
    // The members the legs grid (060 CtlStrategyMixedLegs) calls and no file holds.
    public partial class StrategyContext
    {
        /// <summary>
        /// True while the legs are being changed together; the legs grid then leaves its row order alone. Nothing in the
        /// tree sets it yet.
        /// </summary>
        public bool IsUpdating { get; set; }

        /// <summary>
        /// The security the FUTURE moneyness mode prices from: the main underlying's user-defined underlying (what
        /// Underlying's FUTURE case reads), null when there is none.
        /// </summary>
        public Underlying ReferenceFuture => MainUnderlying?.UserDefinedMainUnderlying;

        /// <summary>
        /// The main underlying's unexpired future with the nearest expiry, null when it has none. Written from its name;
        /// its one caller shows its Name in the title.
        /// </summary>
        public UnderlyingFuture NearestFuture => MainUnderlying?.Futures?.Where(f => f != null && !f.IsExpired).OrderBy(f => f.ExpiryDate).FirstOrDefault();
    }
}
