// Proxy wrappers the obfuscator left behind and that are not in the source; each does what its
// name and arguments say, the trailing char/int arguments are obfuscation and are ignored.
using System;
using System.Reflection;
using Microsoft.VisualBasic.CompilerServices;

namespace fenviLin
{
    public partial class MathFunc
    {
        internal sealed class ႣႼႭႤ
        {
            internal static double Abs(double value, int key1, int key2) => Math.Abs(value);
        }

        internal sealed class AbsHelper
        {
            internal static double Abs(double value, int key1, int key2) => Math.Abs(value);
        }
    }

    public partial class CalcoloListe
    {
        internal static int Compare(DateTime first, DateTime second, char key1, int key2) => DateTime.Compare(first, second);

        internal static int ToInteger<T>(T value, int key1, char key2) => Conversions.ToInteger(value);
    }

    public abstract partial class AnalisysFunctionBase
    {
        internal static bool IsNothing<T>(T value, int key1, int key2) where T : class => value == null;
    }

    internal static class w
    {
        internal static double Min(double first, double second, char key1, int key2) => Math.Min(first, second);
    }
}

namespace fenviLin.My
{
    internal sealed partial class MyApplication
    {
        internal static string ConcatStrings<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2) where T0 : class where T1 : class where T2 : class
            => string.Concat((string)(object)first, (string)(object)second, (string)(object)third);

        // the wrapped call is not recoverable from the source: the name passes through as it is
        internal static string Vars(string value) => value;

        // resource resolver of the obfuscated build; the embedded resources are not in the source
        internal static Assembly Ⴓ(object sender, ResolveEventArgs args) => null;
    }
}
