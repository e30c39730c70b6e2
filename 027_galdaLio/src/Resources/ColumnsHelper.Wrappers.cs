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
    // int/char arguments are obfuscation and ignored.
    public partial class ColumnsHelper
    {
        internal static void ShowDOM(FrmBaseDOM dom, double quantity) { if (dom == null) return; dom.SetTargetQuantity(quantity); dom.Show(); }
    }
}
