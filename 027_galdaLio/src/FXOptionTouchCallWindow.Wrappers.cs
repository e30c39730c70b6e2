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
    public partial class FXOptionTouchCallWindow
    {
        internal static double GetTotalRealized<T0>(T0 dividends, char key1, int key2) where T0 : renlaVel.Dividends => dividends.TotalRealized;
        internal static System.Windows.Forms.Form GetMainForm(int key1, char key2) => System.Windows.Forms.Application.OpenForms.Count > 0 ? System.Windows.Forms.Application.OpenForms[0] : null;
        internal static void ReleaseMonitor<T0>(T0 obj, int key1, char key2) => System.Threading.Monitor.Exit(obj);
    }
}
