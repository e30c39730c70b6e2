// Proxy members of IxroLio.Strategy.Controls.Views.ctlPayoff that ctlStrategy's volatility commands call
// and no file holds. Each calls the member of 061's ctlVolatility that its caller names (ctlStrategy.ViewProperties, .ViewCommands: the
// Volatility* method of the same name); where one proxy serves several callers, the key XOR picks the caller's member,
// as in frmPendingOrdersWarning.ResetVolatilityView beside them.
// SetControlName (below, for the settings panels' designer): the control's Name, as the designers set it in plain code.
using DataFeed;
using IxroLio.Volatility.Controls;
using System.Windows.Forms;

namespace IxroLio.Strategy.Controls.Views
{
    public partial class ctlPayoff
    {
        internal static void SetSkewSelection2(ctlVolatility view, OptionChainTradingClassExpirySelection selection, char key1, int key2)
        {
            view.SkewSelection2 = selection;
        }

        internal static OptionChainTradingClassExpirySelection GetSkewSelection(ctlVolatility view, char key1, char key2)
        {
            switch ((key1 ^ key2) - 29)
            {
                case 0:
                    return view.SkewByStrikeSelection1;
                case 1:
                    return view.SkewByStrikeSelection2;
                default:
                    return null;
            }
        }

        internal static PeriodicityPair GetVegaTimeFrame<T0>(T0 view, int key1, char key2) where T0 : ctlVolatility
        {
            return view.VegaInOutTimeFrame;
        }
    }
}

namespace IxroLio.Strategy.Controls.Views
{
    public partial class ctlPayoff
    {
        internal static void SetControlName<T0, T1>(T0 control, T1 name, int key1, int key2) where T0 : Control where T1 : class
        {
            control.Name = name as string;
        }
    }
}
