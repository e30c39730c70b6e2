/*
 * Converts between DateTime values and unsigned millisecond counts measured from Ⴅ, normalizing
 * the input to UTC first so both directions agree.
 */
using System;
using System.Management;
using System.Collections.Concurrent;

namespace calneVo
{
    public static partial class Extensions
    {
        public enum HighContrastMode
        {
            HIGH_CONTRAST_NORMAL = 0,
            HIGH_CONTRAST_HIGH_LUMINANCE = 1,
            HIGH_CONTRAST_LOW_LUMINANCE = 2
        };

        public static ulong GetUnixTimestampMillis(this DateTime dt)
        {
            // Local times are shifted to UTC; Unspecified ones are relabelled UTC without
            // shifting, so their clock value is taken as already UTC.
            switch (dt.Kind)
            {
                case DateTimeKind.Local:
                    dt = TimeZoneInfo.ConvertTime(dt, TimeZoneInfo.Local, TimeZoneInfo.Utc);
                    break;
                case DateTimeKind.Unspecified:
                    dt = DateTime.SpecifyKind(dt, DateTimeKind.Utc);
                    break;
            }

            TimeSpan elapsedTime = dt - Ⴅ;
            return (ulong)Math.Round(elapsedTime.TotalMilliseconds);

        }

        public static DateTime GetDateTimeFromUnixTimestamp(this ulong millis)
        {
            // The result is marked UTC whatever Kind Ⴅ carries.
            return DateTime.SpecifyKind(Ⴅ.AddMilliseconds(millis), DateTimeKind.Utc);
        }
    }
}
