using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.WhatIf
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class WhatIfPlan
    {
        internal static TimeSpan GetRemainingTimespan(DateTime a, DateTime b) => a - b;
        internal static TimeSpan GetTradingTime(DateTime a, DateTime b, int key1, char key2) => a - b;
        internal static TimeSpan GetYearsBetween(DateTime a, DateTime b) => a - b;
        internal static TimeSpan SubtractDateTime(DateTime a, DateTime b, int key1, char key2) => a - b;
        internal static TimeSpan SubtractDates(DateTime a, DateTime b, int key1, char key2) => a - b;
    }
}
