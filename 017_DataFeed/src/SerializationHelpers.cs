using System;
using System.Globalization;
using System.IO;
using System.Security;
using System.Threading;

/// <summary>
/// 共用的二進位序列讀寫與數值轉換輔助方法。
/// </summary>
internal sealed class SerializationHelpers
{
    /// <summary>
    /// 將內容物寫入二進位序列的關聯方法。
    /// </summary>
    /// <param name="writer">供寫入內容物的二進位序列。</param>
    /// <param name="data">要寫入的內容物。</param>
    /// <param name="keyA">第一個代號。</param>
    /// <param name="keyB">第二個代號。</param>
    [SecuritySafeCritical]
    internal static void WriteDouble<T>(T writer, double data, char keyA, char keyB) where T : BinaryWriter
    {
        // Writes eight bytes only when the keys XOR to 87. A mismatch writes nothing, and the
        // stream is then shorter than a reader expects.
        if ((keyB ^ keyA) - 87 == 0)
            writer.Write(data);
    }

    /// <summary>
    /// 詢問布林結果的安全關鍵方法。
    /// </summary>
    /// <param name="value">已通過的布林代號。</param>
    /// <param name="keyA">第一個代號。</param>
    /// <param name="keyB">第二個代號。</param>
    /// <returns>該布林代號的真實值。</returns>
    [SecuritySafeCritical]
    internal static bool ReadFlag<T>(T value, short keyA, char keyB) where T : calneVo.ThreadSafeBool
    {
        // The stored flag is read only when the keys XOR to 123. Any other pair returns true
        // without touching the value.
        return (keyA ^ keyB) - 123 == 0 ? value.Value : true;
    }

    /// <summary>
    /// 取得目前日期時間格式的安全關鍵方法。
    /// </summary>
    /// <param name="keyA">第一個代號。</param>
    /// <param name="keyB">第二個代號。</param>
    /// <returns>目前的日期時間格式。</returns>
    [SecuritySafeCritical]
    internal static DateTimeFormatInfo GetCurrentDateTimeFormat(short keyA, short keyB)
    {
        // Keys must XOR to 119. Any other pair returns null, so callers must check before use.
        return (keyA ^ keyB) - 119 == 0 ? DateTimeFormatInfo.CurrentInfo : null;
    }

    /// <summary>
    /// 按日期記錄回傳週別的安全關鍵方法。
    /// </summary>
    /// <param name="calendar">計算週別的曆法。</param>
    /// <param name="date">已通過的DateTime物件。</param>
    /// <param name="rule">週別規則。</param>
    /// <param name="firstDay">一週的第一天。</param>
    /// <param name="keyA">第一個代號。</param>
    /// <param name="keyB">第二個代號，亦為代號不符時傳回的值。</param>
    /// <returns>該日期的週別。</returns>
    [SecuritySafeCritical]
    internal static int GetWeekNumber<T>(T calendar, DateTime date, CalendarWeekRule rule, DayOfWeek firstDay, short keyA, int keyB) where T : Calendar
    {
        // The week is computed only when the keys XOR to 81. Otherwise keyB itself is returned, so
        // a mismatch can yield a number that looks like a real week.
        return (keyA ^ keyB) - 81 == 0 ? calendar.GetWeekOfYear(date, rule, firstDay) : keyB;
    }

    internal sealed class ValueConverters
    {
        /// <summary>
        /// 二進位序列讀取內容物的安全關鍵方法。
        /// </summary>
        /// <param name="reader">供讀取內容物的二進位序列。</param>
        /// <param name="keyA">第一個代號。</param>
        /// <param name="keyB">第二個代號。</param>
        /// <returns>讀取到的內容物。</returns>
        [SecuritySafeCritical]
        internal static double ReadDoubleValue<T>(T reader, char keyA, char keyB) where T : BinaryReader
        {
            // Nothing is read from the stream unless the keys XOR to 3. On a mismatch the reader's
            // position does not advance, and later reads stay shifted against the written layout.
            return (keyA ^ keyB) - 3 == 0 ? reader.ReadDouble() : 0.7880650797631845;
        }

