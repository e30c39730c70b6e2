// Proxy members its pieces call and no file holds, in the
// classes the calls name, each pinned by a twin: FormatCurrency (ctlStrategy.Notifications, StrategySummaryControl,
// frmFullAutoOrderNotification) formats an amount with a currency symbol, as the same proxy of 027, 039 and 050
// (calneVo.Extensions.ToCurrencyString); GetOptionChain/GetOptionsChain (StrategyPartControl.3, PositionImportControl,
// PositionImportControl.4, StrategyPanel3, StrategyPanel3.4) read the underlying's OptionsChain, as the built
// SecurityBasketControl.GetOptionChain of this part and 047's GetOptionsChain; TradesPanel.ApplyChainData
// (StrategyPartControl.3) hands the chain its underlying and option chain, as its twins PositionImportControl.3 and
// StrategyPanel3.3 do at the same place (ctlChain.SetChainData, forced); ctlTrades_it.Redraw (StrategyPartControl.3's
// RedrawChain) is the chain's FullRedraw, as its twin PositionImportControl.3's RedrawChain; ctlPayoff.GetChainSettings
// (StrategyPartControl.3) and ctlTrades_it.GetChainViewSettings (StrategyPanel3) read the strategy's ChainViewSettings,
// as PositionImportControl.3's filter setters at the same place and the built SecurityBasketControl.GetChainViewSettings;
// frmEnterWhatIfVolatilityMessage_it.GetMainUnderlying (StrategyPanel3) the strategy's MainUnderlying, as the built
// SecurityBasketControl.GetMainUnderlying; TradesPanel.GetNumStrikes (StrategyPartControl) and StrategyHelpers'
// StrategyPanel.GetNumStrikes (StrategyPanel3) the view settings' NumStrikes, as the built
// frmPendingOrdersWarning.GetNumStrikes; StrategySettingsPanel2.GetSymbolSelection and ctlBasket.GetSelectionSymbol
// (StrategyPartControl.3's CreateOption) the security's Symbol and its Symbol text, as its twins
// PositionImportControl.3 and StrategyPanel3.3 (o.Symbol, o.Symbol.Symbol). The trailing keys are obfuscation.
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class ctlStrategySettingsPriceFilters
    {
        internal static string FormatCurrency(double value, string currency, int key1, char key2)
        {
            return calneVo.Extensions.ToCurrencyString(value, currency);
        }
    }
}

namespace IxroLio.Strategy.Controls.Views
{
    public partial class ctlPayoff
    {
        internal static OptionChain GetOptionChain<T0>(T0 underlying, char key1, int key2) where T0 : Underlying
        {
            return underlying.OptionsChain;
        }

        internal static ChainViewSettings GetChainSettings<T0>(T0 strategy, char key1, char key2) where T0 : StrategyContext
        {
            return strategy.ChainViewSettings;
        }
    }
}

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket
    {
        internal static string GetSelectionSymbol<T0>(T0 selection, int key1, char key2) where T0 : SymbolSelection
        {
            return selection.Symbol;
        }
    }
}

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel2
    {
        internal static SymbolSelection GetSymbolSelection<T0>(T0 security, int key1, char key2) where T0 : galdaLio.Security
        {
            return security.Symbol;
        }
    }

    internal static partial class TradesPanel
    {
        internal static int GetNumStrikes<T0>(T0 settings, int key1, int key2) where T0 : ChainViewSettings
        {
            return settings.NumStrikes;
        }

        internal static void ApplyChainData<T0, T1, T2>(T0 chain, T1 underlying, T2 optionChain, bool forced, int key1, char key2)
            where T0 : IxroLio.Chain.Controls.ctlChain where T1 : Underlying where T2 : OptionChain
        {
            chain.SetChainData(underlying, optionChain, forced);
        }
    }

    internal static partial class ChainLayoutHelper
    {
        internal static OptionChain GetOptionChain(Underlying underlying)
        {
            return underlying.OptionsChain;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlTrades_it
    {
        internal static void Redraw<T0>(T0 chain, int key1, int key2) where T0 : IxroLio.Chain.Controls.ctlChain
        {
            chain.FullRedraw();
        }

        internal static ChainViewSettings GetChainViewSettings<T0>(T0 strategy, char key1, int key2) where T0 : StrategyContext
        {
            return strategy.ChainViewSettings;
        }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class frmEnterWhatIfVolatilityMessage_it
    {
        internal static Underlying GetMainUnderlying<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext
        {
            return strategy.MainUnderlying;
        }
    }
}

namespace StrategyHelpers
{
    internal static partial class StrategyPanel
    {
        internal static int GetNumStrikes<T0>(T0 settings, int key1, int key2) where T0 : ChainViewSettings
        {
            return settings.NumStrikes;
        }
    }

    internal sealed partial class WhatIfVolatilityDialog
    {
        internal static OptionChain GetOptionsChain<T0>(T0 underlying, int key1, char key2) where T0 : Underlying
        {
            return underlying.OptionsChain;
        }
    }
}
