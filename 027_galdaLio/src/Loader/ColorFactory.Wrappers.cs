using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace Loader
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    partial class ColorFactory
    {
        internal static string StripMarkup(string text, int key1, char key2) => text == null ? null : System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", string.Empty);
    }
}
