// Missing from the source: the obfuscator's proxy wrappers and string decoders this part calls, written from their callers.
// The trailing char/int/long arguments of each call are obfuscation and are ignored.
using System;
using System.Drawing;
using System.IO;
using calneVo;
using DataFeed;

namespace PrinoTec.EasyScript
{
    // The decoder's string table is not in the source.
    internal static partial class StringTables
    {
        internal static string DecodeString(int index, int key, int salt) { return string.Empty; }

        internal static bool AreStringsEqual<T0>(T0 a, T0 b, int key1, int key2) where T0 : class { return (string)(object)a == (string)(object)b; }

        internal static int GetBarSerieCount<T0>(T0 series, int key1, int key2) where T0 : BarSerieInterface { return series.Count; }

        internal static double GetClosePrice<T0>(T0 bar, int key1, int key2) where T0 : BarInterface { return bar.Close; }

        internal static double ParseDoubleWithProvider<T0, T1>(T0 text, T1 provider, int key1, int key2) where T0 : class where T1 : IFormatProvider { return double.Parse((string)(object)text, provider); }

        internal static string ToLowerString<T0>(T0 text, int key1, int key2) where T0 : class { return ((string)(object)text).ToLower(); }
    }

    // The decoder's string table is not in the source.
    public static partial class SerializationSupport
    {
        internal static string DecodeCachedString(int index, object cache, int key) { return string.Empty; }

        internal static double EvaluateMathOp(double value, int key1, int key2) { return Math.Abs(value); }

        internal static double ComputeMaximum(double a, double b, int key1, int key2) { return Math.Max(a, b); }
    }

    public static partial class Constants
    {
        internal static double SelectMinOrPower(double a, double b, int key1, int key2) { return Math.Min(a, b); }

        internal static string ConcatTwoStrings<T0, T1>(T0 a, T1 b, int key1, int key2) where T0 : class where T1 : class { return (string)(object)a + (string)(object)b; }

        internal static string ConcatThreeStrings<T0, T1, T2>(T0 a, T1 b, T2 c, int key1, int key2) where T0 : class where T1 : class where T2 : class { return (string)(object)a + (string)(object)b + (string)(object)c; }

        internal static bool IsInfiniteInput(double value, int key1, int key2) { return double.IsInfinity(value); }

        internal static double GetMaxPyramidingContracts<T0>(T0 settings, int key1, int key2) where T0 : StrategySettings { return settings.MaxPyramidingContracts; }

        internal static int IndexOfSubstring<T0, T1>(T0 text, T1 value, int startIndex, int key1, int key2) where T0 : class where T1 : class { return ((string)(object)text).IndexOf((string)(object)value, startIndex); }

        internal static double GetRandomUniform(int key1, int key2) { return Variable.RandomSource.NextDouble(); }
    }

    // The decoder's string table is not in the source.
    public partial class BacktestErrorArgs
    {
        internal static string ResolveCachedText(int index, object cache, int key, long salt) { return string.Empty; }
    }

    public partial class Variable
    {
        internal static readonly Random RandomSource = new Random();

        internal static bool IsValidValue(double value, int key1, int key2) { return double.IsNaN(value); }

        internal static bool ToBooleanValue(double value, int key1, int key2) { return Convert.ToBoolean(value); }

        internal static void ReadFromStream(BinaryReader br, MemoryStream ms, int key1, int key2) { br.Read(ms); }

        internal static double GetNormalRandom(int key1, int key2)
        {
            // Box-Muller transform of two uniform draws.
            return Math.Sqrt(-2.0 * Math.Log(1.0 - RandomSource.NextDouble())) * Math.Cos(2.0 * Math.PI * RandomSource.NextDouble());
        }

        internal static string GetBody<T0>(T0 function, int key1, int key2) where T0 : beeUserFunctionManager.beeOptimizerUserFunction { return function.Body; }

