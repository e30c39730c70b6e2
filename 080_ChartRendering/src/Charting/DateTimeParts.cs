/*
 * Holds calendar and clock components as separate integers, checks them loosely, and builds a
 * DateTime from them. The class also carries static helpers that forward to DbParameter,
 * DbDataReader, Stream and ComboBox members.
 */
#region using
using DataFeed;
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;
#endregion

namespace Charting
{
    sealed class DateTimeParts
    {
        public int Day;
        public int Month;
        public int Hour;
        public int Minute;
        public int Second;
        public int Year;

        public DateTimeParts()
        {
            Year = 0;
            Day = 0;
            Second = 0;
            Hour = 0;
            Minute = 0;
            Month = 0;
        }

        /// <summary>
        /// Arguments come month first, then day and year, then hour, minute and second.
        /// </summary>
        public DateTimeParts(int m, int d, int y, int hr, int min, int s)
        {
            Year = y;
            Day = d;
            Second = s;
            Hour = hr;
            Minute = min;
            Month = m;
        }

        /// <summary>
        /// Month, Day and Year must be at least 1, and Hour, Minute and Second at least 0. There
        /// are no upper bounds, so Day 0 fails but Month 13 passes.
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
        public DateTime ToDateTime() => new DateTime(Year, Month, Day, Hour, Minute, Second);

        internal static void SetParameterValue<T0, T1>(T0 parameter, T1 value, char key, short salt) where T0 : DbParameter
        {
            parameter.Value = value;
        }

        internal static void CloseReader<T0>(T0 source, char key, int salt) where T0 : DbDataReader
        {
            source.Close();
        }

        internal static void WriteBytes<T0>(T0 source, byte[] buffer, int offset, int count, char key, short salt) where T0 : Stream
        {
            source.Write(buffer, offset, count);
        }

        internal static void SetDrawMode<T0>(T0 source, DrawMode value, short salt, char key) where T0 : ComboBox
        {
            source.DrawMode = value;
        }
    }
}
