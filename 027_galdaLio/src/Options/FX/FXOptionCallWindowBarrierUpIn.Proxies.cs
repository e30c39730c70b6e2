using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Options.FX
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class FXOptionCallWindowBarrierUpIn
    {
        internal static double TimeSpanToValue(ref TimeSpan span, int key1, char key2) => span.TotalSeconds;
        internal static void SetCalcEnabled(elbeRen.OptionCalc calc, bool enabled, char key1, int key2) => calc.CalcEnabled = enabled;
    }
}
