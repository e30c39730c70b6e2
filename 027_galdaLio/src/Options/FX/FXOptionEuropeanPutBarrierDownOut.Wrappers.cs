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
    public partial class FXOptionEuropeanPutBarrierDownOut
    {
        internal static void ShowTaskDialog<T0, T1, T2>(T0 caption, T2 text, bool modal, T1 owner, char key1, int key2) where T1 : System.Windows.Forms.IWin32Window => beeUI.beeDialogs.ShowTaskMessage((string)(object)caption, (string)(object)text, modal, owner);
    }
}