        internal static void GetBarValues<T0>(T0 bar, ref DateTime date, ref double open, ref double high, ref double low, ref double close, ref double volume, ref long tickCount, int key1, int key2) where T0 : BarInterface
        {
            bar.GetValues(out date, out open, out high, out low, out close, out volume, out tickCount);
        }
    }

    public partial class Candlestick
    {
        internal static double SqrtValue(double value, int key1, int key2) { return Math.Sqrt(value); }

        internal static int FindIndexOfAny<T0>(T0 text, char[] chars, int startIndex, int key1, int key2) where T0 : class { return ((string)(object)text).IndexOfAny(chars, startIndex); }

        internal static void WriteToStream(BinaryWriter bw, MemoryStream ms, int key1, int key2) { bw.Write(ms); }

        internal static void CopyBarArrays<T0>(T0 series, int maxBars, ref double[] date, ref double[] open, ref double[] high, ref double[] low, ref double[] close, ref double[] volume, ref double[] ticks, int key1, int key2) where T0 : BarSerieInterface
        {
            series.GetArrays(maxBars, ref date, ref open, ref high, ref low, ref close, ref volume, ref ticks);
        }

        internal static double RoundValue(double value, int digits, int key1, int key2) { return Math.Round(value, digits); }

        internal static string ReplaceText<T0>(T0 text, string oldValue, string newValue, int key1, int key2) where T0 : class { return ((string)(object)text).Replace(oldValue, newValue); }
    }

    public partial class ScriptErrorEventArgs
    {
        internal static bool IsValidBarPrice<T0>(T0 series, double price, int key1, int key2) where T0 : BarSerieInterface { return series.IsValidPrice(price); }

        internal static bool IsSameDate(DateTime a, DateTime b, int key1, int key2) { return a == b; }

        internal static DateTime GetBarDate<T0>(T0 bar, int key1, int key2) where T0 : BarInterface { return bar.Date; }

        internal static bool IsUsableValue(double value, int key1, int key2) { return !double.IsNaN(value) && value > 0.0; }

        internal static char GetCharAt<T0>(T0 text, int index, int key1, int key2) where T0 : class { return ((string)(object)text)[index]; }
    }
}

namespace Engine
{
    // The decoder's string table is not in the source.
    internal sealed partial class ScriptState
    {
        internal static string DecodeString(Type type, int index, int key, object cache) { return string.Empty; }

        internal static string DecodeLabel(Type type, long index, int key, int salt) { return string.Empty; }

        internal static string DecodeText(int index, object cache, int key) { return string.Empty; }
    }

    // The decoder's string table is not in the source.
    internal partial class TradeSimulator2
    {
        internal static string DecodeStringFromIntKey(int key, int index, int salt) { return string.Empty; }

        internal static string DecodeStringFromCharKey(char key, int index, int salt) { return string.Empty; }

        internal static string SubstringOf<T0>(T0 text, int startIndex, int length, int key1, int key2) where T0 : class { return ((string)(object)text).Substring(startIndex, length); }

        internal static int IndexOfChar<T0>(T0 text, char value, int key1, int key2) where T0 : class { return ((string)(object)text).IndexOf(value); }

        internal static DateTime GetCurrentTimestamp(int key1, int key2) { return DateTime.Now; }

        internal static Color GetColorForValue(double value, double min, double max, int fullScale, int key1, int key2) { return calneVo.Extensions.CalculateColorScale(value, min, max, fullScale); }
    }

    // The decoder's string table is not in the source.
    internal sealed partial class TradeSimulator
    {
        internal static string DecodeLookup(int key, object cache, int index) { return string.Empty; }

        internal static int GetStringLength<T0>(T0 text, int key1, int key2) where T0 : class { return ((string)(object)text).Length; }

        internal static BarInterface GetBarAt<T0>(T0 series, int index, int key1, int key2) where T0 : BarSerieInterface { return series.GetItem(index); }

        internal static double RoundPrice(double price, double tickSize, int key1, int key2) { return Math.Round(price / tickSize) * tickSize; }
    }
}
