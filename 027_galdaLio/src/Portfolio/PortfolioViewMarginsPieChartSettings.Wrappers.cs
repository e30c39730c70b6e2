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
    public partial class PortfolioViewMarginsPieChartSettings
    {
        internal static DateTime Ⴍ(int key1, int key2) => DateTime.Now;
        internal static DateTime GetReferenceDate(int key1, int key2) => DateTime.Today;
        internal static DateTime GetExpiryDaysBasis() => DateTime.Today;
        internal static DateTime UserNow => DateTime.Now;
        internal static DateTime GetToday(int key1, int key2) => DateTime.Today;
        internal static DateTime GetDefaultDate(int key1, int key2) => DateTime.Today;
        internal static DateTime AddDays(int key1, int key2) => DateTime.Now;
    }
}
