using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class OnGammaScalpingSuggestedTradeEventArgs
    {
        internal static bool IsSmartMoveActive(OrderSmartMove smartMove, int key1, int key2) => smartMove.Enabled;
        internal static bool GetSmartMoveFlag(OrderSmartMove smartMove, int key1, int key2) => smartMove.Enabled;
        internal static DateTime AddDaysToDate(ref DateTime date, double days, char key1, char key2) => date.AddDays(days);
        internal static DateTime AddDays(ref DateTime date, double days, char key1, char key2) => date.AddDays(days);
    }
}
