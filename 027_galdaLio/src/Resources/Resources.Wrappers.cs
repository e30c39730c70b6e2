using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Resources
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored. The text table of its decoders and resource texts is not in
    // the source, so they return no text.
    internal partial class Resources
    {
        internal static string EconNothingToDo => "";
    }
}
