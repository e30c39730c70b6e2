using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Strategies
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public static partial class StrategyMoneynessModeExtensions
    {
        internal static string ReplaceChars<T0>(T0 text, char oldChar, char newChar, int key1, int key2) where T0 : class => ((string)(object)text).Replace(oldChar, newChar);
    }
}
