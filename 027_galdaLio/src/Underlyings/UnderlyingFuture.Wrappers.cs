using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Underlyings
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class UnderlyingFuture
    {
        internal static TimeSpan GetMoveTime(OrderSmartMove smartMove, int key1, char key2) => smartMove.MoveTime;
        internal static int GetMinimumValue(int a, int b, int key1, int key2) => Math.Min(a, b);
    }
}
