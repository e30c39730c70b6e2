using calneVo;
using DataFeed;
using galdaLio.Underlyings;
using System;

namespace IxroLio.GammaExposure.Views;

// piece of CtlViewGammaExposure.DataProxies.cs: the chain proxies the gamma exposure calculator calls
public partial class CtlViewGammaExposure
{
    internal static double ReadDoubleValue<T0>(T0 value, int key1, char key2)
        where T0 : ThreadSafeDouble
    {
        return value.Value;
    }

    internal static OptionChain GetOptionsChain<T0>(T0 underlying, int key1, char key2)
        where T0 : Underlying
    {
        return underlying.OptionsChain;
    }

    internal static OptionChainElement GetChainElement<T0, T1>(T0 chain, T1 symbol, DateTime expiry,
        double strike, OptionSeries series, short key1, int key2)
        where T0 : OptionChain
        where T1 : class
    {
        // symbol is passed through "as string", so any non-string reference reaches GetElement as
        // null rather than throwing a cast exception.
        return chain.GetElement(symbol as string, expiry, strike, series);
    }
}
