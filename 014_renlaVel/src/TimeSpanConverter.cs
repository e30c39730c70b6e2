/*
 * Two static numeric helpers: one gives a TimeSpan's length in fractional days, and the other
 * raises e to the given power.
 */
using System;
using System.Security;
#nullable disable

internal sealed partial class TimeSpanConverter
{
  [SecuritySafeCritical]
  internal static double TimeSpanToTotalDays(ref TimeSpan span, char tag1, short tag2)
  {
    return span.TotalDays;
  }

  [SecuritySafeCritical]
  internal static double TransformDouble(double value, char tag1, short tag2)
  {
    return Math.Exp(value);
  }
}
