// More proxy members of IxroLio.Strategy.Resources.ctlGeneral that
// ctlStrategy and its pieces call and no file holds. The comparison flag's key 11 sets the crosshair its getter reads
// (StrategySettingsPanel.GetHasCrosshair beside it), 12 asks the view to reload after the trades were placed; the
// control dimension's key 5 is the height and 6 the width (StrategyPanel.Construction sizes heights and widths with them); the
// rest are the plain members of the same name.
using System;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Trades;
using IxroLio.Chain.Controls;
using IxroLio.Payoff.Controls;

namespace IxroLio.Strategy.Resources
{
    internal sealed partial class ctlGeneral
    {
        internal static TradeLimitPrice GetRequestPriceType(Trade trade, int key1, int key2)
        {
            return trade.RequestPriceType;
        }

        internal static void SetComparisonFlags<T0>(T0 comparison, bool value, int key1, char key2) where T0 : ctlComparison
        {
            switch (key1 ^ key2)
            {
                case 11:
                    comparison.HasCrosshair = value;
                    break;
                case 12:
                    comparison.NeedReload = value;
                    break;
            }
        }

        internal static int GetControlDimension<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            switch (key1 ^ key2)
            {
                case 5:
                    return control.Height;
                case 6:
                    return control.Width;
                default:
                    return 0;
            }
        }

        internal static double GetDoubleValue(object value, int key1, int key2)
        {
            return Convert.ToDouble(value);
        }

        internal static void SetChartCrosshair<T0>(T0 charts, bool value, int key1, char key2) where T0 : ctlChartsCompound
        {
            charts.HasCrosshair = value;
        }

        // StrategyPanel.Construction's chain setup calls this twice, as the plain twin StrategyPartControl.2 sets its first two
        // members: key XOR 60 the book (false), 61 editing (true).
        internal static void SetChainFlags(ctlChain chain, bool value, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 60:
                    chain.BookAvailable = value;
                    break;
                case 61:
                    chain.CanEdit = value;
                    break;
            }
        }

        internal static void SuspendSimpleChain(CtlSimpleChain chain, int key1, int key2)
        {
            chain.SuspendChain();
        }
    }
}
