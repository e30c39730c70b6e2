/*
 * Serializes seven model types to a binary stream and back, each value prefixed by a one-byte null
 * flag. A writer emits false and then lets the model's own SaveBinaryWriter write its fields, or
 * emits only true for a null value. The matching reader consumes that flag and either returns null
 * or hands the stream to the type's static ReadBinaryReader. Since flag and body share one stream,
 * values must be read back by the same type's reader, in the order written.
 */
using System.IO;

namespace App.InstrumentSearch
{
    /// <summary>
    /// Extension methods let callers write writer.WriteInstrumentModel(x) and
    /// reader.ReadInstrumentModel().
    /// </summary>
    internal static class StreamingSerializers
    {
        /// <summary>
        /// Writes the flag-then-body layout for BondInfoModel; the six writers below repeat it for
        /// their own types.
        /// </summary>
        internal static void WriteBondInfoModel(this System.IO.BinaryWriter m, TelvaLio.BondInfoModel v)
        {
            /* TelvaLio.BondInfoModel */
            if (m == null)
            {
                // With no writer the method returns without writing anything, the flag included.
                return;
            }
            if (v != null)
            {
                // False means a value is present; BinaryWriter stores it as one byte ahead of the
                // model's fields.
                m.Write(false);
                
                // The model writes its own body, whose layout must match what
                // BondInfoModel.ReadBinaryReader consumes.
                v.SaveBinaryWriter(m);
        
            }
            else
            {
                // A null value becomes the single byte true with no body, so a null BondInfoModel
                // takes exactly one byte.
                m.Write(true);
        
            };
        }
        internal static void WriteDerivativesInfoModel(this System.IO.BinaryWriter m, TelvaLio.DerivativesInfoModel v)
        {
            /* TelvaLio.DerivativesInfoModel */
            if (m == null)
            {
                return;
            }
            if (v != null)
            {
                m.Write(false);
                
                v.SaveBinaryWriter(m);
        
            }
            else
            {
                m.Write(true);
        
            };
        }
        internal static void WriteInstrumentModel(this System.IO.BinaryWriter m, TelvaLio.InstrumentModel v)
        {
            /* TelvaLio.InstrumentModel */
            if (m == null)
            {
                return;
            }
            if (v != null)
            {
                m.Write(false);
                
                v.SaveBinaryWriter(m);
        
            }
            else
            {
                m.Write(true);
        
            };
        }
        internal static void WriteInstrumentModelsCache(this System.IO.BinaryWriter m, TelvaLio.InstrumentModelsCache v)
        {
            /* TelvaLio.InstrumentModelsCache */
            if (m == null)
            {
                return;
            }
            if (v != null)
            {
                m.Write(false);
                
                // The cache goes through the same flag pattern; its contents are left entirely to
                // its own SaveBinaryWriter.
                v.SaveBinaryWriter(m);
        
            }
            else
            {
                m.Write(true);
        
            };
        }
        internal static void WriteSrdInfoModel(this System.IO.BinaryWriter m, TelvaLio.SrdInfoModel v)
        {
            /* TelvaLio.SrdInfoModel */
            if (m == null)
            {
                return;
            }
            if (v != null)
            {
                m.Write(false);
                
                v.SaveBinaryWriter(m);
        
            }
            else
            {
                m.Write(true);
        
            };
        }
        internal static void WriteTickSizesModel(this System.IO.BinaryWriter m, TelvaLio.TickSizesModel v)
        {
            /* TelvaLio.TickSizesModel */
            if (m == null)
            {
                return;
            }
            if (v != null)
            {
                m.Write(false);
                
                v.SaveBinaryWriter(m);
        
            }
            else
            {
                m.Write(true);
        
            };
        }
        internal static void WriteTickSizeStepModel(this System.IO.BinaryWriter m, TelvaLio.TickSizeStepModel v)
        {
            /* TelvaLio.TickSizeStepModel */
            if (m == null)
            {
                return;
            }
            if (v != null)
            {
                m.Write(false);
                
                v.SaveBinaryWriter(m);
        
            }
            else
            {
                m.Write(true);
        
            };
        }
        /// <summary>
        /// Reverses WriteBondInfoModel by reading the flag first and the body only when one
        /// follows.
        /// </summary>
        internal static TelvaLio.BondInfoModel ReadBondInfoModel(this System.IO.BinaryReader m)
        {
            // The || short-circuits, so a null reader returns null without touching any stream;
            // otherwise a true flag yields null, and false passes the reader, now just past the
            // flag, to ReadBinaryReader.
            return m == null || m.ReadBoolean() ? null : TelvaLio.BondInfoModel.ReadBinaryReader(m);
        }
        internal static TelvaLio.DerivativesInfoModel ReadDerivativesInfoModel(this System.IO.BinaryReader m)
        {
            return m == null || m.ReadBoolean() ? null : TelvaLio.DerivativesInfoModel.ReadBinaryReader(m);
        }
        internal static TelvaLio.InstrumentModel ReadInstrumentModel(this System.IO.BinaryReader m)
        {
            return m == null || m.ReadBoolean() ? null : TelvaLio.InstrumentModel.ReadBinaryReader(m);
        }
        internal static TelvaLio.InstrumentModelsCache ReadInstrumentModelsCache(this System.IO.BinaryReader m)
        {
            return m == null || m.ReadBoolean() ? null : TelvaLio.InstrumentModelsCache.ReadBinaryReader(m);
        }
        internal static TelvaLio.SrdInfoModel ReadSrdInfoModel(this System.IO.BinaryReader m)
        {
            return m == null || m.ReadBoolean() ? null : TelvaLio.SrdInfoModel.ReadBinaryReader(m);
        }
        internal static TelvaLio.TickSizesModel ReadTickSizesModel(this System.IO.BinaryReader m)
        {
            return m == null || m.ReadBoolean() ? null : TelvaLio.TickSizesModel.ReadBinaryReader(m);
        }
        internal static TelvaLio.TickSizeStepModel ReadTickSizeStepModel(this System.IO.BinaryReader m)
        {
            // If the stream ends before the flag, ReadBoolean throws EndOfStreamException rather
            // than returning null.
            return m == null || m.ReadBoolean() ? null : TelvaLio.TickSizeStepModel.ReadBinaryReader(m);
        }
    }
}
