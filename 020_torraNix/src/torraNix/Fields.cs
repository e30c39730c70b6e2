using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;

namespace torraNix
{
    /// <summary>
    /// The fields byte of an index record: which values each quote record of the data file holds.
    /// Bits in record order: date 1, open 2, high 4, low 8, close 16, volume 32, open interest 64,
    /// time 128 (so 127 is the seven-field daily record).
    /// </summary>
    public struct Fields
    {
        internal static float IntToFloat(int value, int keyA, int keyB)
        {
            return value;
        }

        internal static string CharToString(char value, int keyA, int keyB)
        {
            return value.ToString();
        }

        internal static int GetMinimum(int value, int floor, int keyA, int keyB)
        {
            return Math.Max(value, floor);
        }

        internal static short DoubleToShort(double value, int keyA, int keyB)
        {
            return Convert.ToInt16(value);
        }

        internal static void SetPriority(Thread thread, ThreadPriority priority, int keyA, int keyB)
        {
            thread.Priority = priority;
        }

        internal static long ParseLong<T>(T text, int keyA, int keyB) where T : class
        {
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToLong((string)(object)text);
        }

        /// <summary>
        /// (keyA XOR keyB) - 100: 0 starts the watch, 1 stops it.
        /// </summary>
        internal static void MeasureElapsed(Stopwatch watch, int keyA, int keyB)
        {
            if ((keyA ^ keyB) - 100 == 0)
                watch.Start();
            else
                watch.Stop();
        }

        internal static byte[] ReadFileBytes<T>(T path, int keyA, int keyB) where T : class
        {
            return File.ReadAllBytes((string)(object)path);
        }

        internal static WebResponse GetWebResponse<T>(T request, int keyA, int keyB) where T : WebRequest
        {
            return request.GetResponse();
        }

        public bool FieldDate;
        public bool FieldOpenPrice;
        public bool FieldHigh;
        public bool FieldLow;
        public bool FieldClose;
        public bool FieldVolume;
        public bool FieldOpenInterest;
        public bool FieldTime;

        public Fields(ref byte mask)
        {
            FieldDate = (mask & 1) != 0;
            FieldOpenPrice = (mask & 2) != 0;
            FieldHigh = (mask & 4) != 0;
            FieldLow = (mask & 8) != 0;
            FieldClose = (mask & 16) != 0;
            FieldVolume = (mask & 32) != 0;
            FieldOpenInterest = (mask & 64) != 0;
            FieldTime = (mask & 128) != 0;
        }
    }
}
