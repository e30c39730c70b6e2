/*
 * Parses one record at a fixed position in a shared byte buffer into public fields. ReadRecord
 * finds the record from its index and from offsets held in a KeyCodeTable. It then fills in the
 * length, the field set, the name, two dates, the code and the description, and returns the same
 * instance. ReadText and ReadChar turn raw bytes into text. GetTitle uses the RecordLength that
 * ReadRecord stored, so ReadRecord must run first.
 */
using System;
using Microsoft.VisualBasic;

namespace App.Quotes
{
    internal sealed class RecordReader
    {
        public RecordReader()
        {
        }

        /// <summary>
        /// Records sit in slots of CodeSlot01 bytes, counted from one: with a slot size of 50,
        /// index 0 starts at 50 and index 2 at 150. The offset arithmetic is checked, so an
        /// overflowing index or slot size throws OverflowException instead of wrapping.
        /// </summary>
        public object ReadRecord(ref byte[] buffer, ref short index)
        {
            KeyCodeTable table = new KeyCodeTable();
            long recordStart = checked((index + 1) * table.CodeSlot01);

            long lengthOffset = checked(recordStart + table.CodeSlot23);
            // The narrowing cast is checked too, so a length above 32767 throws.
            RecordLength = checked((short)torraNix.Functions.ႤႳ(ref buffer, ref lengthOffset));

            // Passes a reference to the byte at the field-set offset, not a copy of the buffer.
            FieldSet = new torraNix.Fields(ref buffer[checked((int)(recordStart + table.CodeSlot27))]);

            // These sizes are set to the same values on every read and are not taken from the
            // buffer.
            FirstFieldSize = 28;
            SecondFieldSize = 7;

            int nameOffset = checked((int)(recordStart + table.CodeSlot11));
            int nameLength = table.CodeSlot12;
            Name = torraNix.Functions.ႨႷ(ref buffer, ref nameOffset, ref nameLength);
            table.CodeSlot12 = checked((short)nameLength);

            int firstDateOffset = checked((int)(recordStart + table.CodeSlot39));
            Date = torraNix.Functions.ႤႨ(ref buffer, ref firstDateOffset);

            int lastDateOffset = checked((int)(recordStart + table.CodeSlot43));
            LastDate = torraNix.Functions.ႤႨ(ref buffer, ref lastDateOffset);

            int codeOffset = checked((int)(recordStart + table.CodeSlot20));
            Code = ReadChar(ref buffer, ref codeOffset);

            int descriptionOffset = checked((int)(recordStart + table.CodeSlot09));
            int descriptionLength = table.CodeSlot10;
            Description = ReadText(ref buffer, ref descriptionOffset, ref descriptionLength);
            table.CodeSlot10 = checked((short)descriptionLength);

            return this;
        }

        /// <summary>
        /// The result is cast with as, so a join that returns a non-string gives null instead of
        /// throwing.
        /// </summary>
        public string GetTitle()
        {
            object title = KeyCodeTable.JoinOrReplaceText<string, string, string>(
                QuoteFetcher2.DecodeString(372341718, null, 14, 3),
                torraNix.Quote.Ⴄ(RecordLength, 470, 'ǯ'),
                QuoteFetcher2.DecodeString(372341704, null, 0, 1),
                633,
                589);
            return title as string;
        }

        /// <summary>
        /// Appends the converted form of each byte from offset until the first zero byte or until
        /// length bytes have been read. Bytes after a zero are still visited but ignored. For the
        /// bytes A, B, 0, C with length 4, only A and B are appended. The joined text is then
        /// trimmed of surrounding whitespace.
        /// </summary>
        private string ReadText(ref byte[] buffer, ref int offset, ref int length)
        {
            string text = QuoteFetcher2.DecodeString(372341137, null, 5, 0);
            bool terminated = false;

            for (int position = 0; position < length; position = checked(position + 1))
            {
                if (buffer[checked(offset + position)] == 0)
                {
                    terminated = true;
                }

                if (!terminated)
                {
                    text = QuoteRecord.JoinPair<string, string>(
                        text,
                        QuoteRecord.CharToText(QuoteDownloader.IntToChar(buffer[checked(offset + position)], 521, 638), 316, 'Š'),
                        90,
                        ';') as string;
                }
            }

            return Strings.Trim(text);
        }

        /// <summary>
        /// Reads just the one byte at offset and leaves offset unchanged.
        /// </summary>
        private string ReadChar(ref byte[] buffer, ref int offset)
        {
            return QuoteRecord.CharToText(QuoteDownloader.IntToChar(buffer[offset], 542, 617), 143, 'Ó');
        }

        /// <summary>
        /// Set by ReadRecord; it stays 0 until a record has been read.
        /// </summary>
        public short RecordLength;

        public string Ticker;

        public short FirstFieldSize;

        public short SecondFieldSize;

        public string Name;

        public bool IsAdjusted;

        public DateTime Date;

        public DateTime LastDate;

        public string Code;

        public short Offset;

        public string Description;

        public bool IsValid;

        public torraNix.Fields FieldSet;

        internal static char[] Separators;
    }
}
