using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Portfolio
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class PortfolioSimulationParameters
    {
        internal static double TransformValue(double value, int key1, char key2) => Math.Ceiling(value);
    }
}
