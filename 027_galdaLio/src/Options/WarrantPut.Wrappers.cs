using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Options
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class WarrantPut
    {
        internal static int ShowDialog<T0, T1, T2, T3, T4, T5>(T0 caption, T1 text, string[] buttons, T5 owner, T2 footer, T3 detail, bool dontShowAgain, T4 extra, int key1, int key2) where T5 : System.Windows.Forms.IWin32Window => beeUI.beeDialogs.ShowTaskDialog((string)(object)caption, (string)(object)text, buttons, owner, (string)(object)footer, (string)(object)detail, dontShowAgain, (string)(object)extra);
        internal static double Round(double value, int digits, bool awayFromZero) => digits >= 0 ? Math.Round(value, digits, awayFromZero ? MidpointRounding.AwayFromZero : MidpointRounding.ToEven) : Math.Round(value / Math.Pow(10, -digits), awayFromZero ? MidpointRounding.AwayFromZero : MidpointRounding.ToEven) * Math.Pow(10, -digits);
        internal static object GetTag<T0>(SingleRealMarketOrder order, int key1, int key2) => order.Tag;
    }
}
