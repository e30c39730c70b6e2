using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Strategies
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class SecurityTypeProperties
    {
        internal static bool TryHttpGet<T0, T1, T2>(T0 url, ref string response, ref Exception error, double timeoutMinutes, double warningSeconds, T1 title, T2 message, char key1, int key2) { bool ok = beeNetwork.HTTPClient.Get(url as string, out string text, out Exception ex, timeoutMinutes, warningSeconds, title as string, message as string); response = text; error = ex; return ok; }
        internal static void ReportSetup(beeUI.frmProgress progress, int total, int key1, char key2) => progress?.NotifySetup(total);
        internal static double ReadOptionMetric(elbeRen.OptionCalc calc, char key1, int key2) => calc.Price;
        internal static System.Reflection.Assembly GetAssembly<T0>(T0 type, int key1, char key2) where T0 : Type => type.Assembly;
    }
}
