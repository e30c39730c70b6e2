/*
 * Decodes one fixed-layout record from a byte buffer into public fields. ParseRecord finds the
 * record's slot from its index and the PriceBlock offsets, and reads the comment and code through
 * ReadChar and ReadString. GetTitle uses the parsed Period, so it belongs after ParseRecord.
 */
using System;
using Microsoft.VisualBasic;

namespace App.Market
{
	internal sealed class QuoteRecord
	{
		 public short Period;

		 public string Symbol;

		 public short Precision;

		 public short Scale;

		 public string Name;

		 public bool IsActive;

		 public DateTime StartDate;

		 public DateTime EndDate;

		 public string Comment;

		 public short Flags;

		 public string Code;

		 public bool IsValid;

		 public global::torraNix.Fields Header;

		 internal static char[] CharTable;

		 public object ParseRecord(ref byte[] f, ref short x)
		{
			PriceBlock layout = new PriceBlock();
			// Index x is zero-based and slot 0 is skipped, so x = 2 starts three strides in;
			// checked arithmetic throws OverflowException rather than wrapping.
			long offset = checked((x + 1) * layout.Ⴃ);

			long position = checked(offset + layout.ႭႭ);
			Period = checked((short)global::torraNix.Functions.Ⴜ(ref f, ref position));

			Header = new global::torraNix.Fields(ref f[checked((int)(offset + layout.ႭႤ))]);

			// Precision and Scale are fixed here, not read from the buffer.
			Precision = 28;
			Scale = 7;

			int index = checked((int)(offset + layout.ႳႣ));
			int length = layout.ႳႳ;
			string name = global::torraNix.Functions.Ⴍ(ref f, ref index, ref length);
			// The length is passed by ref, and the value left in it is stored back into the local
			// layout.
			layout.ႳႳ = checked((short)length);
			Name = name;

			index = checked((int)(offset + layout.ႰႷ));
			StartDate = global::torraNix.Functions.ႤႭ(ref f, ref index);

			index = checked((int)(offset + layout.ႥႭ));
			EndDate = global::torraNix.Functions.ႤႭ(ref f, ref index);

			index = checked((int)(offset + layout.ႳႼ));
			Comment = ReadChar(ref f, ref index);

			index = checked((int)(offset + layout.Ⴗ));
			length = layout.Ⴜ;
			string code = ReadString(ref f, ref index, ref length);
			layout.Ⴜ = checked((short)length);
			Code = code;

			return this;
		}

		 public string GetTitle()
		{
			object title = Formatter.Ⴍ<string, string, string>(Strings2.Ⴅ(null, 6, 2, 1984310324), global::torraNix.My.MyApplication.Ⴐ(Period, 690, 706), Strings2.Ⴅ(null, 2, 0, 1984310332), 999, 898);
			return title as string;
		}

		 private string ReadString(ref byte[] f, ref int x, ref int y)
		{
			object text = Strings2.Ⴅ(null, 7, 15, 1984310889);
			bool terminated = false;
			// All y bytes are visited, but nothing is appended after the first zero byte, so that
			// byte ends the text; outer spaces are trimmed at the end.
			for (int i = 0; i < y; i = checked(i + 1))
			{
				if (f[checked(x + i)] == 0)
				{
					terminated = true;
				}
				if (!terminated)
				{
					text = StringOps.ႥႳ<string, string>((string)text, Converter.Ⴓ(ByteConverter.Ⴍ(f[checked(x + i)], 898, 995), 260, 265), 263, 'ś');
				}
			}
			return Strings.Trim(text as string);
		}

		 private string ReadChar(ref byte[] f, ref int x)
		{
			IComparable value = Converter.Ⴓ(ByteConverter.Ⴍ(f[x], 859, 826), 747, 742);
			// The as cast yields null when the conversion does not give a string.
			return value as string;
		}
	}
}