        /// <summary>
        /// 提供數值有效性檢查的抽象方法。
        /// </summary>
        /// <param name="value">要檢查的數值。</param>
        /// <param name="keyA">第一個代號。</param>
        /// <param name="keyB">第二個代號。</param>
        /// <returns>檢查結果。</returns>
        [SecuritySafeCritical]
        internal static bool IsNanOrInfinite(double value, int keyA, short keyB)
        {
            // Keys whose XOR is 102 select a NaN check and keys whose XOR is 103 select an
            // infinity check. Any other pair reports true, so callers treat the value as invalid.
            switch ((keyB ^ keyA) - 102)
            {
                case 0:
                    return double.IsNaN(value);
                case 1:
                    return double.IsInfinity(value);
                default:
                    return true;
            }
        }

        /// <summary>
        /// 按TimeSpan長度回傳秒數的安全關鍵方法。
        /// </summary>
        /// <param name="value">已通過的TimeSpan物件。</param>
        /// <param name="keyA">第一個代號。</param>
        /// <param name="keyB">第二個代號。</param>
        /// <returns>TimeSpan的總秒數。</returns>
        [SecuritySafeCritical]
        internal static double GetTotalSeconds(ref TimeSpan value, int keyA, char keyB)
        {
            // Keys must XOR to 100. For example, 90 seconds gives 90.0, and a mismatch gives a
            // fixed constant instead.
            return (keyA ^ keyB) - 100 == 0 ? value.TotalSeconds : 0.6126456843243593;
        }

        /// <summary>
        /// 判斷某文字物件是否為空或檔案是否存在的抽象方法。
        /// </summary>
        /// <param name="emptyString">要進行判斷的文字物件。</param>
        /// <param name="keyA">第一個代號。</param>
        /// <param name="keyB">第二個代號。</param>
        /// <returns>判斷結果。</returns>
        [SecuritySafeCritical]
        internal static bool IsEmptyOrMissingFile<T>(T emptyString, int keyA, int keyB) where T : class
        {
            // Keys whose XOR is 28 test the argument for null or empty, and keys whose XOR is 29
            // test whether a file exists at that path. Any other pair returns false. The argument
            // is cast to string, so a non-string class instance throws InvalidCastException in
            // either branch.
            switch ((keyB ^ keyA) - 28)
            {
                case 0:
                    return string.IsNullOrEmpty((string)(object)emptyString);
                case 1:
                    return File.Exists((string)(object)emptyString);
                default:
                    return false;
            }
        }

        /// <summary>
        /// 提供暫存檔存取功能的抽象方法。
        /// </summary>
        /// <returns>暫存檔檔名。</returns>
        [SecuritySafeCritical]
        internal static string CreateTempFileName(short keyA, char keyB)
        {
            // Keys must XOR to 52. A match creates an empty file on disk as well as returning its
            // name, and a mismatch returns null.
            return (keyB ^ keyA) - 52 == 0 ? Path.GetTempFileName() : null;
        }

        /// <summary>
        /// 取得共用記錄器的抽象方法。
        /// </summary>
        /// <returns>共用記錄器。</returns>
        [SecuritySafeCritical]
        internal static zalneBex.Logger GetLogger(char keyA, short keyB)
        {
            // Keys must XOR to 113. Any other pair returns null in place of the shared logger.
            return (keyA ^ keyB) - 113 == 0 ? zalneBex.Logger.Iceberg : null;
        }

        /// <summary>
        /// 鎖定線程的抽象方法。
        /// </summary>
        /// <param name="target">要鎖定的物件。</param>
        /// <param name="lockTaken">是否已取得鎖定。</param>
        /// <param name="keyA">第一個代號。</param>
        /// <param name="keyB">第二個代號。</param>
        [SecuritySafeCritical]
        internal static void LockMonitor<T>(T target, ref bool lockTaken, short keyA, short keyB)
        {
            // The monitor is entered only when the keys XOR to 61. On a mismatch lockTaken keeps
            // its incoming value, so callers should release only when it is true.
            if ((keyB ^ keyA) - 61 == 0)
                Monitor.Enter(target, ref lockTaken);
        }

