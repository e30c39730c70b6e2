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
    public partial class FXOptionFendetixBlackScholesPut
    {
        internal static void CreateMessageDialog<T0, T1, T2>(T1 caption, T2 text, bool modal, T0 owner, int key1, int key2) where T0 : System.Windows.Forms.IWin32Window => beeUI.beeDialogs.ShowTaskMessage((string)(object)caption, (string)(object)text, modal, owner);
        internal static void CreateMessageDialog<T0, T1, T2>(T0 owner, T2 text, bool modal, object none, int key1, int key2) where T0 : System.Windows.Forms.IWin32Window => beeUI.beeDialogs.ShowTaskMessage(string.Empty, (string)(object)text, modal, owner);
        internal static double ComputeExtendedAverage(double average, double value, long period, int key1, int key2) => period > 0 ? average + (value - average) / period : value;
        internal static double ComputeExtendedAverage(double average, double value, long period, int key1, int key2, int key3) => period > 0 ? average + (value - average) / period : value;
        internal static string FormatSymbolPrice(SymbolSelection symbol, double price) => symbol != null ? symbol.GetPriceString(price) : price.ToString(CultureInfo.CurrentCulture);
        internal static void ApplyDelta<T0>(T0 quotation, double delta, char key1, int key2) where T0 : beeTheoreticals.TheoreticalQuotation => quotation.Delta = delta;
    }
}
