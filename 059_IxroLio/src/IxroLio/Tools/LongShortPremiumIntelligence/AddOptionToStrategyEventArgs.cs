// AddOptionToStrategyEventArgs: no file of the part holds the class. Here is the proxy the skew calculator calls (the
// trailing arguments are obfuscation); the event's own members are in AddOptionToStrategyEventArgs.Missing.cs.
using System;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class AddOptionToStrategyEventArgs : EventArgs
    {
        internal static bool IsContextDisposed<T0>(T0 context, char key1, int key2) where T0 : galdaLio.Strategies.StrategyContext
        {
            return context.IsDisposed;
        }
    }
}
