/*
 * Stores a date and time as separate integer fields, checks them with simple sign rules and
 * converts them to a DateTime.
 */
using System;
using System.Runtime.CompilerServices;

namespace App.Charting
{
  internal sealed class DateStamp
  {
    public int Day;

    public int Hour;

    public int Minute;

    public int Month;

    public int Second;

    public int Year;

    public DateStamp()
    {
      Month = 0;
      Day = 0;
      Year = 0;
      Hour = 0;
      Minute = 0;
      Second = 0;
    }

    public DateStamp(int month, int day, int year, int hour, int minute, int second)
    {
      Month = month;
      Day = day;
      Year = year;
      Hour = hour;
      Minute = minute;
      Second = second;
    }

    /// <summary>
    /// Only signs are checked, with date parts required to be positive and time parts non-negative,
    /// so month 13 passes here but makes ToDateTime throw.
    /// </summary>
    public bool IsValid()
    {
      if (Month <= 0)
        return false;
      if (Day <= 0)
        return false;
      if (Year <= 0)
        return false;
      if (Hour <= -1)
        return false;
      if (Minute <= -1)
        return false;
      return Second > -1;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public DateTime ToDateTime()
    {
      return new DateTime(Year, Month, Day, Hour, Minute, Second);
    }
  }
}
