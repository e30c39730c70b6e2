using System;
using System.IO;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using torraNix;
using torraNix.My;

namespace Helpers
{
    /// <summary>
    /// Byte offsets within one fixed-size security record, counted from the record's first byte.
    /// Each record is RecordStride bytes long. Several fields share values, so Id..Flag and
    /// Price..Low overlap at offsets 0 to 5.
    /// </summary>
    internal sealed class RecordLayout2
    {
        public short RecordStride;

        public short IdOffset;

        public short NameOffset;

        public short TypeOffset;

        public short SizeOffset;

        public short FlagOffset;

        public short PriceOffset;

        public short VolumeOffset;

        public short OpenOffset;

        public short CloseOffset;

        public short HighOffset;

        public short LowOffset;

        public short DateOffset;

        public short TimeOffset;

        public short Slot16Offset;

        public short Slot23Offset;

        public short Slot24Offset;

        public short Slot25Offset;

        public short Slot26Offset;

        public short Slot27Offset;

        public short Slot28Offset;

        public short Slot29Offset;

        public short Slot30Offset;

        public short Slot31Offset;

        public short Slot32Offset;

        public short Slot33Offset;

        public short Slot34Offset;

        public short Slot35Offset;

        public short Slot36Offset;

        public short Slot14Offset;

        public short Slot50Offset;

        public short Slot51Offset;

        public short Slot52Offset;

        /// <summary>
        /// The Slot fields are named after their offsets. Label spans offsets 7 to 22 (16 bytes),
        /// and Description spans 36 to 49 (14 bytes).
        /// </summary>
        public RecordLayout2()
        {
            this.RecordStride = 53;
            this.IdOffset = 0;
            this.NameOffset = 1;
            this.TypeOffset = 2;
            this.SizeOffset = 3;
            this.FlagOffset = 4;
            this.PriceOffset = 0;
            this.VolumeOffset = 1;
            this.OpenOffset = 2;
            this.CloseOffset = 3;
            this.HighOffset = 4;
            this.LowOffset = 5;
            this.DateOffset = 6;
            this.TimeOffset = 7;
            this.Slot16Offset = 16;
            this.Slot23Offset = 23;
            this.Slot24Offset = 24;
            this.Slot25Offset = 25;
            this.Slot26Offset = 26;
            this.Slot27Offset = 27;
            this.Slot28Offset = 28;
            this.Slot29Offset = 29;
            this.Slot30Offset = 30;
            this.Slot31Offset = 31;
            this.Slot32Offset = 32;
            this.Slot33Offset = 33;
            this.Slot34Offset = 34;
            this.Slot35Offset = 35;
            this.Slot36Offset = 36;
            this.Slot14Offset = 14;
            this.Slot50Offset = 50;
            this.Slot51Offset = 51;
            this.Slot52Offset = 52;
        }

        internal static int GetStringLength<T0>(T0 text, int key1, char key2) where T0 : class
        {
            return Strings.Len((string)(object)text);
        }

        internal static void LoadDocument<T0, T1>(T0 document, T1 path, short key1, short key2) where T0 : XmlDocument where T1 : class
        {
            // With no resolver, external DTDs and entities named in the file are not fetched
            // during Load.
            document.XmlResolver = null;
            document.Load((string)(object)path);
        }
    }
}
namespace Helpers
{
    /// <summary>
    /// Fills its own fields from one record and returns itself. Each call overwrites the values
    /// from the previous record.
    /// </summary>
    internal sealed class RecordReader
    {
        public short FirstByte;

        public string Title;

        public short SecondByte;

        public short ThirdByte;

        public string Label;

        public bool IsFlagOn;

        public DateTime CreatedAt;

        public DateTime ModifiedAt;

        public string Code;

        public short Marker;

        public string Description;

        public bool IsActive;

        public RecordReader()
        {
        }

