using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Portfolio
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class PortfolioSimulationParameters
    {
        internal static double GetSdkFieldValue<T0>(T0 field, int key1, int key2) where T0 : PrinoTec.EasyScript.TaSdkField => field.Value;
        internal static OptionChainElement GetOptionChainElement<T0, T1>(T0 chain, T1 tradingClass, DateTime expiry, double strike, OptionSeries series, int key1, int key2) where T0 : OptionChain => chain.GetElement((string)(object)tradingClass, expiry, strike, series);
        internal static void RunDelayed(int delay, Action action, int key1, char key2) => calneVo.DelayedActions.AddAction(delay, action);
        internal static void AddAction<T0>(int delay, T0 action, int key1, char key2) where T0 : Delegate => calneVo.DelayedActions.AddAction(delay, (Action)(object)action);
    }
}
