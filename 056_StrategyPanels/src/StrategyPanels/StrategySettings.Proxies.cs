// Out with them: the proxies they call and no file holds, each the
// plain member its twin reads or its name says: two ids compared as 010's GuidEquals, the order's side as 009's StrategySettingsForm.GetOrderSide, the feed's
// order id string as 039's GetOrderId, the order's ID as 040's GetOrderId, the trade's DataFeedOrderID (the id a trade
// keeps of its feed order); the settings' MarketSessionTimesMode and AutoFinalizeIntervalMinutes beside the
// SetMarketSessionMode and ApplyStrategySettings proxies; the panel's two boxes, each read on load and written on apply
// (AvoidStopAndReverseOrders; the auto-finalize box, whose interval input it enables: AutoFinalizePaperTrading, as the twins
// PositionImportControl.8 and StrategyPartControl.9 set it and the interval); a control's Enabled, which PriceFilterDialog.IsControlUsable
// reads back; a limit price type's text as Trade's GetLimitPriceText gives it; the context's ProfitLossMode; a combo's DropDownWidth; the interval input's range. The trailing keys are
// obfuscation and are ignored where no switch reads them.
using System;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Trades;

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class frmStrategySettings
    {
        internal static Side GetOrderSide<T0>(T0 order, char key1, char key2) where T0 : RealMarketOrder
        {
            return order.RequestSide;
        }

        internal static int GetDropDownWidth<T0>(T0 combo, int key1, char key2) where T0 : ComboBox
        {
            return combo.DropDownWidth;
        }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    internal sealed partial class frmStrategySettings
    {
        internal static StrategyMarketSessionTimesMode GetMarketSessionTimesMode<T0>(T0 settings, char key1, char key2) where T0 : StrategySettings
        {
            return settings.MarketSessionTimesMode;
        }

        internal static void SetAutoFinalizeInterval<T0>(T0 settings, int minutes, char key1, int key2) where T0 : StrategySettings
        {
            settings.AutoFinalizeIntervalMinutes = minutes;
        }
    }
}

namespace IxroLio.Strategy.Forms.Strategy
{
    internal partial class FrmAccountMismatch
    {
        internal static void SetProfitLossMode<T0>(T0 context, ProfitLossPrice mode, int key1, int key2) where T0 : StrategyContext
        {
            context.ProfitLossMode = mode;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlStrategyLegs
    {
        internal static string TradeLimitPriceText(TradeLimitPrice priceType, int key1, char key2)
        {
            return Trade.TradeLimitPriceString(priceType);
        }
    }
}

namespace IxroLio.Strategy.Properties
{
    internal partial class Resources
    {
        internal static bool AvoidsStopAndReverse<T0>(T0 settings, int key1, int key2) where T0 : StrategySettings
        {
            return settings.AvoidStopAndReverseOrders;
        }
    }
}

namespace IxroLio.Strategy.Controls.Views
{
    public partial class ctlPayoff
    {
        internal static Guid GetOrderId<T0>(T0 order, int key1, int key2) where T0 : RealMarketOrder
        {
            return order.ID;
        }

        internal static void SetEnabledState<T0>(T0 control, bool enabled, int key1, int key2) where T0 : Control
        {
            control.Enabled = enabled;
        }
    }
}

namespace StrategyPanels
{
    internal sealed partial class BasketStrategyControl
    {
        internal static string GetOrderId<T0>(T0 order, int key1, char key2) where T0 : SingleRealMarketOrder
        {
            return order.OrderID;
        }
    }

    internal sealed partial class SecurityBasketControl
    {
        internal static void ApplyStrategyFlags<T0>(T0 settings, bool avoidStopAndReverse, char key1, char key2) where T0 : StrategySettings
        {
            settings.AvoidStopAndReverseOrders = avoidStopAndReverse;
        }
    }

    internal sealed partial class StrategySummaryControl
    {
        internal static bool GetAutoFinalize<T0>(T0 settings, char key1, int key2) where T0 : StrategySettings
        {
            return settings.AutoFinalizePaperTrading;
        }
    }

    internal sealed partial class StrategyParametersForm
    {
        internal static void SetStrategyFlags<T0>(T0 settings, bool autoFinalize, int key1, char key2) where T0 : StrategySettings
        {
            settings.AutoFinalizePaperTrading = autoFinalize;
        }
    }

    internal sealed partial class FuturesOptionsWarningForm
    {
        // Key-switched designer step: StrategySettingsPanel2.InitializeComponent sets the interval input's range with it, 60 then 1, so the
        // keys XOR 113 give the maximum and 112 the minimum (MaxValue before MinValue, the designer's order).
        internal static void SetIntegerRange<T0>(T0 input, int value, int key1, int key2) where T0 : DevComponents.Editors.IntegerInput
        {
            switch (key1 ^ key2)
            {
                case 113:
                    input.MaxValue = value;
                    break;
                case 112:
                    input.MinValue = value;
                    break;
            }
        }
    }

    internal sealed partial class ExposureGridControl
    {
        internal static bool GuidEquals(Guid first, Guid second, char key1, int key2)
        {
            return first == second;
        }
    }

    internal sealed partial class PriceFilterDialog
    {
        internal static Guid GetTradeOrderId<T0>(T0 trade, char key1, int key2) where T0 : Trade
        {
            return trade.DataFeedOrderID;
        }
    }
}
