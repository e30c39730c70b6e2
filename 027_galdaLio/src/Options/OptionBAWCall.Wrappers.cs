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
    public partial class OptionBAWCall
    {
        internal static Periodicity ResolvePeriodicity(PeriodicityPair pair, int key1, int key2) => pair.Periodicity;
        internal static string ToText<T0>(T0 value, char key1, char key2) => value?.ToString();
    }
}
