using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace Loader
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class PayoffState
    {
        internal static DateTime GetExpiry<T0>(T0 selection, char key1, char key2) where T0 : OptionChainTradingClassExpirySelection => selection.Expiry;
    }
}
