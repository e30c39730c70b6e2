using System;
using System.IO;
using System.Net;
using System.Security;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using torraNix;

namespace Helpers
{
    internal sealed class QuoteRecord
    {
        public short RecordType;

        public string Symbol;

        public short Length;

        public short Category;

        public string Description;

        public bool IsActive;

        public DateTime StartDate;

        public DateTime EndDate;

        public string Code;

        public short Scale;

        public string Name;

        public bool IsDelisted;

        public Fields FieldData;

        private static bool resolverAttached;

        public object ReadRecord(ref byte[] f, ref short x)
        {
            FileHelper layout = new FileHelper();
            // Record x starts at (x + 1) * Slot01, so one slot-sized block comes before record 0.
            // With Slot01 = 100 and x = 2, the record starts at byte 300. Checked arithmetic
            // throws OverflowException instead of wrapping on a large index.
            long offset = checked((x + 1) * layout.Slot01);

            long typePosition = checked(offset + layout.Slot23);
            RecordType = checked((short)Functions.ReadInt16Value(ref f, ref typePosition));

            // Reads the byte at Slot27 inside the record; an index past the array end throws
            // IndexOutOfRangeException.
            FieldData = new Fields(ref f[checked((int)(offset + layout.Slot27))]);

            // These two values are fixed and are never read from the file.
            Length = 28;
            Category = 7;
            int position = checked((int)(offset + layout.Slot11));
            int size = layout.Slot12;
            Description = Functions.ReadTrimmedString(ref f, ref position, ref size);
            // The size the reader hands back is stored into Slot12 of this local layout; the
            // checked cast throws if it exceeds short.MaxValue.
            layout.Slot12 = checked((short)size);

            position = checked((int)(offset + layout.Slot39));
            StartDate = Functions.ReadQuoteRecord(ref f, ref position);

            position = checked((int)(offset + layout.Slot43));
            EndDate = Functions.ReadQuoteRecord(ref f, ref position);

            position = checked((int)(offset + layout.Slot20));
            Code = ReadCharacter(ref f, ref position);

            position = checked((int)(offset + layout.Slot09));
            size = layout.Slot10;
            Name = ReadText(ref f, ref position, ref size);
            layout.Slot10 = checked((short)size);

            return this;
        }

        public string BuildKey()
        {
            // 941 ^ 967 is 106, so FormatText takes its concatenation branch rather than replace.
            return FormatText<string, string, string>(
                Quote.DecodeString(null, 2060288194, 1),
                DailyRecord.ConvertToString(RecordType, 'ͭ', 825),
                Quote.DecodeString(null, 2060288216, 7),
                941,
                967);
        }

        /// <summary>
        /// Copies at most y bytes from x, stopping at the first zero byte. The loop still runs to y
        /// without appending, so every byte in the range must lie inside the array. The result is
        /// trimmed, so a field of only spaces or zeros gives an empty trimmed string.
        /// </summary>
        private string ReadText(ref byte[] f, ref int x, ref int y)
        {
            string text = Quote.DecodeString(null, 2060288642, 5);
            bool terminated = false;
            for (int index = 0; index < y; index = checked(index + 1))
            {
                if (f[checked(x + index)] == 0)
                {
                    terminated = true;
                }
                if (!terminated)
                {
                    text = FileHelper.ConcatToString<string, string>(text, Fields.CharToString(torraNix.My.MyComputer.CharFromCode(f[checked(x + index)], 266, 318), 235, 208), 710, 680);
                }
            }
            return Strings.Trim(text);
        }

        private string ReadCharacter(ref byte[] f, ref int x)
        {
            return Fields.CharToString(torraNix.My.MyComputer.CharFromCode(f[x], 516, 560), 449, 506);
        }

        [SecuritySafeCritical]
        static QuoteRecord()
        {
            EnsureResolverAttached();
        }

        [SecuritySafeCritical]
        internal static void EnsureResolverAttached()
        {
            if (resolverAttached)
            {
                return;
            }
            // Double-checked lock: the unlocked test keeps repeat calls cheap, and the locked test
            // ensures ResourceResolve gets the handler only once, even when threads race.
            lock (typeof(QuoteRecord))
            {
                if (!resolverAttached)
                {
                    // The flag is set before the handler is added, so a failure while subscribing
                    // leaves the handler unattached for good.
                    resolverAttached = true;
                    AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(torraNix.My.Resources.Resources.ResolveAssembly);
                }
            }
        }

        [SecuritySafeCritical]
        internal static string FormatText<T0, T1, T2>(T0 first, T1 second, T2 third, int key, short selector)
            where T0 : class
            where T1 : class
            where T2 : class
        {
            // The selector XOR key minus 106 picks the operation: 0 joins the three strings, 1
            // replaces second with third in first, and any other value returns null.
            switch ((selector ^ key) - 106)
            {
                case 0:
                    return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
                case 1:
                    return ((string)(object)first).Replace((string)(object)second, (string)(object)third);
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static void CloseResponse<T0>(T0 response, char key, char selector) where T0 : HttpWebResponse
        {
            if ((selector ^ key) - 71 == 0)
            {
                response.Close();
            }
        }

        [SecuritySafeCritical]
        internal static string FormatDate(DateTime value, char key, int selector)
        {
            if ((key ^ selector) - 105 == 0)
            {
                return Conversions.ToString(value);
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static int CompareDates(DateTime first, DateTime second, char key, char selector)
        {
            if ((key ^ selector) - 72 == 0)
            {
                return DateTime.Compare(first, second);
            }
            return 0;
        }

        [SecuritySafeCritical]
        internal static char GetCharAt<T0>(T0 text, int index, int key, short selector) where T0 : class
        {
            if ((selector ^ key) - 81 == 0)
            {
                return ((string)(object)text)[index];
            }
            // A key and selector that do not match return '|' instead of reading the string, so
            // index is never checked in that case.
            return '|';
        }

        [SecuritySafeCritical]
        internal static int IncrementCounter(ref int counter, char key, short selector)
        {
            if ((selector ^ key) - 99 == 0)
            {
                return Interlocked.Increment(ref counter);
            }
            return 3;
        }

        [SecuritySafeCritical]
        internal static void WriteBytes<T0>(T0 stream, byte[] buffer, int offset, int count, short key, short selector) where T0 : Stream
        {
            if ((selector ^ key) - 81 == 0)
            {
                stream.Write(buffer, offset, count);
            }
        }
    }
}
