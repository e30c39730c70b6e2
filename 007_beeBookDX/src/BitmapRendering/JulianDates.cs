/*
 * Converts between DateTime values and fractional Julian dates, and writes or reads a memory
 * stream's bytes as an Int64 length followed by the raw data. ToJulianDay and ToDateTime are
 * inverses built on two private integer-arithmetic helpers; in both directions, whole values fall
 * on noon, as in astronomical Julian dates. The file also holds a small disposable holder for a
 * bitmap graphics object and its size.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using beeBookDX;
using unvell.D2DLib;

namespace BitmapRendering;

internal static class JulianDates
{
    /// <summary>
    /// True when the helper check passes or the value equals -987654321 to within epsilon.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNearZero(this double value) =>
        BookTimeSalesGridDX.IsValidNumber(value, 986, 927) || Math.Abs(value - -987654321d) < double.Epsilon;
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNearZero(this float value) =>
        ButtonColorsPair.IsNotANumber(value, 61, 'N') || Math.Abs(value - -987654321f) < float.Epsilon;

    /// <summary>
    /// Integer day number to Gregorian date, using truncating integer division throughout; e.g.
    /// 2451545 gives 2000-01-01.
    /// </summary>
    private static void FromJulianDay(int julianDay, ref short year, ref short month, ref short day)
    {
        var remainder = julianDay + 68569;
        var century = 4 * remainder / 146097;
        remainder -= (146097 * century + 3) / 4;
        var yearOfCentury = 4000 * (remainder + 1) / 1461001;
        remainder = remainder - 1461 * yearOfCentury / 4 + 31;
        var monthIndex = 80 * remainder / 2447;
        var dayOfMonth = remainder - 2447 * monthIndex / 80;
        remainder = monthIndex / 11;
        monthIndex = monthIndex + 2 - 12 * remainder;
        yearOfCentury = 100 * (century - 49) + yearOfCentury + remainder;
        year = (short)yearOfCentury;
        month = (short)monthIndex;
        day = (short)dayOfMonth;
    }

    /// <summary>
    /// Inverse of FromJulianDay; e.g. 2000-01-01 gives 734000 - 3500 + 30 + 1 + 1721014.5 - 0.5 =
    /// 2451545.
    /// </summary>
    private static int ToJulianDayNumber(int year, int month, int day)
    {
        var sign = 1;
        var yearMonth = 100 * year + month - 190002.5;
        switch (yearMonth)
        {
            // Up to February 1900 (100*year+month below 190002.5) the final term adds 0.5 instead
            // of subtracting it, one day more after truncation.
            case var _ when yearMonth < 0:
                sign = -1;
                break;
        }

        var correction = (month + 9) / 12;
        correction = 7 * (year + correction) / 4;

        var monthDays = 275 * month / 9;
        return (int)(367 * year - correction + monthDays + day + 1721014.5 - 0.5 * sign);
    }

    private static double ComputeJulianDate(int year, int month, int day, int hour, int minute, int second, int millisecond)
    {
        switch (millisecond)
        {
            // Values above 995 become 0 with no carry into the seconds.
            case var _ when millisecond > 995:
                millisecond = 0; break;
        }

        // The -0.5 puts midnight at .5, so 2000-01-01 12:00 yields about 2451545.0; the +0.5 ms
        // offsets half a millisecond so truncation in ToDateTime lands on the right millisecond.
        return ToJulianDayNumber(year, month, day) + ((((millisecond + 0.5) / 1000.0 + second) / 60 + minute) / 60 + hour) / 24.0 - 0.5;
    }

    public static DateTime ToDateTime(this double julianDate)
    {
        if (julianDate < 0)
            return DateTime.MinValue;
        var dayNumber = (int)julianDate;
        var fraction = julianDate - dayNumber;
        // Shifts the noon-based fraction to midnight-based: 2451545.25 keeps day 2451545 with
        // fraction 0.75, i.e. 18:00, while 2451545.75 moves to day 2451546 at 06:00.
        switch (fraction)
        {
            case var _ when fraction < 0.5:
                fraction += 0.5; break;
            default:
                dayNumber += 1; fraction -= 0.5; break;
        }
        short year = 0, month = 0, day = 0;
        FromJulianDay(dayNumber, ref year, ref month, ref day);
        var hours = fraction * 24; var hour = (int)hours; fraction = hours - hour;
        var minutes = fraction * 60; var minute = (int)minutes; fraction = minutes - minute;
        var seconds = fraction * 60; var second = (int)seconds; fraction = seconds - second;
        var millisecond = 1000 * fraction;
        if (millisecond > 995)
            millisecond = 0;

        return new DateTime(year, month, day, hour, minute, second, (int)millisecond);
    }

    /// <summary>
    /// The first three arguments fill year, month and day; time of day comes straight from value.
    /// </summary>
    public static double ToJulianDay(this DateTime value) =>
        ComputeJulianDate(BookMicroChart.GetDateComponent(ref value, 622, 564), BookMicroChart.GetDateComponent(ref value, 836, 799), BookGridDX.GetDayOfMonth(ref value, 204, 134), value.Hour, value.Minute, value.Second, value.Millisecond);

    public static void WriteStreamPayload(this BinaryWriter writer, MemoryStream stream)
    {
        if (writer == null)
            return;
        var length = 0L;
        if (stream != null)
        {
            // Rewinds so the whole stream is copied regardless of its current position.
            stream.Seek(0L, SeekOrigin.Begin);
            length = stream.Length;
        }
        // Zero is written for a null or empty stream, so a reader always finds the prefix.
        writer.Write(length);
        if (length < 1L)
            return;
        var buffer = new byte[length];
        stream.Read(buffer, 0, (int)length);
        writer.Write(buffer);
    }

    public static void ReadStreamPayload(this BinaryReader reader, MemoryStream stream)
    {
        if (reader == null)
            return;
        if (stream == null)
            return;
        long length;
        try
        {
            length = reader.ReadInt64();
        }
        catch
        {
            return;
        }

        if (length < 1)
            return;
        // Lengths above 536870912 bytes (512 MiB) are ignored.
        if (length > 536870912L)
            return;
        try
        {
            var blob = reader.ReadBytes((int)length);
            // The payload overwrites the stream from its start.
            stream.Seek(0, SeekOrigin.Begin);
            stream.Write(blob, 0, (int)length);
        }
        catch
        {
        }
    }
}


/// <summary>
/// Wraps a bitmap graphics object with the size it was created for; Dispose releases the graphics
/// once.
/// </summary>
internal sealed class BitmapCanvas : IDisposable
{
    private D2DBitmapGraphics graphics;
    private bool disposed;
    private BookGridDX.CachedSize cachedSize;

    public BitmapCanvas(D2DBitmapGraphics graphics, D2DSize size)
    {
        SetGraphics(graphics);
        this.cachedSize.size = size;
    }

    public D2DBitmapGraphics GetGraphics() => graphics;
    private void SetGraphics(D2DBitmapGraphics value) => graphics = value;

    public D2DSize GetSize() => this.cachedSize.size;

    public bool IsDisposed() => disposed;
    private void SetDisposed(bool value) => disposed = value;

    protected void DisposeCore(bool disposing)
    {
        switch (IsDisposed())
        {
            case false:
                switch (GetGraphics())
                {
                    // Only a real dispose call releases the graphics; the disposed flag is set
                    // either way.
                    case not null when disposing:
                        BookTimeSalesGridDX.DisposeBitmapGraphics(GetGraphics(), 974, 958);
                        SetGraphics(null);
                        break;
                }

                SetDisposed(true);
                break;
        }
    }

    public void Dispose()
    {
        DisposeCore(true);
        GC.SuppressFinalize(this);
    }
}
