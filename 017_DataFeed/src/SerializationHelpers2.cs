/*
 * Wraps single calls on binary readers and writers, streams, files, thread-safe flags, monitors, a
 * logger and DateTime or double values as static helpers. Most helpers ignore their trailing key
 * and check arguments and pass straight through. A few use the XOR of those two arguments to pick
 * which operation runs, and return a fixed fallback when the result matches no case.
 */
using System;
using System.IO;
using System.Threading;
using calneVo;
using zalneBex;

internal sealed class SerializationHelpers2
{
    [global::System.Security.SecuritySafeCritical]
    internal static bool ReadFlag<TReader>(TReader reader, short key, short check) where TReader : BinaryReader
    {
        return reader.ReadBoolean();
    }

    [global::System.Security.SecuritySafeCritical]
    internal static void SetThreadSafeFlag<TFlag>(TFlag flag, bool value, char key, int check) where TFlag : ThreadSafeBool
    {
        flag.Value = value;
    }

    [global::System.Security.SecuritySafeCritical]
    internal static long SeekStream<TStream>(TStream stream, long offset, SeekOrigin origin, char key, int check) where TStream : Stream
    {
        return stream.Seek(offset, origin);
    }

    [global::System.Security.SecuritySafeCritical]
    internal static long ReadInt64Value<TReader>(TReader reader, short key, short check) where TReader : BinaryReader
    {
        return reader.ReadInt64();
    }

    [global::System.Security.SecuritySafeCritical]
    internal static bool CompareDateTimes(DateTime first, DateTime second, short key, int check)
    {
        // The operator is chosen from the XOR minus 35. For example, key 2 and check 38 give 38 ^
        // 2 = 36, then 36 - 35 = 1, so the method returns first > second. Results outside 0–4
        // return false, and there is no case for plain equality.
        switch ((check ^ key) - 35)
        {
            case 0:
                return first < second;
            case 1:
                return first > second;
            case 2:
                return first != second;
            case 3:
                return first >= second;
            case 4:
                return first <= second;
        }
        return false;
    }

    [global::System.Security.SecuritySafeCritical]
    internal static void ReadIntoMemory<TStream, TReader>(TReader reader, TStream stream, char key, short check) where TStream : MemoryStream where TReader : BinaryReader
    {
        // Both the reader and the target stream go to LoadSave.Read, and key and check are unused.
        LoadSave.Read(reader, stream);
    }

    internal sealed class ScalarHelpers
    {
        [global::System.Security.SecuritySafeCritical]
        internal static void WriteInt64<TWriter>(TWriter writer, long value, int key, int check) where TWriter : BinaryWriter
        {
            writer.Write(value);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static double RoundAbsolute(double value, short key, int check)
        {
            // Case 0 returns the absolute value. Case 1 uses Math.Round's default to-even
            // rounding, so 2.5 becomes 2. Any other result returns the fixed constant below, not
            // the input.
            switch ((check ^ key) - 35)
            {
                case 0:
                    return Math.Abs(value);
                case 1:
                    return Math.Round(value);
            }
            return 0.5062709405331464;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void DeleteFile<TPath>(TPath path, short key, short check) where TPath : class
        {
            // The path passes through object to string, so a TPath that is not a string throws
            // InvalidCastException here.
            File.Delete((string)(object)path);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void LogError<TException, TLogger>(TLogger logger, TException exception, short key, char check) where TException : Exception where TLogger : Logger
        {
            logger.Error(exception);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void ExitMonitor<TLock>(TLock lockObject, short key, int check)
        {
            // The calling thread must already hold the monitor on this same object, or
            // Monitor.Exit throws SynchronizationLockException.
            Monitor.Exit(lockObject);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static double SelectExtreme(double first, double second, char key, int check)
        {
            // The operands are key ^ check with offset 58. For example, key 58 and check 0 give 0,
            // which selects Max. Unmatched results return second unchanged.
            switch ((key ^ check) - 58)
            {
                case 0:
                    return Math.Max(first, second);
                case 1:
                    return Math.Min(first, second);
            }
            return second;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static int GetMonth(ref DateTime date, char key, char check)
        {
            return date.Month;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static DateTime AddSecondsTo(ref DateTime date, double seconds, short key, char check)
        {
            // AddSeconds throws ArgumentOutOfRangeException if the result falls outside DateTime's
            // range.
            return date.AddSeconds(seconds);
        }
    }
}