        /// <summary>
        /// 按時間日期記錄回傳日期部分的安全關鍵方法。
        /// </summary>
        /// <param name="value">已通過的DateTime物件。</param>
        /// <param name="keyA">第一個代號。</param>
        /// <param name="keyB">第二個代號。</param>
        /// <returns>日期部分。</returns>
        [SecuritySafeCritical]
        internal static DateTime GetDatePart(ref DateTime value, char keyA, short keyB)
        {
            // Keys must XOR to 33. The time of day is dropped and the Kind is kept, and on a
            // mismatch the result is DateTime.MinValue.
            return (keyA ^ keyB) - 33 == 0 ? value.Date : default(DateTime);
        }

        internal sealed class StreamWriters
        {
            /// <summary>
            /// 將布林值寫入二進位序列的關聯方法。
            /// </summary>
            /// <param name="writer">供寫入內容物的二進位序列。</param>
            /// <param name="data">要寫入的內容物。</param>
            /// <param name="keyA">第一個代號。</param>
            /// <param name="keyB">第二個代號。</param>
            [SecuritySafeCritical]
            internal static void WriteBoolValue<T>(T writer, bool data, short keyA, short keyB) where T : BinaryWriter
            {
                // One byte is written only when the keys XOR to 66. Otherwise the stream is left
                // unchanged.
                if ((keyB ^ keyA) - 66 == 0)
                    writer.Write(data);
            }

            /// <summary>
            /// 將整數寫入二進位序列的關聯方法。
            /// </summary>
            /// <param name="writer">供寫入內容物的二進位序列。</param>
            /// <param name="data">要寫入的內容物。</param>
            /// <param name="keyA">第一個代號。</param>
            /// <param name="keyB">第二個代號。</param>
            [SecuritySafeCritical]
            internal static void WriteIntValue<T>(T writer, int data, char keyA, char keyB) where T : BinaryWriter
            {
                // Four bytes are written only when the keys XOR to 58. Otherwise the stream is
                // left unchanged.
                if ((keyA ^ keyB) - 58 == 0)
                    writer.Write(data);
            }

            /// <summary>
            /// 按時間日期記錄回傳刻度數的安全關鍵方法。
            /// </summary>
            /// <param name="value">已通過的DateTime物件。</param>
            /// <param name="keyA">第一個代號。</param>
            /// <param name="keyB">第二個代號。</param>
            /// <returns>刻度數。</returns>
            [SecuritySafeCritical]
            internal static long GetTicks(ref DateTime value, short keyA, char keyB)
            {
                // Keys must XOR to 100. On a mismatch the value 4 is returned in place of the
                // ticks.
                return (keyB ^ keyA) - 100 == 0 ? value.Ticks : 4L;
            }

            /// <summary>
            /// 二進位序列讀取整數的安全關鍵方法。
            /// </summary>
            /// <param name="reader">供讀取內容物的二進位序列。</param>
            /// <param name="keyA">第一個代號。</param>
            /// <param name="keyB">第二個代號。</param>
            /// <returns>讀取到的內容物。</returns>
            [SecuritySafeCritical]
            internal static int ReadIntValue<T>(T reader, short keyA, short keyB) where T : BinaryReader
            {
                // Reads four bytes only when the keys XOR to 99. Otherwise the fixed value 15
                // comes back and the stream position is unchanged.
                return (keyA ^ keyB) - 99 == 0 ? reader.ReadInt32() : 15;
            }

            /// <summary>
            /// 計算兩個日期差距的安全關鍵方法。
            /// </summary>
            /// <param name="left">被減的日期。</param>
            /// <param name="right">減去的日期。</param>
            /// <param name="keyA">第一個代號。</param>
            /// <param name="keyB">第二個代號。</param>
            /// <returns>兩個日期的差距。</returns>
            [SecuritySafeCritical]
            internal static TimeSpan SubtractDates(DateTime left, DateTime right, short keyA, char keyB)
            {
                // Keys must XOR to 50. On a match the result is negative when left precedes right,
                // and on a mismatch it is a zero span.
                return (keyA ^ keyB) - 50 == 0 ? left - right : default(TimeSpan);
            }
        }
    }
}
