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
    public partial class OptionFiniteDiffAmericanPut
    {
        internal static void SetEnabled(OrderSmartMove smartMove, bool enabled, char key1, char key2) => smartMove.Enabled = enabled;
    }
}
