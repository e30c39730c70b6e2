using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Strategies
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class EquityChartTemplate
    {
        internal static string ResolveText(int a0, string a1, int a2, int a3) => "";
    }
}
