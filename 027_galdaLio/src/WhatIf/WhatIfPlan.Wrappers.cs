using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.WhatIf
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class WhatIfPlan
    {
        internal static TimeSpan GetDateDifference(DateTime a, DateTime b, int key1, char key2) => a - b;
        internal static TimeSpan Subtract(DateTime a, DateTime b, int key1, char key2) => a - b;
        internal static double GetYearsToExpiry(DateTime expiry, DateTime date) => (expiry - date).TotalDays / 365.0;
        internal static TimeSpan GetWhatIfPlanDate(DateTime a, DateTime b, int key1, char key2) => a - b;
        internal static string Concat<T0, T1>(T0 a, T1 b, int key1, int key2) => string.Concat(a, b);
        internal static object GetPayoffData(elbeRen.OptionCalc calc, double xMin, double xMax, int numSteps, DateTime expiryDate, DateTime atNowDate, DateTime montecarloDate, int key1, int key2) => calc.GetPayoffData(xMin, xMax, numSteps, expiryDate, atNowDate, montecarloDate);
        internal static DateTime m_executionStartTime => DateTime.Now;
        internal static TimeSpan DaysBetween(DateTime a, DateTime b, int key1, char key2) => b - a;
        internal static TimeSpan Ⴃ(DateTime a, DateTime b, int key1, char key2) => a - b;
    }
}
