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
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    internal partial class Trade
    {
        internal static string PlaceOrderErrorTitle() => "";
        internal static string PlaceOrderErrorText() => "";
        internal static void Ⴐ(bool value, int key1, int key2) => System.Windows.Forms.Cursor.Current = value ? System.Windows.Forms.Cursors.WaitCursor : System.Windows.Forms.Cursors.Default;
    }
}