        public object ReadRecord(ref byte[] buffer, ref short index)
        {
            // A fresh layout is built on every call, so any length written back into it below
            // lasts only for this call.
            RecordLayout2 layout = new RecordLayout2();
            // Record 0 starts after the first 53 bytes, so index 2 starts at byte 159. The checked
            // short arithmetic throws OverflowException from index 618 on, because 619 * 53 =
            // 32807.
            short start = checked((short)((index + 1) * layout.RecordStride));

            this.FirstByte = buffer[checked((short)(start + layout.PriceOffset))];

            // The title is a 16-bit value read at offset 1 and turned into text.
            long titlePosition = checked((short)(start + layout.VolumeOffset));
            this.Title = DailyRecord.ConvertToString(Functions.ReadInt16Value(ref buffer, ref titlePosition), 'ϐ', 900);

            this.SecondByte = buffer[checked((short)(start + layout.CloseOffset))];
            this.ThirdByte = buffer[checked((short)(start + layout.HighOffset))];

            // The string reader may change labelLength through ref. The possibly changed value is
            // copied back into the local layout.
            int labelPosition = checked((short)(start + layout.TimeOffset));
            int labelLength = layout.Slot16Offset;
            this.Label = Functions.ReadTrimmedString(ref buffer, ref labelPosition, ref labelLength);
            layout.Slot16Offset = checked((short)labelLength);

            // The flag is on only when the byte is ASCII 'Y' (89). Any other value means off.
            this.IsFlagOn = buffer[checked((short)(start + layout.Slot24Offset))] == 89;

            // The two dates are 4 bytes apart, at offsets 25 and 29.
            short datePosition = checked((short)(start + layout.Slot25Offset));
            this.CreatedAt = Functions.ReadDateFromBytes(ref buffer, ref datePosition);
            datePosition = checked((short)(start + layout.Slot29Offset));
            this.ModifiedAt = Functions.ReadDateFromBytes(ref buffer, ref datePosition);

            this.Code = Fields.CharToString(MyComputer.CharFromCode(buffer[checked((short)(start + layout.Slot33Offset))], 299, 287), 295, 284);
            this.Marker = buffer[checked((short)(start + layout.Slot34Offset))];

            // The description is read from offset 36 rather than 35. Offset 34 holds Marker.
            int descriptionPosition = checked((short)(start + layout.Slot36Offset));
            int descriptionLength = layout.Slot14Offset;
            this.Description = Functions.ReadTrimmedString(ref buffer, ref descriptionPosition, ref descriptionLength);
            layout.Slot14Offset = checked((short)descriptionLength);

            this.IsActive = buffer[checked((short)(start + layout.Slot24Offset))] == 42;
            return this;
        }

        public string GetKey()
        {
            // The key is formatted from FirstByte placed between two fixed text pieces.
            object result = QuoteRecord.FormatText<string, string, string>(Quote.DecodeString(null, 2060288194, 1), DailyRecord.ConvertToString(FirstByte, 'ɫ', 575), Quote.DecodeString(null, 2060289836, 4), 23, 125);
            return (string)result;
        }

        internal static string ReadText<T0>(T0 reader, int key1, int key2) where T0 : StreamReader
        {
            return reader.ReadToEnd();
        }

        internal static void RecordError<T0>(T0 exception, char key1, int key2) where T0 : Exception
        {
            // This records the exception in the Visual Basic runtime's project error state. It
            // does not rethrow.
            ProjectData.SetProjectError(exception);
        }

        internal static byte ConvertToByte(long value, short key1, short key2)
        {
            // Convert.ToByte throws OverflowException for values outside 0 to 255.
            return System.Convert.ToByte(value);
        }

        internal static int ReadInt32(byte[] bytes, int offset, int key1, short key2)
        {
            // BitConverter reads in the machine's byte order. It throws when fewer than 4 bytes
            // remain after offset.
            return BitConverter.ToInt32(bytes, offset);
        }
    }
}
