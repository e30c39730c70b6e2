using System;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace App.OptionStrategyEditors
{
    // Proxy wrappers of this part that no file of the tree declares (the class itself is not in the source).
    internal sealed partial class SettlementGridControl
    {
        internal static object FindOptionForUnderlying<T0, T1, T2>(T1 strategy, T0 underlying, T2 tradingClass, OptionSeries series, double strike, DateTime expiry, int key1, int key2)
            where T0 : Underlying where T1 : StrategyContext where T2 : class
        {
            return strategy.FindOption(underlying, (string)(object)tradingClass, series, strike, expiry);
        }
    }
}
