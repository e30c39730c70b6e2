/*
 * Writes a PriceDisplayFormat to a binary stream and reads it back. SaveBinaryWriter builds the
 * record in a private memory buffer, holding a marker constant, a format number and then each
 * property in a fixed order, and passes that buffer to LoadSave.Write. ReadBinaryReader gets the
 * buffer back through LoadSave.Read and decodes it in the same order. Each property is preceded by
 * an Int32 flag: 0 means no value, and 1 is followed by the value, so a null property stays null
 * after reading. Both methods must keep the same field order and types.
 */
using System.IO;
using calneVo;

namespace DataFeed
{
	#region PriceDisplayFormat Serialization

	partial class PriceDisplayFormat
	{
		#region Private

		/// <summary>
		/// The reader checks this value first and returns null when the buffer's first Int32
		/// differs.
		/// </summary>
		private const int MAGIC_NUMBER = 21962151;
		private const int BINARYWRITER_VERSION = 1;

		#endregion

		#region Methods

		/// <summary>
		/// Does nothing when bw is null. Decimal properties are written as Int64, formats as their
		/// Int32 enum value, and PriceCurrency with BinaryWriter's string encoding.
		/// </summary>
		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
			{
				return;
			}

			using (MemoryStream stream = new MemoryStream())
			{
				using (BinaryWriter writer = new BinaryWriter(stream))
				{
					writer.Write(MAGIC_NUMBER);
					writer.Write(BINARYWRITER_VERSION);
					// For example, with BarrierDecimals null and BarrierFormat set, the record so
					// far is the marker, 1, 0, then 1 and the enum value.
					if (!BarrierDecimals.HasValue)
					{
						writer.Write(0);
					}
					else
					{
						writer.Write(1);
						writer.Write(BarrierDecimals.Value);
					}
					if (!BarrierFormat.HasValue)
					{
						writer.Write(0);
					}
					else
					{
						writer.Write(1);
						writer.Write((int)BarrierFormat.Value);
					}
					if (!Decimals.HasValue)
					{
						writer.Write(0);
					}
					else
					{
						writer.Write(1);
						writer.Write(Decimals.Value);
					}
					if (!Format.HasValue)
					{
						writer.Write(0);
					}
					else
					{
						writer.Write(1);
						writer.Write((int)Format.Value);
					}
					if (!NumeratorDecimals.HasValue)
					{
						writer.Write(0);
					}
					else
					{
						writer.Write(1);
						writer.Write(NumeratorDecimals.Value);
					}
					if (!OrderDecimals.HasValue)
					{
						writer.Write(0);
					}
					else
					{
						writer.Write(1);
						writer.Write(OrderDecimals.Value);
					}
					if (PriceCurrency == null)
					{
						writer.Write(0);
					}
					else
					{
						writer.Write(1);
						writer.Write(PriceCurrency);
					}
					if (!StrikeDecimals.HasValue)
					{
						writer.Write(0);
					}
					else
					{
						writer.Write(1);
						writer.Write(StrikeDecimals.Value);
					}
					if (!StrikeFormat.HasValue)
					{
						writer.Write(0);
					}
					else
					{
						writer.Write(1);
						writer.Write((int)StrikeFormat.Value);
					}

					// Runs only after every field has been written into the buffer.
					LoadSave.Write(bw, stream);
				}
			}
		}

		internal static PriceDisplayFormat ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
			{
				return null;
			}
			using (MemoryStream stream = new MemoryStream())
			{
				LoadSave.Read(br, stream);
				// Rewinds the buffer so decoding starts at its first byte rather than wherever
				// filling it left the position.
				stream.Seek(0, SeekOrigin.Begin);
				using (BinaryReader reader = new BinaryReader(stream))
				{
					if (reader.ReadInt32() != MAGIC_NUMBER)
					{
						return null;
					}
					int version = reader.ReadInt32();
					PriceDisplayFormat ret = new PriceDisplayFormat();
					// Any nonzero flag counts as present; a zero flag leaves the property null, as
					// in the new instance.
					if (reader.ReadInt32() != 0)
					{
						ret.BarrierDecimals = reader.ReadInt64();
					}
					if (reader.ReadInt32() != 0)
					{
						// Casts the stored Int32 back to the enum, matching the int cast used when
						// writing.
						ret.BarrierFormat = (PriceDisplayFormatType)reader.ReadInt32();
					}
					if (reader.ReadInt32() != 0)
					{
						ret.Decimals = reader.ReadInt64();
					}
					if (reader.ReadInt32() != 0)
					{
						ret.Format = (PriceDisplayFormatType)reader.ReadInt32();
					}
					if (reader.ReadInt32() != 0)
					{
						ret.NumeratorDecimals = reader.ReadInt64();
					}
					if (reader.ReadInt32() != 0)
					{
						ret.OrderDecimals = reader.ReadInt64();
					}
					if (reader.ReadInt32() != 0)
					{
						ret.PriceCurrency = reader.ReadString();
					}
					if (reader.ReadInt32() != 0)
					{
						ret.StrikeDecimals = reader.ReadInt64();
					}
					if (reader.ReadInt32() != 0)
					{
						ret.StrikeFormat = (PriceDisplayFormatType)reader.ReadInt32();
					}
					return ret;
				}
			}
		}

		#endregion
	}

	#endregion

}
