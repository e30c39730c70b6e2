/*
 * Frames each nullable model object in a binary stream with a leading presence flag, so a reader
 * can tell a missing object from a present one. Each Write method emits the flag and, when the
 * object exists, hands the writer to that object's own SaveBinaryWriter. The matching Read method
 * consumes the flag and, if it is false, calls the type's static ReadBinaryReader. Reads must
 * happen in exactly the order the writes did, because the stream carries no type tags or lengths.
 */
using System.IO;
using TelvaLio;

namespace OrderEntry
{
    static class BinaryModelExtensions
    {
        /// <summary>
        /// Writes the presence flag that leads each entry (true: no body follows).
        /// </summary>
        internal static void WriteBinaryWriter(this BinaryWriter w, bool absent)
        {
            // BinaryWriter stores a bool as a single byte, which ReadBoolean turns back into a
            // bool.
            w.Write(absent);
        }

        /// <summary>
        /// Reads the presence flag written by WriteBinaryWriter.
        /// </summary>
        internal static bool ReadBinaryReader(this BinaryReader r)
        {
            return r.ReadBoolean();
        }

        internal static void WriteInstrumentModel(this BinaryWriter w, InstrumentModel m)
        {
            // A null writer is a silent no-op: nothing reaches the stream, not even the flag.
            if (w == null) return;
            if (m == null)
                w.WriteBinaryWriter(true);
            else
            {
                w.WriteBinaryWriter(false);
                // The body follows the false flag directly. Its layout is set entirely by the
                // model's SaveBinaryWriter and must match what InstrumentModel.ReadBinaryReader
                // expects.
                m.SaveBinaryWriter(w);
            }
        }

        internal static void WriteDerivativesInfoModel(this BinaryWriter w, DerivativesInfoModel m)
        {
            if (w == null) return;
            if (m == null)
            {
                w.WriteBinaryWriter(true);
            }
            else
            {
                w.WriteBinaryWriter(false);
                m.SaveBinaryWriter(w);
            }
        }
        /// <summary>
        /// Same framing as the other Write methods: a null model costs one byte, and a present one
        /// costs one byte plus its body.
        /// </summary>
        internal static void WriteSrdInfoModel(this System.IO.BinaryWriter w, SrdInfoModel m)
        {
            if (w == null) return;
            if (m == null)
            {
                w.WriteBinaryWriter(true);
            }
            else
            {
                w.WriteBinaryWriter(false);
                m.SaveBinaryWriter(w);
            }
        }

        internal static void WriteBondInfoModel(this System.IO.BinaryWriter w, BondInfoModel m)
        {
            if (w == null) return;
            if (m == null)
            {
                w.WriteBinaryWriter(true);
            }
            else
            {
                w.WriteBinaryWriter(false);
                m.SaveBinaryWriter(w);
            }
        }

        internal static void WriteTickSizeStepModel(this BinaryWriter w, TickSizeStepModel m)
        {
            if (w == null) return;
            if (m == null)
            {
                w.WriteBinaryWriter(true);
            }
            else
            {
                w.WriteBinaryWriter(false);
                m.SaveBinaryWriter(w);
            }
        }

        internal static void WriteTickSizesModel(this BinaryWriter w, TickSizesModel m)
        {
            if (w == null) return;
            if (m == null)
            {
                w.WriteBinaryWriter(true);
            }
            else
            {
                w.WriteBinaryWriter(false);
                m.SaveBinaryWriter(w);
            }
        }

        /// <summary>
        /// The cache gets the same framing, so a null cache and an empty cache stay distinguishable
        /// on the stream.
        /// </summary>
        internal static void WriteInstrumentModelsCache(this BinaryWriter w, InstrumentModelsCache m)
        {
            if (w == null) return;
            if (m == null)
                w.WriteBinaryWriter(true);
            else
            {
                w.WriteBinaryWriter(false);
                m.SaveBinaryWriter(w);
            }
        }

        internal static InstrumentModel ReadInstrumentModel(this BinaryReader r)
        {
            // A null reader yields null without consuming anything, which looks to the caller the
            // same as an absent entry.
            if (r == null) return null;
            // Example: if the next byte is 1, only that byte is consumed and null is returned, so
            // the following byte is the next entry's flag; if it is 0, the model body starts at
            // the very next byte.
            if (r.ReadBinaryReader()) return null;
            // The static reader continues from the position right after the flag.
            return InstrumentModel.ReadBinaryReader(r);
        }

        internal static DerivativesInfoModel ReadDerivativesInfoModel(this BinaryReader r)
        {
            if (r == null) return null;
            if (r.ReadBinaryReader()) return null;
            return DerivativesInfoModel.ReadBinaryReader(r);
        }

        internal static SrdInfoModel ReadSrdInfoModel(this BinaryReader r)
        {
            if (r == null) return null;
            if (r.ReadBinaryReader()) return null;
            return SrdInfoModel.ReadBinaryReader(r);
        }

        internal static BondInfoModel ReadBondInfoModel(this BinaryReader r)
        {
            if (r == null) return null;
            if (r.ReadBinaryReader()) return null;
            return BondInfoModel.ReadBinaryReader(r);
        }

        internal static TickSizeStepModel ReadTickSizeStepModel(this BinaryReader r)
        {
            if (r == null) return null;
            if (r.ReadBinaryReader()) return null;
            return TickSizeStepModel.ReadBinaryReader(r);
        }

        internal static TickSizesModel ReadTickSizesModel(this BinaryReader r)
        {
            if (r == null) return null;
            if (r.ReadBinaryReader()) return null;
            return TickSizesModel.ReadBinaryReader(r);
        }

        /// <summary>
        /// This mirrors WriteInstrumentModelsCache; the cache's body is parsed entirely by
        /// InstrumentModelsCache.ReadBinaryReader.
        /// </summary>
        internal static InstrumentModelsCache ReadInstrumentModelsCache(this BinaryReader r)
        {
            if (r == null) return null;
            if (r.ReadBinaryReader()) return null;
            return InstrumentModelsCache.ReadBinaryReader(r);
        }
    }
}
