using System;
using System.Security;

namespace ChartRendering
{
  internal sealed class ChartMath
  {
    public double Offset;
    public double Scale;
    public double Threshold;

    [SecuritySafeCritical]
    internal static Delegate CombineHandlers<T0, T1>(T0 first, T1 second, short guard, int seed) where T0 : Delegate where T1 : Delegate
    {
      // Delegate.Combine returns the other handler when one argument is null, and null when both
      // are; the guard and seed values are never read.
      return Delegate.Combine(first, second);
    }

    [SecuritySafeCritical]
    internal static double AbsoluteOffset(double value, char guard, short seed)
    {
      // Only the magnitude is returned, so an offset of -2.5 becomes 2.5; NaN stays NaN.
      return Math.Abs(value);
    }

    [SecuritySafeCritical]
    internal static DateTime ToLocalTimeValue(ref DateTime value, short guard, short seed)
    {
      // Converts through the local time zone; a value already of local kind comes back unchanged.
      return value.ToLocalTime();
    }
  }
}
