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
    internal partial class AverageLoadTradeList
    {
        internal static string GetDocumentsFolder(int key1 = 0, char key2 = default) => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
    }
}
