// Underlying.ResetUnderlyingAndOptionsStatus, which ctlStrategy.Redraw calls on a new
// underlying before its strategy adds it, and no file holds. The underlying's own reset member is ResetOptionsPrices
// (its options' prices and greeks are zeroed so they are evaluated anew); no file settles more, so that is the body.
namespace galdaLio.Underlyings
{
    public partial class Underlying
    {
        public void ResetUnderlyingAndOptionsStatus(bool resetOptions)
        {
            if (resetOptions)
                ResetOptionsPrices();
        }
    }
}
