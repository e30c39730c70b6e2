using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Portfolio
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class PortfolioViewCommitmentSettings
    {
        internal static void ShowTaskMessage<T0, T1, T2>(T1 caption, T2 text, bool modal, T0 owner, int key1, int key2) where T0 : System.Windows.Forms.IWin32Window => beeUI.beeDialogs.ShowTaskMessage((string)(object)caption, (string)(object)text, modal, owner);
    }
}
