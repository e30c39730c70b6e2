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
    public partial class FXOptionEuropeanVanillaPut
    {
        internal static void CopySurfacesFrom(beeTheoreticals.TheoreticalSurfacesCollection target, beeTheoreticals.TheoreticalSurfacesCollection source, bool overwrite, char key1, int key2) => target.CopyFrom(source, overwrite);
    }
}
