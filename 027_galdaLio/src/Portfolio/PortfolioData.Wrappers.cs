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
    // int/char arguments are obfuscation and ignored.
    public partial class PortfolioData
    {
        // The portfolio folder and file extension, as the root-namespace copy names them.
        internal static readonly string PortfoliosDir = Path.Combine("Data", "Portfolio");
        internal const string StripExt = ".bee";
    }
}
