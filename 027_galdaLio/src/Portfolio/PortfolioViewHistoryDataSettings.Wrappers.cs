using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Portfolio
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored. The text table of its decoders and resource texts is not in
    // the source, so they return no text.
    public partial class PortfolioViewHistoryDataSettings
    {
        internal static string bob6(int a0, int a1) => "";
        internal static string ResolveTitle(char a0, int a1) => "";
        internal static string GetResourceString(char a0, int a1) => "";
        internal static string DecryptString(int a0, int a1, int a2, string a3) => "";
        internal static int GetExpiriesCount(OptionChain chain, int key1, int key2) => chain.GetAllTradingClassExpiries().Count;
        internal static string Fmt0 => "N0";
        internal static string Fmt2 => "N2";
    }
}
