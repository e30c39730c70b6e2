using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Options.FX
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class FXOptionCallWindowBarrierUpOut
    {
        // The book window's small chart shows the option's underlying, as 047's ctlChain sets it on the book it opens
        // for an option (SetMicroChartSymbol).
        internal static void SetChartSymbol<T0, T1>(T1 dom, T0 symbol, int key1, int key2) where T0 : SymbolSelection where T1 : FrmBaseDOM => dom.SetMicroChartSymbol(symbol);
        internal static void NextSequence(calneVo.ThreadSafeLong counter, int key1, char key2) => counter.Increment();
        internal static string GetProfitLossText(SymbolSelection symbol, double amount) => symbol != null ? symbol.GetPriceString(amount) : amount.ToString(CultureInfo.CurrentCulture);
    }
}
