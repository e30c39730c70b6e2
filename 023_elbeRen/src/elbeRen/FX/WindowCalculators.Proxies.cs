using System;

// Proxy wrappers the FX window calculators and their pricing helpers call: each does what its name and
// arguments say; the trailing key arguments are obfuscation and ignored.
namespace OptionPricing
{
    static partial class PricingKernel
    {
        internal static bool DatesMatch(DateTime first, DateTime second, int key1, int key2) => first == second;
    }
}

namespace elbeRen
{
    public partial class FXOptionCalcBarrierEuropeanCallUpIn
    {
        internal static TimeSpan TimeBetween(DateTime date, DateTime from, int key1, int key2) => date - from;
    }

    public partial class FXOptionCalcBarrierEuropeanPutUpOut
    {
        internal static double ToYearFraction(ref TimeSpan span, int key1, int key2) => span.TotalSeconds;
    }

    public partial class OptionCalcFiniteDiffAmericanPut
    {
        internal static double ComputeDayFraction(ref TimeSpan span, int key1, int key2) => span.TotalDays;
    }

    public partial class FXOptionCalcBinaryCall
    {
        internal static double MaximumOf(double first, double second, int key1, int key2) => Math.Max(first, second);
        internal static double Maximum(double first, double second, int key1, int key2) => Math.Max(first, second);
        internal static double Max(double first, double second, int key1, int key2) => Math.Max(first, second);
        internal static double Clamp(double first, double second, int key1, int key2) => Math.Max(first, second);
        internal static double LimitWindowTime(double first, double second, int key1, int key2) => Math.Max(first, second);
        internal static double ClampTime(double first, double second, int key1, int key2) => Math.Max(first, second);
        internal static double AdjustWindow(double first, double second, int key1, int key2) => Math.Max(first, second);
        internal static double BoundValue(double first, double second, int key1, int key2) => Math.Max(first, second);
        internal static double EnsureMinimum(double first, double second, int key1, int key2) => Math.Max(first, second);
    }

    public partial class OptionCalcFutureBinomialCall
    {
        internal static double MinimumOf(double first, double second, int key1, int key2) => Math.Min(first, second);
    }

    public partial class OptionCalcBlackScholesPutFendetix
    {
        internal static bool IsInfinite(double value, int key1, int key2) => double.IsInfinity(value);
    }

    public partial class FXOptionCalcDoubleNoTouch
    {
        internal static bool IsOnOrAfter(DateTime date, DateTime other, int key1, int key2) => date >= other;
    }
}

namespace elbeRen.FX.Barrier.European
{
    public partial class FXOptionCalcBarrierEuropeanCallWindowUpIn
    {
        internal static bool EvaluateFlag(double value, int key1, int key2) => double.IsNaN(value);
    }
}

namespace OptionPricing
{
    // The string table these decoders read is not in the source, so they return no text.
    static partial class OptionPricer2
    {
        internal static string ResolveSymbolName(Type type, int key1, int key2, int key3) => "";
    }

    // The string table this decoder reads is not in the source, so it returns no text.
    internal static class OptionPricer3
    {
        internal static string ResolveCachedString(int key1, int key2, int key3) => "";
    }
}

namespace elbeRen
{
    // The string table this decoder reads is not in the source, so it returns no text.
    public abstract partial class OptionCalcAbstractCall
    {
        internal static string DecodeString(int key1, int key2, long key3) => "";
    }
}

namespace elbeRen.FX.Barrier.European
{
    // The string table this decoder reads is not in the source, so it returns no text.
    public partial class FXOptionCalcBarrierEuropeanPutWindowDownOut
    {
        internal static string LookupString(int key1, int key2, int key3, int key4) => "";
    }
}

namespace elbeRen.FX.Binary
{
    // The string table this decoder reads is not in the source, so it returns no text.
    public partial class FXOptionCalcTouchCallWindow
    {
        internal static string ResolveString(int key1, object key2, int key3) => "";
    }

    public partial class FXOptionCalcBinaryCallWindow
    {
        /// <summary>The user's application data folder.</summary>
        internal static string GetAppDataPath(int key1, int key2) => Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
    }
}
