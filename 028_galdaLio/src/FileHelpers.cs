/*
 * Wraps single BinaryWriter, BinaryReader, Stream, File, Path, Math, CultureInfo and logger calls
 * in static methods that run only when two key arguments pass a check. Each method XORs its two
 * keys and subtracts a fixed constant, and it performs the wrapped operation only when the result
 * is zero. Otherwise it does nothing or returns a fixed fallback. A few methods use a switch
 * instead, so different XOR results select different operations. The nested classes hold no state,
 * so each call stands alone, and a caller that passes non-matching keys silently gets the
 * fallback.
 */
using System;
using System.Globalization;
using System.IO;
using calneVo;
using zalneBex;

internal sealed class FileHelpers
{
    [System.Security.SecuritySafeCritical]
    internal static void WriteInt<TWriter>(TWriter writer, int value, int key1, short key2) where TWriter : BinaryWriter
    {
        // For example, key1 = 60 and key2 = 2 give 60 ^ 2 = 62, so the int is written. Any other
        // pair writes nothing and leaves the writer's position unchanged.
        if ((key1 ^ key2) - 62 == 0)
        {
            writer.Write(value);
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static bool IsExistingFile<TPath>(TPath path, int key1, char key2) where TPath : class
    {
        // An XOR of 14 selects the null-or-empty test and 15 selects File.Exists. Case 0 therefore
        // returns true for an empty path, not for an existing file.
        switch ((key1 ^ key2) - 14)
        {
            case 0:
                // The cast through object succeeds only if TPath is string at runtime; any other
                // class throws InvalidCastException.
                return string.IsNullOrEmpty((string)(object)path);
            case 1:
                return File.Exists((string)(object)path);
            default:
                return false;
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static long GetTicks(ref DateTime time, short key1, short key2)
    {
        if ((key1 ^ key2) - 23 == 0)
        {
            return time.Ticks;
        }
        // This fallback is returned without reading the time and cannot be told apart from a real
        // tick count of 14.
        return 14L;
    }

    [System.Security.SecuritySafeCritical]
    internal static int GetSign(double value, short key1, int key2)
    {
        if ((key1 ^ key2) - 39 == 0)
        {
            // Math.Sign throws ArithmeticException for NaN, so the NaN check happens only on this
            // path.
            return Math.Sign(value);
        }
        // On a key mismatch the method returns key2 itself, which is generally outside the -1 to 1
        // range of a sign.
        return key2;
    }

    [System.Security.SecuritySafeCritical]
    internal static string GetAppDataFolder(short key1, int key2)
    {
        // The operands appear in swapped order here, but XOR is commutative, so the result is the
        // same.
        if ((key2 ^ key1) - 33 == 0)
        {
            return UserFolders.AppData;
        }
        return null;
    }

    internal sealed class BinaryHelpers
    {
        [System.Security.SecuritySafeCritical]
        internal static void WriteBool<TWriter>(TWriter writer, bool value, short key1, short key2) where TWriter : BinaryWriter
        {
            if ((key1 ^ key2) - 65 == 0)
            {
                writer.Write(value);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool ReadBool<TReader>(TReader reader, int key1, char key2) where TReader : BinaryReader
        {
            if ((key1 ^ key2) - 74 == 0)
            {
                // ReadBoolean throws EndOfStreamException when no byte remains.
                return reader.ReadBoolean();
            }
            // The fallback false looks the same as a boolean actually read as false.
            return false;
        }

        [System.Security.SecuritySafeCritical]
        internal static CultureInfo GetInvariantCulture(int key1, char key2)
        {
            if ((key1 ^ key2) - 82 == 0)
            {
                return CultureInfo.InvariantCulture;
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static long SeekStream<TStream>(TStream stream, long offset, SeekOrigin origin, short key1, int key2) where TStream : Stream
        {
            if ((key1 ^ key2) - 107 == 0)
            {
                // Seek returns the stream's new position.
                return stream.Seek(offset, origin);
            }
            // On a mismatch the stream does not move, yet the requested offset is returned as if
            // it were a position.
            return offset;
        }

        internal sealed class SerializationHelpers
        {
            [System.Security.SecuritySafeCritical]
            internal static void WriteLong<TWriter>(TWriter writer, long value, int key1, short key2) where TWriter : BinaryWriter
            {
                if ((key2 ^ key1) - 63 == 0)
                {
                    writer.Write(value);
                }
            }

            [System.Security.SecuritySafeCritical]
            internal static void WriteDouble<TWriter>(TWriter writer, double value, char key1, int key2) where TWriter : BinaryWriter
            {
                if ((key1 ^ key2) - 65 == 0)
                {
                    writer.Write(value);
                }
            }

            [System.Security.SecuritySafeCritical]
            internal static void ReadSaveData<TReader, TStream>(TReader reader, TStream stream, char key1, int key2) where TReader : BinaryReader where TStream : MemoryStream
            {
                if ((key1 ^ key2) - 13 == 0)
                {
                    // Both the reader and its MemoryStream are passed together to LoadSave.Read.
                    LoadSave.Read(reader, stream);
                }
            }

            [System.Security.SecuritySafeCritical]
            internal static int ReadInt<TReader>(TReader reader, int key1, short key2) where TReader : BinaryReader
            {
                if ((key1 ^ key2) - 62 == 0)
                {
                    return reader.ReadInt32();
                }
                // The fallback returns key1 rather than a value read from the stream.
                return key1;
            }

            [System.Security.SecuritySafeCritical]
            internal static string ReadString<TReader>(TReader reader, int key1, char key2) where TReader : BinaryReader
            {
                if ((key1 ^ key2) - 58 == 0)
                {
                    // This reads the length-prefixed format that BinaryWriter.Write(string)
                    // produces, which matches WriteString below.
                    return reader.ReadString();
                }
                return null;
            }

            [System.Security.SecuritySafeCritical]
            internal static Logger GetLogger(int key1, char key2)
            {
                if ((key2 ^ key1) - 125 == 0)
                {
                    return Logger.Iceberg;
                }
                return null;
            }

            [System.Security.SecuritySafeCritical]
            internal static void LogError<TLogger, TException>(TLogger logger, TException exception, int key1, char key2) where TLogger : Logger where TException : Exception
            {
                if ((key2 ^ key1) - 33 == 0)
                {
                    logger.Error(exception);
                }
            }

            [System.Security.SecuritySafeCritical]
            internal static double RoundValue(double value, char key1, short key2)
            {
                // An XOR of 92 gives Math.Abs, 93 gives Math.Ceiling and 94 gives Math.Round.
                // Math.Round rounds halves to even, so 2.5 becomes 2.
                switch ((key2 ^ key1) - 92)
                {
                    case 0:
                        return Math.Abs(value);
                    case 1:
                        return Math.Ceiling(value);
                    case 2:
                        return Math.Round(value);
                    default:
                        // The default returns this constant whatever the input value is.
                        return 1.7450853790886487;
                }
            }
        }

        internal sealed class ValueSerializers
        {
            [System.Security.SecuritySafeCritical]
            internal static void WriteString<TText, TWriter>(TWriter writer, TText text, short key1, char key2) where TText : class where TWriter : BinaryWriter
            {
                if ((key2 ^ key1) - 98 == 0)
                {
                    // Writing a null string throws ArgumentNullException.
                    writer.Write((string)(object)text);
                }
            }

            [System.Security.SecuritySafeCritical]
            internal static long ReadLong<TReader>(TReader reader, short key1, short key2) where TReader : BinaryReader
            {
                if ((key2 ^ key1) - 75 == 0)
                {
                    // This reads the eight bytes that WriteLong writes with
                    // BinaryWriter.Write(long).
                    return reader.ReadInt64();
                }
                return 2L;
            }

            [System.Security.SecuritySafeCritical]
            internal static double ReadDoubleValue<TReader>(TReader reader, short key1, int key2) where TReader : BinaryReader
            {
                if ((key2 ^ key1) - 28 == 0)
                {
                    return reader.ReadDouble();
                }
                return 0.3556679674905821;
            }

            [System.Security.SecuritySafeCritical]
            internal static bool IsFiniteValidPrice(double value, short key1, int key2)
            {
                // An XOR of 29 returns true for NaN, 30 returns true for either infinity, and 31
                // defers to Extensions.IsValidPrice. A true result therefore means different
                // things depending on the keys.
                switch ((key1 ^ key2) - 29)
                {
                    case 0:
                        return double.IsNaN(value);
                    case 1:
                        return double.IsInfinity(value);
                    case 2:
                        return Extensions.IsValidPrice(value);
                    default:
                        return false;
                }
            }

            [System.Security.SecuritySafeCritical]
            internal static string CombinePath<TFirst, TSecond>(TFirst first, TSecond second, int key1, short key2) where TFirst : class where TSecond : class
            {
                if ((key2 ^ key1) - 18 == 0)
                {
                    // Path.Combine throws ArgumentNullException if either part is null. If the
                    // second part is rooted, it returns the second part unchanged.
                    return Path.Combine((string)(object)first, (string)(object)second);
                }
                return null;
            }
        }
    }
}
