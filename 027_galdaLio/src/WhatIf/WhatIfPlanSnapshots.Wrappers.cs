using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.WhatIf
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class WhatIfPlanSnapshots
    {
        internal static string GetSurfaceName(beeTheoreticals.TheoreticalSurface surface, char key1, int key2) => surface?.Name;
    }
}
