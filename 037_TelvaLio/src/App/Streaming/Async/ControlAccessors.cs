/*
 * Serializes and deserializes several model types through BinaryWriter and BinaryReader extension
 * methods, each prefixing the payload with a boolean presence flag. Each writer emits true and
 * stops when the model is null. Otherwise it emits false and hands the writer to the model's
 * SaveBinaryWriter. Each reader passes the reader to ReadBooleanFrom and returns null when that
 * yields true; otherwise it calls the type's static ReadBinaryReader. Reads must follow the same
 * order as the writes so that every flag and payload is consumed by the matching method.
 */
using System;
using System.IO;
namespace App.Streaming.Async
{
	internal static partial class ControlAccessors
	{
		private static readonly object emptyMarker;
		private static readonly Array CharTable;
		private static readonly Array ByteTable;
		private static readonly Array intBufferA;
		private static readonly object fallbackCharKey;
		private static readonly object fallbackStringTable;
		private static readonly object altCharKey;
		private static readonly Array altCharKeyB;
		private static readonly Array altStringTable;

		/// <summary>
		/// The same null-flag layout is repeated in every Write method below, and only the model
		/// type changes.
		/// </summary>
		internal static void WriteInstrumentModel(this BinaryWriter m, TelvaLio.InstrumentModel n)
		{
			// A null writer produces nothing at all, not even the presence flag.
			if (m == null)
			{
				return;
			}
			// True marks an absent model, and no payload follows it, so a null model takes a
			// single byte in the stream.
			if (n == null)
			{
				m.Write(true);
				return;
			}
			// False must come before the model's own bytes, because ReadInstrumentModel checks the
			// flag before it reads the payload.
			m.Write(false);
			n.SaveBinaryWriter(m);
		}

		internal static void WriteDerivativesInfo(this BinaryWriter m, TelvaLio.DerivativesInfoModel n)
		{
			if (m == null)
			{
				return;
			}
			if (n == null)
			{
				m.Write(true);
				return;
			}
			m.Write(false);
			n.SaveBinaryWriter(m);
		}

		internal static void WriteSrdInfo(this BinaryWriter m, TelvaLio.SrdInfoModel n)
		{
			if (m == null)
			{
				return;
			}
			if (n == null)
			{
				m.Write(true);
				return;
			}
			m.Write(false);
			n.SaveBinaryWriter(m);
		}

		internal static void WriteBondInfo(this BinaryWriter m, TelvaLio.BondInfoModel n)
		{
			if (m == null)
			{
				return;
			}
			if (n == null)
			{
				m.Write(true);
				return;
			}
			m.Write(false);
			n.SaveBinaryWriter(m);
		}

		internal static void WriteTickSizeStep(this BinaryWriter m, TelvaLio.TickSizeStepModel n)
		{
			if (m == null)
			{
				return;
			}
			if (n == null)
			{
				m.Write(true);
				return;
			}
			m.Write(false);
			n.SaveBinaryWriter(m);
		}

		internal static void WriteTickSizes(this BinaryWriter m, TelvaLio.TickSizesModel n)
		{
			if (m == null)
			{
				return;
			}
			if (n == null)
			{
				m.Write(true);
				return;
			}
			m.Write(false);
			n.SaveBinaryWriter(m);
		}

		/// <summary>
		/// The whole cache is written in one call, and its contents are laid out by its own
		/// SaveBinaryWriter.
		/// </summary>
		internal static void WriteInstrumentModelsCache(this BinaryWriter m, TelvaLio.InstrumentModelsCache n)
		{
			if (m == null)
			{
				return;
			}
			if (n == null)
			{
				m.Write(true);
				return;
			}
			m.Write(false);
			n.SaveBinaryWriter(m);
		}

		internal static TelvaLio.InstrumentModel ReadInstrumentModel(this BinaryReader m)
		{
			if (m == null)
			{
				return null;
			}
			// A true result maps to null, matching the true flag written for a null model. Each
			// reader passes its own pair of integers to ReadBooleanFrom, and they are used as they
			// stand.
			if (ReadBooleanFrom<BinaryReader>(m, 212, 172))
			{
				return null;
			}
			// When the flag is false, the stream is positioned at the bytes written by
			// InstrumentModel.SaveBinaryWriter.
			return TelvaLio.InstrumentModel.ReadBinaryReader(m);
		}

		internal static TelvaLio.DerivativesInfoModel ReadDerivativesInfo(this BinaryReader m)
		{
			if (m == null)
			{
				return null;
			}
			if (ReadBooleanFrom<BinaryReader>(m, 175, 215))
			{
				return null;
			}
			return TelvaLio.DerivativesInfoModel.ReadBinaryReader(m);
		}

		internal static TelvaLio.SrdInfoModel ReadSrdInfo(this BinaryReader m)
		{
			if (m == null)
			{
				return null;
			}
			if (ReadBooleanFrom<BinaryReader>(m, 963, 955))
			{
				return null;
			}
			return TelvaLio.SrdInfoModel.ReadBinaryReader(m);
		}

		internal static TelvaLio.BondInfoModel ReadBondInfo(this BinaryReader m)
		{
			if (m == null)
			{
				return null;
			}
			if (ReadBooleanFrom<BinaryReader>(m, 261, 381))
			{
				return null;
			}
			return TelvaLio.BondInfoModel.ReadBinaryReader(m);
		}

		internal static TelvaLio.TickSizeStepModel ReadTickSizeStep(this BinaryReader m)
		{
			if (m == null)
			{
				return null;
			}
			if (ReadBooleanFrom<BinaryReader>(m, 585, 561))
			{
				return null;
			}
			return TelvaLio.TickSizeStepModel.ReadBinaryReader(m);
		}

		internal static TelvaLio.TickSizesModel ReadTickSizes(this BinaryReader m)
		{
			if (m == null)
			{
				return null;
			}
			if (ReadBooleanFrom<BinaryReader>(m, 299, 339))
			{
				return null;
			}
			return TelvaLio.TickSizesModel.ReadBinaryReader(m);
		}

		internal static TelvaLio.InstrumentModelsCache ReadInstrumentModelsCache(this BinaryReader m)
		{
			if (m == null)
			{
				return null;
			}
			// This follows the same pattern as the other readers, and only the integer pair and
			// the result type differ.
			if (ReadBooleanFrom<BinaryReader>(m, 645, 765))
			{
				return null;
			}
			return TelvaLio.InstrumentModelsCache.ReadBinaryReader(m);
		}
	}
}
