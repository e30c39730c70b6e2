/*
 * Saves and restores optional records as a one-byte presence flag followed, when present, by the
 * record's own serialized form: true means null with nothing after it, false means the record's
 * serializer follows. Each Read method must be called at the same stream position and in the same
 * order as its matching Write, or later reads will be misaligned. Writers do nothing on a null
 * writer, and readers return null on a null reader.
 */
using System.IO;
namespace App.Charting;
internal static partial class BinaryIoExtensions
{
	internal static void WriteOrdersSymbolSettings(this BinaryWriter writer, lorriTix.RealMarket.OrdersSymbolSettings settings)
	{
		if (writer == null)
		{
			return;
		}
		if (settings == null)
		{
			// A true flag alone marks a null record, so the stream holds just this one flag byte
			// for it.
			writer.Write(value: true);
			return;
		}
		// False means the settings' own binary form comes right after this flag.
		writer.Write(value: false);
		settings.SaveBinaryWriter(writer);
	}

	internal static void WritePairRecord(this BinaryWriter writer, Cointegration.PairOrder order)
	{
		if (writer == null)
		{
			return;
		}
		if (order == null)
		{
			writer.Write(value: true);
			return;
		}
		writer.Write(value: false);
		order.Save(writer);
	}

	internal static void WriteSpreadRecord(this BinaryWriter writer, PairSpread spread)
	{
		if (writer != null)
		{
			if (spread == null)
			{
				writer.Write(value: true);
				return;
			}
			writer.Write(value: false);
			spread.WriteTo(writer);
		}
	}

	internal static lorriTix.RealMarket.OrdersSymbolSettings ReadOrdersSymbolSettings(this BinaryReader reader)
	{
		if (reader == null)
		{
			return null;
		}
		// True means the writer stored null, so reading a body here would instead consume the next
		// record's bytes.
		if (reader.ReadBoolean())
		{
			return null;
		}
		return lorriTix.RealMarket.OrdersSymbolSettings.ReadBinaryReader(reader);
	}

	internal static Cointegration.PairOrder ReadPairRecord(this BinaryReader reader, lorriTix.CointegrationPair pair, AssetSide side)
	{
		if (reader == null)
		{
			return null;
		}
		if (reader.ReadBoolean())
		{
			return null;
		}
		// Besides the stream, Load takes the pair and side from the caller, so these must match
		// the ones the order belongs to.
		return Cointegration.PairOrder.Load(reader, pair, side);
	}

	internal static PairSpread ReadSpreadRecord(this BinaryReader reader, lorriTix.CointegrationPair pair, AssetSide side)
	{
		if (reader == null)
		{
			return null;
		}
		if (reader.ReadBoolean())
		{
			return null;
		}
		// As with orders, the spread is rebuilt with the caller's pair and side.
		return PairSpread.Read(reader, pair, side);
	}
}
