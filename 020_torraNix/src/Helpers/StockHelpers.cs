using System;
using System.IO;
using System.Threading;
using Microsoft.VisualBasic.CompilerServices;

namespace Helpers
{
    internal sealed class StockHelpers
    {
        internal static int CompareDecimals(decimal first, decimal second, int keyA, int keyB)
        {
            return decimal.Compare(first, second);
        }

        internal static int ConvertToInt<T>(T value, int keyA, int keyB)
        {
            return Conversions.ToInteger(value);
        }

        internal static int ExchangeValue(ref int target, int value, int keyA, int keyB)
        {
            return Interlocked.Exchange(ref target, value);
        }

        internal static DayOfWeek GetDayOfWeek(ref DateTime value, int keyA, int keyB)
        {
            return value.DayOfWeek;
        }

        internal static void SetBackground(Thread thread, bool background, int keyA, int keyB)
        {
            thread.IsBackground = background;
        }

        internal static void SetFileAttributes<T>(T path, FileAttributes attributes, int keyA, int keyB) where T : class
        {
            File.SetAttributes((string)(object)path, attributes);
        }
    }
}
