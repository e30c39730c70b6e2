using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Strategies
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class StrategySettings
    {
        internal static double ComputeExponential(double value, int key1, int key2) => Math.Exp(value);

        // The "don't ask again" answer of the order confirmation dialog (Trade.DomOrders.cs passes it by ref).
        public bool SkipConfirmation;
    }
}
