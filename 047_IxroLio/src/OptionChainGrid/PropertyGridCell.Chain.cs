// Proxies the simple chain (ChainGridPanel, OptionChainRow) calls, pinned by their names and call sites.
using System;
using DataFeed;
using elbeRen;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace OptionChainGrid
{
    internal sealed partial class PropertyGridCell
    {
        internal static string GetAppDataPath(char key, char salt)
        {
            return calneVo.UserFolders.AppData;
        }

        internal static object CreateUnderlyingOption<T0, T1, T2>(T2 context, T0 underlying, T1 element, bool addToStrategy, bool hidden, int key, int salt) where T0 : Underlying where T1 : OptionChainElement where T2 : StrategyContext
        {
            return context.CreateOption(underlying, element, addToStrategy, hidden);
        }

        // The one call (a chain edit that changes nothing) hands the strategy and true; the flag the
        // other path of the same edit sets on the strategy is ImmediateRecalc.
        internal static void ApplyContextFlags(StrategyContext context, bool value, int key, int salt)
        {
            context.ImmediateRecalc = value;
        }

        // The calculator the chain row solves its volatility and greeks with: Black-Scholes for the
        // element's series, strike and expiry.
        internal static object ToOptionCalc<T0>(T0 element, char key, char salt) where T0 : OptionChainElement
        {
            OptionCalc calc = element.Series == OptionSeries.PUT ? new OptionCalcBlackScholesPut() : new OptionCalcBlackScholesCall();
            calc.CalcEnabled = false;
            calc.Strike = element.Strike;
            calc.ExpiryDate = element.Expiry;
            return calc;
        }

        // The header's price: with the symbol's price format, or with the given decimals.
        internal static string FormatPriceString<T0>(T0 symbol, double price, int decimals, bool withSign, char key, char salt) where T0 : SymbolSelection
        {
            return symbol.GetPriceString(price);
        }
    }
}
