using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Options.PutCallParity
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class PutCallParity
    {
        internal static double RoundValue(double value, int digits, int key1, int key2) => Math.Round(value, Math.Max(0, Math.Min(15, digits)));
        internal static bool IsControlVisible<T0>(T0 control, int key1, char key2) where T0 : System.Windows.Forms.Control => control != null && !control.IsDisposed && control.Visible;
    }
}
