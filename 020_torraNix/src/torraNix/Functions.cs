/*
 * Converts between program values and the byte layouts of fixed-size binary files, and does the
 * file input and output around them. Prices and dates are stored as four-byte floats whose top
 * byte holds the exponent and whose bit 23 holds the sign. Several readers and writers translate
 * between that form and IEEE singles. Dates travel as the decimal number (year − 1900) × 10000 +
 * month × 100 + day, and times as HHMMSS. The Serialize methods fill zeroed 53-, 192- and 150-byte
 * record buffers at offsets taken from layout objects, and pack quote arrays field by field. The
 * file helpers first adjust a folder path, which is passed by reference so the caller's string
 * changes too, and then read, create, write or check attributes of files under it.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Helpers;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace torraNix
{
	/// <summary>
	/// Marked as a Visual Basic standard module, so callers reach these static members without
	/// naming the class.
	/// </summary>
	[StandardModule]
	public sealed class Functions
	{
		internal static char[] CharTable;

		/// <summary>
		/// Reads a whole file into a byte array; returns null instead of throwing when the read
		/// fails, so callers that index the result must check for null first.
		/// </summary>
		internal static byte[] StringToBytes(string path)
		{
			Array result;
			try
			{
				result = Fields.ReadFileBytes<string>(path, 753, 678);
			}
			catch (Exception ex)
			{
				// The error is recorded and the project error is cleared, so the failure shows
				// only as the null result.
				RecordReader.RecordError<Exception>(ex, '\u0087', 191);
				result = null;
				ProjectData.ClearProjectError();
			}
			return result as byte[];
		}

		/// <summary>
		/// Decodes four bytes where byte 3 is the exponent biased by 2 more than IEEE, bit 23 is
		/// the sign and the low 23 bits are the mantissa with an implied leading 1. For example,
		/// bytes 00 00 00 81 give bits 0x81000000: mantissa 0, exponent 0x81 − 2 = 127, positive,
		/// and the result is 2^23 × 2^(127 − 150) = 1.
		/// </summary>
		internal static float ReadMbfSingle(ref byte[] bytes, ref int offset)
		{
			float byte0 = Fields.IntToFloat(bytes[offset] & 255, 898, 930);
			float byte1 = Fields.IntToFloat(bytes[checked(offset + 1)] & 255, 730, 762);
			float byte2 = Fields.IntToFloat(bytes[checked(offset + 2)] & 255, 625, 593);
			float byte3 = Fields.IntToFloat(bytes[checked(offset + 3)] & 255, 624, 592);
			// Rebuilds the 32-bit pattern little-endian: byte 0 is the lowest byte and byte 3 the
			// highest.
			long bits = checked((long)My.Resources.Resources.RoundValue(byte3, 'Ύ', 949) << 24 | (long)My.Resources.Resources.RoundValue(byte2, 'ʼ', 647) << 16 | (long)My.Resources.Resources.RoundValue(byte1, 'Ϊ', 913) << 8 | (long)My.Resources.Resources.RoundValue(byte0, 'ů', 340));
			long mantissa = bits & 8388607L;
			long exponent = checked((bits >> 24 & 255L) - 2L);
			float sign = (bits >> 16 & 128L) != 0L ? -1f : 1f;
			// An all-zero pattern means 0; without this check the implied leading bit would turn
			// it into a tiny nonzero value.
			if (byte0 == 0f & byte1 == 0f & byte2 == 0f & byte3 == 0f)
			{
				return 0f;
			}
			return (float)(sign * (mantissa | 8388608L) * Math.Pow(2d, checked(exponent - 150L)));
		}

		/// <summary>
		/// Turns the exponent-in-top-byte format into an IEEE single in place by rewriting the
		/// upper 16 bits of the pattern through the overlay struct. The low 16 mantissa bits are
		/// kept unchanged.
		/// </summary>
		internal static float ReadCompactSingle(ref byte[] bytes, ref int offset)
		{
			FloatBitsUnion value = default(FloatBitsUnion);
			value.FloatValue = Quote.ReadSingleFromBytes(bytes, offset, 'ģ', 'ł');
			if (value.IntBits == 0U)
			{
				return 0f;
			}
			uint high = value.IntBits >> 16;
			// Subtracts 2 from the exponent byte in bits 15..8. It is done as unsigned arithmetic,
			// so a borrow wraps and sets bit 15.
			uint exponent = unchecked((uint)((high & 65280U) - 512L));
			// Returns 0 when the subtraction changes bit 15. For example, exponent byte 1 gives
			// 0x0100 − 0x0200, which wraps with bit 15 set while the input's bit 15 was clear.
			if ((exponent & 32768U) != (high & 32768U))
			{
				return 0f;
			}
			// Keeps mantissa bits 6..0 and moves the sign from bit 7 to bit 15.
			high = high & 127U | high << 8 & 32768U;
			// Shifts the adjusted exponent down one bit into bits 14..7, where IEEE keeps its
			// exponent.
			high |= exponent >> 1;
			value.IntBits = value.IntBits & 65535U | high << 16;
			return value.FloatValue;
		}

		/// <summary>
		/// Splits a date number into day (last two digits), month (next two) and year offset from
		/// 1900. Non-positive values take the second branch, which adds 1000000 before extracting
		/// day and month. A value of 0 or an out-of-range part makes the DateTime constructor
		/// throw.
		/// </summary>
		internal static DateTime SingleToDateTime(ref float dateValue)
		{
			long value = checked((long)My.Resources.Resources.RoundValue(dateValue, '̝', 806));
			long day;
			long month;
			short year;
			if (value > 0L)
			{
				day = value % 100L;
				value = checked((long)My.Resources.Resources.RoundValue(value / 100d, '̜', 807));
				month = value % 100L;
				value = checked((long)My.Resources.Resources.RoundValue(value / 100d, 'Ƨ', 412));
				year = checked((short)(1900L + value));
			}
			else
			{
				value = checked(1000000L + value);
				day = value % 100L;
				value = checked((long)My.Resources.Resources.RoundValue(value / 100d, 'Ť', 351));
				month = value % 100L;
				value = checked((long)My.Resources.Resources.RoundValue(dateValue, 'ģ', 280));
				value = checked((long)My.Resources.Resources.RoundValue(value / 100d, 'ɥ', 606));
				value = checked((long)Math.Round(value / 100d));
				year = checked((short)(1900L + value));
			}
			return checked(new DateTime(year, (int)month, (int)day));
		}

		/// <summary>
		/// Reads the value as HHMMSS. For example, 143059 gives 14 hours, 30 minutes and 59
		/// seconds.
		/// </summary>
		public static TimeSpan SingleToTimespan(float TIME)
		{
			int value = checked((int)My.Resources.Resources.RoundValue(TIME, 'ç', 220));
			int hours = value / 10000;
			int rest = checked(value - hours * 10000);
			int minutes = rest / 100;
			int seconds = checked(rest - minutes * 100);
			return new TimeSpan(hours, minutes, seconds);
		}

		/// <summary>
		/// Decodes the time the same way as SingleToTimespan and adds it to the given date.
		/// </summary>
		public static DateTime GetTotalDateTime(DateTime OnlyDate, float TIME)
		{
			int value = checked((int)My.Resources.Resources.RoundValue(TIME, 'Έ', 947));
			int hours = value / 10000;
			int rest = checked(value - hours * 10000);
			int minutes = rest / 100;
			int seconds = checked(rest - minutes * 100);
			TimeSpan time = new TimeSpan(hours, minutes, seconds);
			return OnlyDate + time;
		}

		/// <summary>
		/// Reads a 16-bit value in little-endian order: the byte at offset + 1 supplies the high
		/// byte.
		/// </summary>
		internal static int ReadInt16Value(ref byte[] bytes, ref long offset)
		{
			byte high = bytes[checked((int)(offset + 1L))];
			object low = bytes[checked((int)offset)];
			return StockHelpers.ConvertToInt<object>(QuoteComparer.CombineObjects<object, object>((short)(high << 8), low, 484, 504), 135, 203);
		}

		/// <summary>
		/// Walks from offset + length back down to offset, prepending each nonzero byte. This reads
		/// length + 1 bytes in forward order with zeros dropped, then trims spaces. The caller's
		/// length ends at −1 because it is passed by reference and counted down.
		/// </summary>
		internal static string ReadTrimmedString(ref byte[] bytes, ref int offset, ref int length)
		{
			string text = string.Empty;
			while (checked(length + 1) > 0)
			{
				if (bytes[checked(offset + length)] != 0)
				{
					text = FileHelper.ConcatToString<string, string>(Fields.CharToString(My.MyComputer.CharFromCode(bytes[checked(offset + length)], 1016, 972), 337, 362), text, 175, 193);
				}
				length = checked(length - 1);
			}
			return Strings.Trim(text);
		}

		/// <summary>
		/// Widens the short offset for ReadCompactSingle, stores it back, and interprets the
		/// converted float as a date number via readDate.
		/// </summary>
		internal static DateTime ReadDateFromBytes(ref byte[] bytes, ref short offset)
		{
			int position = offset;
			float value = ReadCompactSingle(ref bytes, ref position);
			offset = checked((short)position);
			return readDate(ref value);
		}

		/// <summary>
		/// Same decoding as SingleToDateTime, except that a value of 0 returns DateTime.MinValue
		/// instead of reaching the DateTime constructor.
		/// </summary>
		public static DateTime readDate(ref float dateValue)
		{
			long value = checked((long)My.Resources.Resources.RoundValue(dateValue, 'ʣ', 664));
			if (value == 0L)
			{
				return DateTime.MinValue;
			}
			long day;
			long month;
			short year;
			if (value > 0L)
			{
				day = value % 100L;
				value = checked((long)My.Resources.Resources.RoundValue(value / 100d, 'ɂ', 633));
				month = value % 100L;
				value = checked((long)My.Resources.Resources.RoundValue(value / 100d, '×', 236));
				year = checked((short)(1900L + value));
			}
			else
			{
				value = checked(1000000L + value);
				day = value % 100L;
				value = checked((long)My.Resources.Resources.RoundValue(value / 100d, 'ʜ', 679));
				month = value % 100L;
				value = checked((long)My.Resources.Resources.RoundValue(dateValue, 'þ', 197));
				value = checked((long)My.Resources.Resources.RoundValue(value / 100d, 'İ', 267));
				value = checked((long)Math.Round(value / 100d));
				year = checked((short)(1900L + value));
			}
			return checked(new DateTime(year, (int)month, (int)day));
		}

		/// <summary>
		/// Copies four bytes and reinterprets them as an IEEE single in the platform's byte order;
		/// unlike ReadCompactSingle, it does no exponent conversion.
		/// </summary>
		internal static float ReadFloatFromBytes(ref byte[] bytes, ref int offset)
		{
			byte[] buffer = new byte[4];
			buffer[0] = checked((byte)My.Resources.Resources.RoundValue(Fields.IntToFloat(bytes[offset] & 255, 547, 515), 'ɳ', 584));
			buffer[1] = checked((byte)My.Resources.Resources.RoundValue(Fields.IntToFloat(bytes[offset + 1] & 255, 374, 342), 'ȟ', 548));
			buffer[2] = checked((byte)My.Resources.Resources.RoundValue(Fields.IntToFloat(bytes[offset + 2] & 255, 386, 418), 'ɛ', 608));
			buffer[3] = checked((byte)Math.Round((double)Convert.ToSingle(bytes[offset + 3] & 255)));
			return BitConverter.ToSingle(buffer, 0);
		}

		/// <summary>
		/// Reads the four bytes as a little-endian integer and splits it into day, month and a full
		/// year with no 1900 offset added. A year of 0 or less returns DateTime.MinValue.
		/// </summary>
		internal static DateTime ReadQuoteRecord(ref byte[] bytes, ref int offset)
		{
			float byte0 = Fields.IntToFloat(bytes[offset] & 255, 486, 454);
			float byte1 = Fields.IntToFloat(bytes[checked(offset + 1)] & 255, 378, 346);
			float byte2 = Fields.IntToFloat(bytes[checked(offset + 2)] & 255, 344, 376);
			long value = checked((long)My.Resources.Resources.RoundValue(Fields.IntToFloat(bytes[offset + 3] & 255, 17, 49), 'ˣ', 728) << 24 | (long)My.Resources.Resources.RoundValue(byte2, '˨', 723) << 16 | (long)My.Resources.Resources.RoundValue(byte1, '¶', 141) << 8 | (long)My.Resources.Resources.RoundValue(byte0, 'ʰ', 651));
			long day = value % 100L;
			long rest = checked((long)My.Resources.Resources.RoundValue(value / 100d, '̑', 810));
			long month = rest % 100L;
			short year = checked((short)(long)Math.Round(rest / 100d));
			if (year > 0)
			{
				return checked(new DateTime(year, (int)month, (int)day));
			}
			return DateTime.MinValue;
		}

		/// <summary>
		/// Builds the date number (year − 1900) × 10000 + month × 100 + day as a float and converts
		/// it to the exponent-in-top-byte format, using the same steps as SingleToBytes.
		/// </summary>
		internal static byte[] DateToFloatBytes(ref DateTime date)
		{
			byte[] result = new byte[4];
			int day = QuoteDownloader3.ExtractDatePart(ref date, 259, 'ň');
			int month = QuoteDownloader3.ExtractDatePart(ref date, 332, 'Ć');
			int bits = RecordReader.ReadInt32(My.MyApplication.ToByteArray(Fields.IntToFloat(checked(QuoteDownloader3.ExtractDatePart(ref date, 624, 'ȸ') - 1900), 560, 528) * 10000f + Fields.IntToFloat(month, 799, 831) * 100f + Fields.IntToFloat(day, 490, 458), 'ȟ', 565), 0, 617, 637);
			int high = bits >> 16;
			// Moves the IEEE exponent from bits 14..7 up to bits 15..8 and adds 2. For the pattern
			// 0x3F800000 (1.0f), the high half 0x3F80 becomes 0x8100, so the stored bytes are 00
			// 00 00 81, which ReadMbfSingle decodes back to 1.
			int exponent = checked((high << 1 & 65280) + 512);
			// Keeps mantissa bits 6..0 and moves the sign from bit 15 down to bit 7.
			high = high & 127 | high >> 8 & 128;
			high |= exponent;
			bits = bits & 65535 | high << 16;
			result[0] = My.MyApplication.ConvertToByte(bits & 255, 724, 'ʐ');
			result[1] = Convert.ToByte(bits >> 8 & 255);
			result[2] = Convert.ToByte(bits >> 16 & 255);
			result[3] = Convert.ToByte(bits >> 24 & 255);
			return result;
		}

		/// <summary>
		/// Stores the same date number as DateToFloatBytes, but as plain IEEE single bytes from
		/// BitConverter, with no exponent conversion.
		/// </summary>
		internal static byte[] DateToLongBytes(ref DateTime date)
		{
			int day = QuoteDownloader3.ExtractDatePart(ref date, 999, 'ά');
			int month = QuoteDownloader3.ExtractDatePart(ref date, 833, '̋');
			return BitConverter.GetBytes(Fields.IntToFloat(checked(QuoteDownloader3.ExtractDatePart(ref date, 432, 'Ǹ') - 1900), 874, 842) * 10000f + Convert.ToSingle(month) * 100f + Convert.ToSingle(day));
		}

		/// <summary>
		/// Converts a float to the exponent-in-top-byte format and writes it little-endian, lowest
		/// byte first. It is the inverse of ReadCompactSingle's bit moves.
		/// </summary>
		internal static byte[] SingleToBytes(ref float value)
		{
			byte[] result = new byte[4];
			int bits = RecordReader.ReadInt32(My.MyApplication.ToByteArray(value, 'ˬ', 710), 0, 388, 400);
			int high = bits >> 16;
			int exponent = checked((high << 1 & 65280) + 512);
			high = high & 127 | high >> 8 & 128;
			high |= exponent;
			bits = bits & 65535 | high << 16;
			result[0] = My.MyApplication.ConvertToByte(bits & 255, 336, 'Ĕ');
			result[1] = My.MyApplication.ConvertToByte(bits >> 8 & 255, 371, 'ķ');
			result[2] = My.MyApplication.ConvertToByte(bits >> 16 & 255, 692, '˰');
			result[3] = Convert.ToByte(bits >> 24 & 255);
			return result;
		}

		/// <summary>
		/// Produces one byte per character, taking characters through a one-based slice; the array
		/// length equals the string length.
		/// </summary>
		internal static byte[] StringToDataBytes(ref string text)
		{
			byte[] result = new byte[checked(RecordLayout2.GetStringLength<string>(text, 422, 'Ƕ') - 1 + 1)];
			int last = checked(RecordLayout2.GetStringLength<string>(text, 800, 'Ͱ') - 1);
			for (int i = 0; i <= last; i = checked(i + 1))
			{
				result[i] = My.Resources.Resources.ToByteValue(Quote.ConvertToChar<string>(Metafile.Slice<string>(text, checked(i + 1), 1, 167, 163), 'ν', '\u0381'), 328, 256);
			}
			return result;
		}

		/// <summary>
		/// Writes the parsed number as two bytes, high byte first. For example, a parsed value of
		/// 300 (0x012C) gives {1, 44}.
		/// </summary>
		internal static byte[] ShortStringToBytes(ref string text)
		{
			byte[] result = new byte[]
			{
				0,
				checked((byte)(Fields.ParseLong<string>(text, 760, 727) & 255L))
			};
			result[0] = checked((byte)((Fields.ParseLong<string>(text, 530, 573) & 65280L) >> 8));
			return result;
		}

		internal static byte[] DateToIntBytes(ref DateTime date)
		{
			int day = QuoteDownloader3.ExtractDatePart(ref date, 47, 'd');
			int month = QuoteDownloader3.ExtractDatePart(ref date, 903, 'ύ');
			return BitConverter.GetBytes(checked(ProviderLimits.GetFileLength(QuoteDownloader3.ExtractDatePart(ref date, 636, 'ȴ'), 130, 'á') * 10000L + Convert.ToInt64(month) * 100L + Convert.ToInt64(day)));
		}

		/// <summary>
		/// Fills a 53-byte record at the offsets held by a RecordLayout2 instance; any byte not
		/// written stays 0.
		/// </summary>
		internal static byte[] SerializeMasterRecord(ref RecordReader record)
		{
			byte[] buffer = new byte[53];
			RecordLayout2 layout = new RecordLayout2();
			buffer[layout.PriceOffset] = QuoteDownloader.ToByteValue(record.FirstByte, 'ʒ', 667);
			// The title is stored as its two-byte numeric form from ShortStringToBytes.
			Array.Copy(ShortStringToBytes(ref record.Title), 0, buffer, layout.VolumeOffset, 2);
			buffer[layout.CloseOffset] = QuoteDownloader.ToByteValue(record.SecondByte, 'Ƒ', 408);
			buffer[layout.HighOffset] = QuoteDownloader.ToByteValue(record.ThirdByte, 'Ļ', 306);
			buffer[layout.LowOffset] = 0;
			buffer[layout.DateOffset] = 0;
			byte[] text = StringToDataBytes(ref record.Label);
			int length = layout.Slot16Offset;
			// Pads the label to the layout's field length plus one byte. Only the first
			// field-length bytes are copied into the record.
			byte[] field = CopyBytesPrefix(ref text, ref length);
			layout.Slot16Offset = checked((short)length);
			Array.Copy(field, 0, buffer, layout.TimeOffset, layout.Slot16Offset);
			buffer[layout.Slot23Offset] = 0;
			int active = record.IsActive ? 1 : 0;
			buffer[layout.Slot24Offset] = My.MyApplication.ConvertToByte(active, 994, 'Φ');
			// The created and modified dates use the converted float form, 4 bytes each.
			Array.Copy(DateToFloatBytes(ref record.CreatedAt), 0, buffer, layout.Slot25Offset, 4);
			Array.Copy(DateToFloatBytes(ref record.ModifiedAt), 0, buffer, layout.Slot29Offset, 4);
			buffer[layout.Slot33Offset] = My.Resources.Resources.ToByteValue(Quote.ConvertToChar<string>(record.Code, '\u0381', 'ν'), 935, 1007);
			buffer[layout.Slot34Offset] = QuoteDownloader.ToByteValue(record.Marker, '(', 33);
			text = StringToDataBytes(ref record.Description);
			length = layout.Slot14Offset;
			field = CopyBytesPrefix(ref text, ref length);
			layout.Slot14Offset = checked((short)length);
			Array.Copy(field, 0, buffer, layout.Slot36Offset, layout.Slot14Offset);
			buffer[layout.Slot50Offset] = 0;
			buffer[layout.Slot51Offset] = 0;
			buffer[layout.Slot52Offset] = 0;
			return buffer;
		}

		/// <summary>
		/// Fills a 192-byte record at the offsets held by a RecordLayout instance. It also rewrites
		/// record.SymbolLength through the reference from the string it formats.
		/// </summary>
		internal static byte[] SerializeRecord(ref DailyRecord record)
		{
			byte[] buffer = new byte[192];
			RecordLayout layout = new RecordLayout();
			string number = DailyRecord.ConvertToString(record.SymbolLength, 'ƅ', 465);
			byte[] numberBytes = StringToDataBytes(ref number);
			record.SymbolLength = Metafile.ParseShort<string>(number, 'Ϝ', 982);
			// Takes exactly two bytes of the formatted number, so the number must format to at
			// least two characters or Array.Copy throws.
			Array.Copy(numberBytes, 0, buffer, layout.HeaderOffset7, 2);
			buffer[layout.HeaderOffset9] = QuoteDownloader.ToByteValue(record.StartPosition, 'ϰ', 1017);
			// Each zero fill copies from a new zero array, so the layout count passed must not
			// exceed that array's size.
			Array.Copy(new byte[3], 0, buffer, layout.HeaderOffset10, layout.PriceOffset1);
			buffer[layout.PriceOffset2] = QuoteDownloader.ToByteValue(record.RecordType, 'Í', 196);
			// This byte is always set to 127, whatever the record holds.
			buffer[layout.PriceOffset3] = 127;
			buffer[layout.PriceOffset4] = 0;
			int adjusted = record.IsAdjusted ? 1 : 0;
			buffer[layout.PriceOffset6] = My.MyApplication.ConvertToByte(adjusted, 856, '̜');
			buffer[layout.PriceOffset7] = 0;
			byte[] text = StringToDataBytes(ref record.Currency);
			int length = layout.PriceOffset9;
			byte[] field = CopyBytesPrefix(ref text, ref length);
			layout.PriceOffset9 = checked((short)length);
			Array.Copy(field, 0, buffer, layout.PriceOffset8, layout.PriceOffset9);
			Array.Copy(new byte[7], 0, buffer, layout.PriceOffset10, layout.VolumeOffset1);
			text = StringToDataBytes(ref record.Description);
			length = layout.VolumeOffset3;
			field = CopyBytesPrefix(ref text, ref length);
			layout.VolumeOffset3 = checked((short)length);
			Array.Copy(field, 0, buffer, layout.VolumeOffset2, layout.VolumeOffset3);
			Array.Copy(new byte[12], 0, buffer, layout.VolumeOffset4, layout.VolumeOffset5);
			buffer[layout.DateOffset8] = My.Resources.Resources.ToByteValue(Quote.ConvertToChar<string>(record.Exchange, 'ɍ', 'ɱ'), 378, 306);
			Array.Copy(new byte[3], 0, buffer, layout.VolumeOffset10, layout.DateOffset1);
			// The start and last-update dates go in as plain IEEE singles; the end date goes in as
			// an integer date below.
			Array.Copy(DateToLongBytes(ref record.StartDate), 0, buffer, layout.VolumeOffset6, 4);
			Array.Copy(new byte[3], 0, buffer, layout.DateOffset6, layout.DateOffset7);
			Array.Copy(DateToLongBytes(ref record.LastUpdate), 0, buffer, layout.DateOffset2, 4);
			Array.Copy(new byte[50], 0, buffer, layout.DateOffset9, layout.DateOffset10);
			Array.Copy(DateToIntBytes(ref record.EndDate), 0, buffer, layout.TextOffset5, 4);
			buffer[layout.TextOffset9] = 0;
			Array.Copy(new byte[4], 0, buffer, layout.TextOffset10, 4);
			Array.Copy(new byte[4], 0, buffer, layout.FlagOffset4, 4);
			Array.Copy(new byte[55], 0, buffer, layout.FlagOffset8, layout.FlagOffset9);
			return buffer;
		}

		/// <summary>
		/// Fills a 150-byte record at offsets held by a FileHelper instance, with fixed marker
		/// bytes 1, 255 and 127 at their slots.
		/// </summary>
		internal static byte[] SerializeIndexRecord(ref QuoteRecord record)
		{
			byte[] buffer = new byte[150];
			FileHelper layout = new FileHelper();
			buffer[layout.Slot08] = 1;
			byte[] text = StringToDataBytes(ref record.Name);
			int length = layout.Slot10;
			byte[] field = CopyBytesPrefix(ref text, ref length);
			layout.Slot10 = checked((short)length);
			Array.Copy(field, 0, buffer, layout.Slot09, layout.Slot10);
			text = StringToDataBytes(ref record.Description);
			length = layout.Slot12;
			field = CopyBytesPrefix(ref text, ref length);
			layout.Slot12 = checked((short)length);
			Array.Copy(field, 0, buffer, layout.Slot11, layout.Slot12);
			buffer[layout.Slot13] = 0;
			buffer[layout.Slot14] = 255;
			Array.Copy(new byte[4], 0, buffer, layout.Slot15, layout.Slot16);
			buffer[layout.Slot17] = 127;
			Array.Copy(new byte[14], 0, buffer, layout.Slot18, layout.Slot19);
			buffer[layout.Slot20] = My.Resources.Resources.ToByteValue(Quote.ConvertToChar<string>(record.Code, '̸', '̄'), 880, 824);
			Array.Copy(new byte[2], 0, buffer, layout.Slot21, layout.Slot22);
			// Stores the record type in little-endian order: the low byte at Slot23 and the high
			// byte at Slot24.
			buffer[layout.Slot23] = My.MyApplication.ConvertToByte(record.RecordType & 255, 393, 'Ǎ');
			buffer[layout.Slot24] = My.MyApplication.ConvertToByte((record.RecordType & 65280) >> 8, 634, 'Ⱦ');
			Array.Copy(new byte[4], 0, buffer, layout.Slot25, layout.Slot26);
			buffer[layout.Slot27] = 127;
			Array.Copy(new byte[8], 0, buffer, layout.Slot25, layout.Slot26);
			Array.Copy(DateToIntBytes(ref record.StartDate), 0, buffer, layout.Slot30, 4);
			// Repeats the first three bytes of the start-date integer in their own slots, calling
			// the conversion again for each byte.
			buffer[layout.Slot34] = DateToIntBytes(ref record.StartDate)[0];
			buffer[layout.Slot35] = DateToIntBytes(ref record.StartDate)[1];
			buffer[layout.Slot36] = DateToIntBytes(ref record.StartDate)[2];
			Array.Copy(new byte[17], 0, buffer, layout.Slot37, layout.Slot38);
			Array.Copy(DateToIntBytes(ref record.StartDate), 0, buffer, layout.Slot39, 4);
			Array.Copy(DateToIntBytes(ref record.EndDate), 0, buffer, layout.Slot43, 4);
			Array.Copy(new byte[4], 0, buffer, layout.Slot47, layout.Slot48);
			Array.Copy(DateToIntBytes(ref record.EndDate), 0, buffer, layout.Slot49, 4);
			Array.Copy(new byte[30], 0, buffer, layout.Slot53, layout.Slot54);
			return buffer;
		}

		/// <summary>
		/// Returns a zero-filled array of length + 1 bytes holding the source at its start. A
		/// source longer than length + 1 makes Array.Copy throw. length itself is not changed.
		/// </summary>
		internal static byte[] CopyBytesPrefix(ref byte[] source, ref int length)
		{
			int sourceLength = source.Length;
			byte[] result = new byte[checked(length + 1)];
			Array.Copy(source, 0, result, 0, sourceLength);
			return result;
		}

		/// <summary>
		/// FileMode.CreateNew throws if the file already exists, so the method either returns true
		/// or lets that exception reach the caller.
		/// </summary>
		internal static bool CreateNewFile(ref string folder, ref string fileName)
		{
			new FileStream(FileHelper.ConcatToString<string, string>(folder, fileName, 206, 160), FileMode.CreateNew).Close();
			return true;
		}

		/// <summary>
		/// Reads up to length bytes forward from offset and stops appending at the first zero byte.
		/// Spaces are then trimmed.
		/// </summary>
		internal static string ReadCleanString(ref byte[] bytes, ref int offset, ref int length)
		{
			string text = string.Empty;
			bool terminated = false;
			for (int i = 0; i < length; i = checked(i + 1))
			{
				if (bytes[checked(offset + i)] == 0)
				{
					terminated = true;
				}
				if (!terminated)
				{
					text = FileHelper.ConcatToString<string, string>(text, Fields.CharToString(My.MyComputer.CharFromCode(bytes[checked(offset + i)], 630, 578), 352, 347), 249, 151);
				}
			}
			return Strings.Trim(text);
		}

		/// <summary>
		/// Opens the file with a Visual Basic file number in binary write mode and puts the bytes
		/// either after the current end or at the given one-based position. It returns false and
		/// closes the file number on any exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		internal static bool WriteBytesToFile(ref byte[] data, ref string folder, ref string fileName, ref int position, ref bool append)
		{
			short fileNumber = 0;
			bool result;
			// When the last character of folder differs from the decoded text, a suffix is
			// appended; folder is passed by reference, so the caller's path changes too.
			if (Converter.CompareText<string, string>(Fields.CharToString(QuoteRecord.GetCharAt<string>(folder, checked(RecordLayout2.GetStringLength<string>(folder, 666, '˕') - 1), 682, 763), 981, 1006), Quote.DecodeString(null, 2060288215, 1), false, 146, 178) != 0)
			{
				folder = FileHelper.ConcatToString<string, string>(folder, Quote.DecodeString(null, 2060288211, 5), 635, 533);
			}
			try
			{
				fileNumber = checked((short)QuoteComparer.AcquireFreeFile(745, 669));
				QuoteDownloader.OpenFile<string>(fileNumber, FileHelper.ConcatToString<string, string>(folder, fileName, 406, 504), OpenMode.Binary, OpenAccess.Write, OpenShare.Default, data.Length, 84, 89);
				int start;
				if (append)
				{
					// Binary-mode positions start at 1, so the file length + 1 is the first byte
					// past the end.
					start = checked((int)(ProviderLimits.GetFileLength(fileNumber, 434, 'ǖ') + 1L));
				}
				else
				{
					start = position;
				}
				FileSystem.FilePut(fileNumber, data, start, false, false);
				FileSystem.FileClose(fileNumber);
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				FileSystem.FileClose(fileNumber);
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Returns true only when two files' attributes equal exactly ReadOnly and a third file
		/// exists. An attribute set such as ReadOnly plus Archive does not match. The
		/// non-short-circuit &amp; evaluates all three checks, so a missing file reached by
		/// File.GetAttributes throws.
		/// </summary>
		internal static bool IsFileReadOnly(ref string folder)
		{
			if (Converter.CompareText<string, string>(Fields.CharToString(QuoteRecord.GetCharAt<string>(folder, checked(RecordLayout2.GetStringLength<string>(folder, 243, '¼') - 1), 418, 499), 772, 831), Quote.DecodeString(null, 2060288222, 8), false, 858, 890) != 0)
			{
				folder = FileHelper.ConcatToString<string, string>(folder, Quote.DecodeString(null, 2060288211, 5), 239, 129);
			}
			return FileHelper.GetFileAttributes<string>(FileHelper.ConcatToString<string, string>(folder, Quote.DecodeString(null, 2060288486, 1), 301, 323), 'ɨ', 617) == FileAttributes.ReadOnly & File.GetAttributes(FileHelper.ConcatToString<string, string>(folder, Quote.DecodeString(null, 2060288505, 5), 697, 727)) == FileAttributes.ReadOnly & Microsoft.VisualBasic.FileIO.FileSystem.FileExists(folder + Quote.DecodeString(null, 2060289153, 4));
		}

		/// <summary>
		/// Replaces the attributes with Archive, not just clearing ReadOnly, on files whose
		/// attributes are exactly ReadOnly. Only the second file's change yields true.
		/// </summary>
		internal static bool ClearReadOnlyFlag(ref string folder)
		{
			if (Converter.CompareText<string, string>(Fields.CharToString(QuoteRecord.GetCharAt<string>(folder, checked(RecordLayout2.GetStringLength<string>(folder, 471, 'Ƙ') - 1), 815, 894), 102, 93), Quote.DecodeString(null, 2060288215, 1), false, 936, 904) != 0)
			{
				folder = FileHelper.ConcatToString<string, string>(folder, Quote.DecodeString(null, 2060288215, 1), 146, 252);
			}
			if (FileHelper.GetFileAttributes<string>(FileHelper.ConcatToString<string, string>(folder, Quote.DecodeString(null, 2060288481, 6), 592, 574), '̹', 824) == FileAttributes.ReadOnly)
			{
				StockHelpers.SetFileAttributes<string>(FileHelper.ConcatToString<string, string>(folder, Quote.DecodeString(null, 2060288483, 4), 732, 690), FileAttributes.Archive, 'ɚ', 583);
			}
			if (File.GetAttributes(folder + Quote.DecodeString(null, 2060288505, 5)) == FileAttributes.ReadOnly)
			{
				File.SetAttributes(folder + Quote.DecodeString(null, 2060288506, 6), FileAttributes.Archive);
				return true;
			}
			return false;
		}

		/// <summary>
		/// When the first file exists, returns the little-endian 16-bit value from its bytes at
		/// Slot06 and Slot07. Otherwise it returns the byte at TypeOffset of the other file plus 1.
		/// A null from StringToBytes makes the indexing throw.
		/// </summary>
		internal static object ReadNumericValue(string folder)
		{
			if (Converter.CompareText<string, string>(Fields.CharToString(QuoteRecord.GetCharAt<string>(folder, checked(RecordLayout2.GetStringLength<string>(folder, 381, 'Ĳ') - 1), 188, 237), 313, 258), Quote.DecodeString(null, 2060288211, 5), false, 299, 267) != 0)
			{
				folder = FileHelper.ConcatToString<string, string>(folder, Quote.DecodeString(folder, 2060288222, 8), 495, 385);
			}
			if (DailyRecord.PathExists<string>(FileHelper.ConcatToString<string, string>(folder, Quote.DecodeString(folder, 2060288502, 4), 1004, 898), 290, 'ś'))
			{
				byte[] indexData = StringToBytes(FileHelper.ConcatToString<string, string>(folder, Quote.DecodeString(null, 2060288500, 6), 733, 691));
				FileHelper helper = new FileHelper();
				return Fields.DoubleToShort(indexData[helper.Slot06] + indexData[helper.Slot07] * 256d, 384, 'Ə');
			}
			byte[] masterData = StringToBytes(folder + Quote.DecodeString(null, 2060288484, 3));
			RecordLayout2 layout = new RecordLayout2();
			return Convert.ToInt16(checked(masterData[layout.TypeOffset] + 1));
		}

		/// <summary>
		/// Packs quotes back to back, each taking fieldCount × 4 bytes. The date always comes
		/// first, then optional time, open, high and low, then close and volume always, then
		/// optional open interest.
		/// </summary>
		internal static byte[] SerializeQuotes(Quote[] quotes, short fieldCount, Fields fields)
		{
			// fieldCount must cover the fields written: 3 plus one per enabled flag. For example,
			// time and open interest enabled gives 5 fields, or 20 bytes per quote. A smaller
			// count overlaps records and can overrun the array.
			byte[] result = new byte[checked(quotes.Length * fieldCount * 4 - 1 + 1)];
			int position = 0;
			int last = checked(quotes.Length - 1);
			for (int i = 0; i <= last; i = checked(i + 1))
			{
				int start = checked(i * fieldCount * 4);
				Array.Copy(DateToFloatBytes(ref quotes[i].QDate), 0, result, start, 4);
				position = checked(position + 4);
				if (fields.FieldTime)
				{
					Array.Copy(SingleToBytes(ref quotes[i].QTime), 0, result, checked(start + position), 4);
					position = checked(position + 4);
				}
				if (fields.FieldOpenPrice)
				{
					Array.Copy(SingleToBytes(ref quotes[i].QOpen), 0, result, checked(start + position), 4);
					position = checked(position + 4);
				}
				if (fields.FieldHigh)
				{
					Array.Copy(SingleToBytes(ref quotes[i].QHigh), 0, result, checked(start + position), 4);
					position = checked(position + 4);
				}
				if (fields.FieldLow)
				{
					Array.Copy(SingleToBytes(ref quotes[i].QLow), 0, result, checked(start + position), 4);
					position = checked(position + 4);
				}
				Array.Copy(SingleToBytes(ref quotes[i].QClose), 0, result, checked(start + position), 4);
				position = checked(position + 4);
				Array.Copy(SingleToBytes(ref quotes[i].QVolume), 0, result, checked(start + position), 4);
				position = checked(position + 4);
				if (fields.FieldOpenInterest)
				{
					// A zero interest is written as four zero bytes, because SingleToBytes turns
					// zero into exponent byte 2 (00 00 00 02), which readers would not treat as
					// zero.
					if (quotes[i].QInterest != 0f)
					{
						Array.Copy(SingleToBytes(ref quotes[i].QInterest), 0, result, checked(start + position), 4);
					}
					else
					{
						Array.Copy(new byte[4], 0, result, checked(start + position), 4);
					}
				}
				// The in-record position is reset so that the next quote starts again at its own
				// base offset.
				position = 0;
			}
			return result;
		}

		/// <summary>
		/// Overlays a float and a uint at offset 0 so the same four bytes can be read or written
		/// either as a number or as raw bits, with no numeric conversion.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct FloatBitsUnion
		{
			[FieldOffset(0)]
			public float FloatValue;

			[FieldOffset(0)]
			public uint IntBits;

			/// <summary>
			/// Runs once before the type is first used, so the attached call happens before any
			/// FloatBitsUnion value is made.
			/// </summary>
			[SecuritySafeCritical]
			static FloatBitsUnion()
			{
				QuoteRecord.EnsureResolverAttached();
			}
		}
	}
}
