using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace Loader
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    internal partial class OptionVolatilitySnapshot
    {
        internal static bool PathExists<T0>(T0 path, char key1, int key2) where T0 : class => File.Exists((string)(object)path);
        internal static double GetOptionValue(elbeRen.OptionCalc calc, int key1, char key2) => calc.Price;
        internal static double GetOptionValue<T0>(T0 calc, int key1, char key2) where T0 : elbeRen.OptionCalc => calc.Price;
        internal static string GetCachedString(int a0, int a1, int a2, int a3) => "";
    }
}
