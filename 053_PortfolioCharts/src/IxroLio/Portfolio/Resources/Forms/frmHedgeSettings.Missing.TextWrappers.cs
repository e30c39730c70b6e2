using System;
using System.Text.RegularExpressions;
using galdaLio.Strategies;
using zalneBex;

namespace IxroLio.Portfolio.Resources.Forms
{
    /// <summary>
    /// The decoder and wrapper members the obfuscated files call on frmHedgeSettings, which no file holds. The string
    /// decoders' table is not in the source, so they give no text.
    /// </summary>
    internal partial class frmHedgeSettings
    {
        internal static string DecodeString(int key, int salt)
        {
            return string.Empty;
        }

        internal static string DecodeString(int key, int length, int index, int salt)
        {
            return string.Empty;
        }

        internal static string DecodeString(int index, int key, object cache, Type anchor)
        {
            return string.Empty;
        }

        internal static string Ⴓ(int key, int length, int index, int salt)
        {
            return string.Empty;
        }

        internal static string Ⴓ(int index, int key, object cache, Type anchor)
        {
            return string.Empty;
        }

        internal static string GetString(int key, int length, int index, int salt)
        {
            return string.Empty;
        }

        internal static string GetString(int index, int key, object cache, Type anchor)
        {
            return string.Empty;
        }

        internal static string GetText(int key, int length, int index, int salt)
        {
            return string.Empty;
        }

        internal static string GetText(int index, int key, object cache, Type anchor)
        {
            return string.Empty;
        }

        internal static string GetEncodedText(int index, int key, object cache, Type anchor)
        {
            return string.Empty;
        }

        internal static Logger GetLogger(int unused1, int unused2)
        {
            return Logger.Debugger;
        }

        internal static Logger GetDebugger(int unused1, int unused2)
        {
            return Logger.Debugger;
        }

        internal static string Concat<T0, T1, T2>(T0 first, T1 second, T2 third, int unused1, int unused2)
        {
            return string.Concat(first, second, third);
        }

        internal static bool IsMatch<T0, T1>(T1 regex, T0 input, int unused1, char unused2) where T0 : class where T1 : Regex
        {
            return regex.IsMatch(input as string);
        }

        internal static string ReplaceText<T0, T1, T2>(T0 text, T1 oldValue, T2 newValue, int unused1, int unused2)
            where T0 : class where T1 : class where T2 : class
        {
            return (text as string).Replace(oldValue as string, newValue as string);
        }

        internal static bool IsContextDisposed<T0>(T0 context, int unused1, int unused2) where T0 : StrategyContext
        {
            return context.IsDisposed;
        }
    }
}
