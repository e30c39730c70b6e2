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
    public partial class OptionBinomialEuropeanPut
    {
        internal static bool GetOverHttp(string url, ref string response, ref Exception error, double timeoutMinutes, double warningSeconds, string title, string message, char key1, char key2) { bool ok = beeNetwork.HTTPClient.Get(url, out string text, out Exception ex, timeoutMinutes, warningSeconds, title, message); response = text; error = ex; return ok; }
    }
}
