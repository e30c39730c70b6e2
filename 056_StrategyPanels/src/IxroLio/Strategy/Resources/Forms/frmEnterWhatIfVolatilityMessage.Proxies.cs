// Proxy members of IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage that ctlStrategy's volatility commands call
// and no file holds. Each calls the member of 061's ctlVolatility that its caller names (ctlStrategy.ViewProperties: the
// Volatility* method or property of the same name); where one proxy serves several callers, the key XOR picks the
// caller's member, as in frmPendingOrdersWarning.ResetVolatilityView beside them.
// SetColumnSpan (below, for the settings panels' designer): the layout's own SetColumnSpan, as StrategySettingsPanel3.2's designer calls it.
using DataFeed;
using IxroLio.Volatility.Controls;
using System.Windows.Forms;

namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class frmEnterWhatIfVolatilityMessage
    {
        internal static void SetVolatilityDrawEnabled<T0>(T0 view, bool enabled, int key1, int key2) where T0 : ctlVolatility
        {
            view.DrawEnabled = enabled;
        }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class frmEnterWhatIfVolatilityMessage
    {
        internal static void SetColumnSpan<T0, T1>(T0 layout, T1 control, int span, int key1, int key2) where T0 : TableLayoutPanel where T1 : Control
        {
            layout.SetColumnSpan(control, span);
        }
    }
}
