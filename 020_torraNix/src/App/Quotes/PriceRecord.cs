/*
 * Fills a PriceRecord from one fixed-length slot of a byte buffer. ReadRecord creates a
 * RecordOffsets to get the slot length and each field's position, then copies text, single bytes,
 * a flag, floats and dates into the public fields and returns the same instance. Two static
 * helpers create an XML element or close a response only when their key and check pass an XOR
 * test. The static constructor registers a resolver before the type is first used.
 */
using System;
using global::System.Collections.Generic;
using global::System.IO;
using global::System.Linq;
using global::System.Net;
using global::System.Text;
using global::System.Xml;
using global::torraNix;

namespace App.Quotes
{
	internal sealed class PriceRecord
	{
		public short Ticker;

		public short Attribute;

		public string Name;

		public short Category;

		public string Description;

		public bool IsDeleted;

		public DateTime StartDate;

		public DateTime EndDate;

		public DateTime UpdateDate;

		public string Exchange;

		public short Precision;

		public string Currency;

		public bool HasVolume;

		public float Open;

		public float High;

		public global::torraNix.Fields Layout;

		/// <summary>
		/// Index selects the slot, and the buffer must reach past every offset read in that slot,
		/// or an out-of-range read throws. The arithmetic is checked, so overflow throws
		/// OverflowException.
		/// </summary>
		public object ReadRecord(ref byte[] buffer, ref short index)
		{
			RecordOffsets offsets = new RecordOffsets();
			// Slot start is one slot past index, so index 0 begins at byte 192 and index 2 at 576.
			// The first 192 bytes are never read here.
			long num = checked((index + 1) * offsets.RecordLength);

			int offset = checked((int)(num + offsets.FieldOffset06));
			int length = offsets.FieldOffset07;
			string tickerText = torraNix.Functions.ႨႷ(ref buffer, ref offset, ref length);
			this.Ticker = QuoteFetcher.ParseShort<string>(tickerText, 'Ķ', 'ě');

			this.Attribute = buffer[checked((int)(num + offsets.FieldOffset08))];
			this.Category = buffer[checked((int)(num + offsets.FieldOffset11))];
			this.Layout = new global::torraNix.Fields(ref buffer[checked((int)(num + offsets.FieldOffset12))]);
			// HasVolume is true only when the byte at slot offset 9 equals 42.
			if (buffer[checked((int)(num + offsets.FieldOffset15))] == 42)
			{
				this.HasVolume = true;
			}
			else
			{
				this.HasVolume = false;
			}

			offset = checked((int)(num + offsets.FieldOffset17));
			length = offsets.FieldOffset18;
			this.Currency = torraNix.Functions.ႨႷ(ref buffer, ref offset, ref length);

			// Description starts at slot offset 139 and spans 51 bytes, so it ends before byte 190
			// of the 192-byte slot.
			offset = checked((int)(num + offsets.FieldOffset57 - 1L));
			length = checked(offsets.FieldOffset58 - 1);
			this.Description = torraNix.Functions.ႨႷ(ref buffer, ref offset, ref length);

			this.Exchange = QuoteRecord.CharToText(QuoteDownloader.IntToChar(buffer[checked((int)(num + offsets.FieldOffset37))], 855, 800), 718, 'ʒ');

			offset = checked((int)(num + offsets.FieldOffset25));
			// StartDate and EndDate are converted from float values read at offsets 64 and 72.
			// UpdateDate at offset 126 is read directly as a date.
			float num4 = torraNix.Functions.ႤႭ(ref buffer, ref offset);
			this.StartDate = torraNix.Functions.readDate(ref num4);

			offset = checked((int)(num + offsets.FieldOffset31));
			float num6 = torraNix.Functions.ႤႭ(ref buffer, ref offset);
			this.EndDate = torraNix.Functions.readDate(ref num6);

			offset = checked((int)(num + offsets.FieldOffset44));
			this.UpdateDate = torraNix.Functions.ႤႨ(ref buffer, ref offset);

			offset = checked((int)(num + offsets.FieldOffset40));
			this.Open = torraNix.Functions.ႤႭ(ref buffer, ref offset);

			offset = checked((int)(num + offsets.FieldOffset41));
			this.High = torraNix.Functions.ႤႭ(ref buffer, ref offset);
			return this;
		}

		[System.Security.SecuritySafeCritical]
		static PriceRecord()
		{
			QuoteDownloader.RegisterResolver();
		}

		[System.Security.SecuritySafeCritical]
		internal static XmlElement CreateXmlElement<T0, T1>(T1 document, T0 name, int key, int check) where T0 : class where T1 : XmlDocument
		{
			global::System.Xml.XmlLinkedNode xmlLinkedNode;
			// Only a key XOR check of 37 yields an element, and any other pair returns null.
			if (((key ^ check) - 37) == 0)
			{
				xmlLinkedNode = document.CreateElement((string)(object)name);
			}
			else
			{
				xmlLinkedNode = null;
			}
			return xmlLinkedNode as XmlElement;
		}

		[System.Security.SecuritySafeCritical]
		internal static void CloseResponse<T0>(T0 response, int key, char check) where T0 : WebResponse
		{
			// The response is closed only when key XOR check equals 70, and otherwise it stays
			// open.
			if (((key ^ check) - 70) == 0)
			{
				response.Close();
			}
		}
	}
}
