/*
 * Decodes one fixed-size quote record from a byte buffer into a DailyRecord's public fields,
 * alongside thin static wrappers over file, string, threading and web calls. ReadRecord makes a
 * fresh RecordLayout and turns the record index into a base offset. It then reads each field at
 * base plus a layout position through the Functions and Metafile readers, and returns the same
 * instance.
 */
using System;
using torraNix;

namespace Helpers
{
    internal sealed class DailyRecord
    {
        /// <summary>
        /// (keyA XOR keyB) - 120 picks the test: 0 a folder exists, 2 the text is empty, else a file exists.
        /// </summary>
        internal static bool PathExists<T>(T path, int keyA, int keyB) where T : class
        {
            // Example: keyA 122 with keyB 0 gives 122 - 120 = 2, the empty-text test; keyA 120
            // with keyB 0 gives 0, the folder test.
            switch ((keyA ^ keyB) - 120)
            {
                case 0:
                    // The cast through object lets a generic T reach string; a T that is not a
                    // string throws InvalidCastException here and in the other branches.
                    return System.IO.Directory.Exists((string)(object)path);
                case 2:
                    return string.IsNullOrEmpty((string)(object)path);
                default:
                    return System.IO.File.Exists((string)(object)path);
            }
        }

        internal static string ConvertToString(long value, int keyA, int keyB)
        {
            return value.ToString();
        }

        internal static int FindIndex(string text, string value, int keyA, int keyB)
        {
            // Returns -1 when value is absent and 0 when value is empty, comparing by the current
            // culture.
            return text.IndexOf(value);
        }

        internal static void DeleteFile<T>(T path, int keyA, int keyB) where T : class
        {
            System.IO.File.Delete((string)(object)path);
        }

        internal static T ExchangeValue<T>(ref T target, T value, int keyA, int keyB) where T : class
        {
            return System.Threading.Interlocked.Exchange(ref target, value);
        }

        internal static void CloseResponse<T>(T response, int keyA, int keyB) where T : System.Net.WebResponse
        {
            response.Close();
        }

        /// <summary>
        /// Set by ReadRecord; Symbol, IsValid and Precision are not assigned there and keep
        /// whatever they held before.
        /// </summary>
        public short SymbolLength;
        public short StartPosition;
        public string Symbol;
        public short RecordType;
        public string Description;
        public bool IsValid;
        public DateTime StartDate;
        public DateTime LastUpdate;
        public DateTime EndDate;
        public string Exchange;
        public short Precision;
        public string Currency;
        public bool IsAdjusted;
        public float OpenPrice;
        public float ClosePrice;
        public Fields Values;

        public DailyRecord()
        {
        }

        /// <summary>
        /// Update settings of a portfolio: split adjustment, delayed quotes and the count of
        /// securities done (changed through Interlocked).
        /// </summary>
        internal struct ParseState
        {
            internal bool IsReady;
            internal bool IsComplete;
            internal int Length;
        }

        public object ReadRecord(ref byte[] buffer, ref short index)
        {
            RecordLayout layout = new RecordLayout();
            // Records sit 192 bytes apart and index 0 maps to base 192, not 0: index 2 gives (2 +
            // 1) * 192 = 576, so bytes 0 to 191 are not read by this method.
            long offset = checked((index + 1) * layout.HeaderOffset1);

            // position and length pass by ref, so position is set afresh before every read instead
            // of following on from where the previous reader left it.
            int position = checked((int)(offset + layout.HeaderOffset7));
            int length = layout.HeaderOffset8;
            string lengthText = Functions.ReadTrimmedString(ref buffer, ref position, ref length);
            SymbolLength = Metafile.ParseShort<string>(lengthText, 'ϲ', 1016);

            StartPosition = buffer[checked((int)(offset + layout.HeaderOffset9))];
            RecordType = buffer[checked((int)(offset + layout.PriceOffset2))];
            Values = new Fields(ref buffer[checked((int)(offset + layout.PriceOffset3))]);

            // Any byte at base + 9 other than 42 leaves IsAdjusted false.
            if (buffer[checked((int)(offset + layout.PriceOffset6))] == 42)
            {
                IsAdjusted = true;
            }
            else
            {
                IsAdjusted = false;
            }

            position = checked((int)(offset + layout.PriceOffset8));
            length = layout.PriceOffset9;
            Currency = Functions.ReadTrimmedString(ref buffer, ref position, ref length);

            // Both layout values lose one, so Description starts at base + 139 and spans 51 bytes,
            // ending before the next record at base + 192.
            position = checked((int)(offset + layout.FlagOffset8 - 1L));
            length = checked(layout.FlagOffset9 - 1);
            Description = Functions.ReadTrimmedString(ref buffer, ref position, ref length);

            Exchange = Fields.CharToString(torraNix.My.MyComputer.CharFromCode(buffer[checked((int)(offset + layout.DateOffset8))], 362, 350), 323, 376);

            position = checked((int)(offset + layout.VolumeOffset6));
            // The start and last-update dates are floats at base + 64 and base + 72, turned into
            // dates by readDate; EndDate at base + 126 uses ReadQuoteRecord instead.
            float dateValue = Functions.ReadFloatFromBytes(ref buffer, ref position);
            StartDate = Functions.readDate(ref dateValue);

            position = checked((int)(offset + layout.DateOffset2));
            dateValue = Functions.ReadFloatFromBytes(ref buffer, ref position);
            LastUpdate = Functions.readDate(ref dateValue);

            position = checked((int)(offset + layout.TextOffset5));
            EndDate = Functions.ReadQuoteRecord(ref buffer, ref position);

            position = checked((int)(offset + layout.TextOffset1));
            OpenPrice = Functions.ReadFloatFromBytes(ref buffer, ref position);

            position = checked((int)(offset + layout.TextOffset2));
            ClosePrice = Functions.ReadFloatFromBytes(ref buffer, ref position);

            return this;
        }
    }
}
