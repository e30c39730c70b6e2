// Proxy members of IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch that ctlStrategy's volatility commands call
// and no file holds. Each calls the member of 061's ctlVolatility that its caller names (ctlStrategy.ViewCommands: the
// Volatility* method or property of the same name); where one proxy serves several callers, the key XOR picks the
// caller's member, as in frmPendingOrdersWarning.ResetVolatilityView beside them.
using DataFeed;
using IxroLio.Volatility.Controls;

namespace IxroLio.Strategy.Forms.Strategy
{
    internal partial class FrmAccountMismatch
    {
        internal static int GetSkewStrikeCount(ctlVolatility view, int key1, char key2)
        {
            return view.SkewByStrikeNumStrikes;
        }
    }
}
