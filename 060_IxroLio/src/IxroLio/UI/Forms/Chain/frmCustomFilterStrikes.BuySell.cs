// Key type the order ticket's (frmBuySell) string decoders are called with.
namespace IxroLio.UI.Forms.Chain
{
    public partial class frmCustomFilterStrikes
    {
        internal sealed class StrikeRange
        {
        }
    }
}
