namespace IxroLio.Hedging.SubViews
{
    public partial class ctlSubviewSettings
    {
        // Named only as a decoder token (typeof) by the hedging files; no file holds it.
        internal sealed class TradeEventState { }
    }
}
