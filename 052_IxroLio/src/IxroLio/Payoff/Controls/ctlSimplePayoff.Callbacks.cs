// Piece of ctlSimplePayoff.Callbacks (the lambda holder): its single instance and the delegate caches its own
// ProcessPendingEntries fills on first use (IxroLio.Payoff.Controls.ctlSimplePayoff.cs); no file held them.
using System;
using System.Collections.Generic;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlSimplePayoff
    {
        private sealed partial class Callbacks
        {
            internal static readonly Callbacks Instance = new Callbacks();
            internal static Func<KeyValuePair<ctlSimplePayoff, int>, int> DescendingKeySelector;
            internal static Func<ctlSimplePayoff, int, int> AddIncrement;
            internal static Func<ctlSimplePayoff, int, int> AddOrUpdateIncrement;
        }
    }
}
