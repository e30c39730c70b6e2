// The proxy members its position import (StrategyPanel3.8) calls and
// no file holds, in the classes the calls name. Each does what the plain twin line of the same import step does in
// PositionImportControl.9 (and what the twin proxy of StrategyPanel.ImportContext does where one is written): clear the security's
// trades, place the trade in paper trading, set its completion reason, fill time and underlying net price, unhide the
// option made from the chain element, switch the copied calculator off and on, give it the trade's underlying net
// price, solve the implied volatility from the fill price and hand on the trade's greeks quotation (twins
// EnterVolatilityForm.CalculateImpliedVolatility, BasketStrategyControl.GetOptionQuotation). The trailing keys are
// obfuscation and are ignored.
using System;
using elbeRen;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using beeTheoreticals;

namespace StrategyHelpers
{
    internal sealed partial class WhatIfVolatilityDialog
    {
        internal static void SetCompletionReason<T0>(T0 trade, OrderCompletionReason reason, int key1, int key2) where T0 : Trade
        {
            trade.CompletionReason = reason;
        }

        internal static DateTime GetFilledDate<T0>(T0 trade, int key1, char key2) where T0 : Trade
        {
            return trade.FilledDateTime;
        }

        internal static double CalculateImpliedVolatility<T0>(T0 calc, double targetPrice, bool autoSet, int precision, double minVolatility, double maxVolatility, double underlyingVolatility, char key1, int key2) where T0 : OptionCalc
        {
            return calc.CalculateVolatility(targetPrice, autoSet, precision, minVolatility, maxVolatility, underlyingVolatility);
        }
    }

    internal sealed partial class StrategyEntryForm
    {
        internal static void SetOptionHidden<T0>(T0 option, bool value, int key1, int key2) where T0 : Option
        {
            option.Hidden = value;
        }
    }
}

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel
    {
        internal static double GetTradeAmount<T0>(T0 trade, int key1, int key2) where T0 : Trade
        {
            return trade.UnderlyingNetPrice;
        }

        internal static TheoreticalQuotation GetOptionQuotation<T0>(T0 trade, int key1, int key2) where T0 : Trade
        {
            return trade.OptionGreeks;
        }
    }
}

namespace IxroLio.Strategy.Forms.Basket
{
    internal sealed partial class frmLoadFromPortfolio
    {
        internal static bool PlacePaperTrade<T0>(T0 trade, char key1, int key2) where T0 : Trade
        {
            return trade.PlacePaperTrading();
        }

        internal static void SetUnderlyingNetPrice<T0>(T0 trade, double price, int key1, int key2) where T0 : Trade
        {
            trade.UnderlyingNetPrice = price;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlStrategy
    {
        internal static double GetFilledPrice<T0>(T0 trade, char key1, int key2) where T0 : Trade
        {
            return trade.GetFilledPrice();
        }
    }

    internal static partial class ctlTrades_it
    {
        internal static object CreateOptionSecurity<T0, T1, T2>(T0 strategy, T2 underlying, T1 element, bool autoStartRealTime, bool hidden, int key1, char key2) where T0 : StrategyContext where T1 : OptionChainElement where T2 : Underlying
        {
            return strategy.CreateOption(underlying, element, autoStartRealTime, hidden);
        }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    internal sealed partial class frmLoadFromPortfolio
    {
        internal static void ClearTradeList<T0>(T0 trades, int key1, int key2) where T0 : TradeList
        {
            trades.Clear();
        }
    }

    internal static partial class frmEnterWhatIfVolatilityMessage
    {
        internal static void SetFilledDateTime<T0>(T0 trade, DateTime value, int key1, int key2) where T0 : Trade
        {
            trade.FilledDateTime = value;
        }
    }

    internal static partial class FrmFutureOptionWarning
    {
        internal static void SetCalcEnabled<T0>(T0 calc, bool value, int key1, int key2) where T0 : OptionCalc
        {
            calc.CalcEnabled = value;
        }
    }

    internal sealed partial class frmPendingOrdersWarning
    {
        internal static void SetCalcUnderlyingPrice<T0>(T0 calc, double value, int key1, char key2) where T0 : OptionCalc
        {
            calc.UnderlyingPrice = value;
        }
    }
}
