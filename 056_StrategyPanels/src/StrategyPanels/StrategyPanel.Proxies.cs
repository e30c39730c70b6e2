// Proxies StrategyPanel.cs and StrategyPanel.ChainSettings/.ImportContext call
// and no file holds, in the classes the calls name, each as the plain twin lines of PositionImportControl: the strike
// count clamped to 33 and raised to 5 (PositionImportControl.cs, Math.Min/Math.Max), the option's pending trades
// cleared before its traded quantity is read and the zero test on the gap (PositionImportControl.3,
// RemoveAllPendingTrades, Trades.Quantity, Math.Abs; PositionImportControl.9 for the volatility test). The trailing
// keys are obfuscation and are ignored.
using System;
using galdaLio.Trades;

namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class frmEnterWhatIfVolatilityMessage
    {
        internal static int PickSmaller(int value, int limit, char key1, char key2)
        {
            return Math.Min(value, limit);
        }
    }
}

namespace IxroLio.Strategy.Controls.Equity
{
    internal static partial class ctlEquityChart
    {
        internal static int PickLarger(int value, int limit, int key1, char key2)
        {
            return Math.Max(value, limit);
        }
    }
}

namespace StrategyPanels
{
    internal sealed partial class FuturesOptionsWarningForm
    {
        internal static double AbsoluteValue(double value, int key1, int key2)
        {
            return Math.Abs(value);
        }

        internal static void RemovePendingTrades(TradeList trades, int key1, char key2)
        {
            trades.RemoveAllPendingTrades();
        }
    }
}

namespace IxroLio.Strategy.Forms.Securities
{
    public partial class FrmAddOTCVanilla
    {
        internal static double GetTradeQuantity(TradeList trades, int key1, char key2)
        {
            return trades.Quantity;
        }
    }
}
