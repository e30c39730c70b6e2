using System.IO;

namespace galdaLio.Analysis
{
    /// <summary>
    /// Data objects serialization support based on binary streams.
    /// </summary>
    public static class SerializationSupport
    {
        /// <summary>
        /// Writes analysis point to binary stream.
        /// </summary>
        /// <param name="bw">input binary stream</param>
        /// <param name="point">analysis point data</param>
        public static void Write(this BinaryWriter bw, AnalysisPointData point)
        {
            // A null writer writes nothing, not even the flag, so the matching read would take the
            // next object's bytes as this flag.
            if (bw == null) return;
            if (point == null)
            {
                // False marks an absent object; ReadAnalysisPointData reads only this one Boolean
                // and returns null.
                bw.Write(false);
                return;
            }
            // The presence flag comes before the payload; every Read* method consumes exactly one
            // Boolean first, so writer and reader must keep this order or the stream goes out of
            // step.
            bw.Write(true);
            point.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Writes payoff range data to binary stream.
        /// </summary>
        /// <param name="bw">input binary stream</param>
        /// <param name="range">payoff range data</param>
        public static void Write(this BinaryWriter bw, PayoffRange range)
        {
            // Same flag-then-payload layout as the analysis point writer; pair only with
            // ReadPayoffRange.
            if (bw == null) return;
            if (range == null)
            {
                bw.Write(false);
                return;
            }
            bw.Write(true);
            range.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Writes strategy evaluator input data to binary stream.
        /// </summary>
        /// <param name="bw">input binary stream</param>
        /// <param name="d">strategy evaluator input data</param>
        public static void Write(this BinaryWriter bw, OptionEvaluatorInput d)
        {
            // Pair only with ReadOptionEvaluatorInput; reading with another type's reader
            // misparses the payload.
            if (bw == null) return;
            if (d == null)
            {
                bw.Write(false);
                return;
            }
            bw.Write(true);
            d.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Writes strategy simple grid export data to binary stream.
        /// </summary>
        /// <param name="bw">input binary stream</param>
        /// <param name="d">strategy simple grid export data to write</param>
        internal static void Write(this BinaryWriter bw, StrategyEvaluatorSimpleGridExportData d)
        {
            // Internal, like its reader, so this layout is produced and consumed only inside this
            // assembly.
            if (bw == null) return;
            if (d == null)
            {
                bw.Write(false);
                return;
            }
            bw.Write(true);
            d.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Reads an analysis point data from a binary stream.
        /// </summary>
        /// <param name="br">input binary stream</param>
        /// <returns>analysis point data</returns>
        public static AnalysisPointData ReadAnalysisPointData(this BinaryReader br)
        {
            // A null reader returns null without consuming anything, which cannot be told apart
            // from an absent object.
            if (br == null) return null;
            // Reads one Boolean (one byte as written by BinaryWriter); an empty or truncated
            // stream throws EndOfStreamException here instead of returning null.
            if (br.ReadBoolean() == true)
            {
                // The object reads its own fields, so the stream stays aligned only if
                // ReadBinaryReader reads exactly what SaveBinaryWriter wrote.
                return AnalysisPointData.ReadBinaryReader(br);
            }
            return null;
        }

        /// <summary>
        /// Reads a payoff range data from a binary stream.
        /// </summary>
        /// <param name="br">input binary stream</param>
        /// <returns>payoff range data</returns>
        public static PayoffRange ReadPayoffRange(this BinaryReader br)
        {
            if (br == null) return null;
            if (br.ReadBoolean() == true)
            {
                return PayoffRange.ReadBinaryReader(br);
            }
            return null;
        }

        /// <summary>
        /// Reads an option evaluator input data from binary stream.
        /// </summary>
        /// <param name="br">input binary stream</param>
        /// <returns>strategy evaluator input data</returns>
        public static OptionEvaluatorInput ReadOptionEvaluatorInput(this BinaryReader br)
        {
            if (br == null) return null;
            if (br.ReadBoolean() == true)
            {
                return OptionEvaluatorInput.ReadBinaryReader(br);
            }
            return null;
        }

        /// <summary>
        /// Reads strategy simple grid export data from binary stream.
        /// </summary>
        /// <param name="br">input binary stream</param>
        /// <returns>strategy simple grid export data</returns>
        internal static StrategyEvaluatorSimpleGridExportData ReadStrategyEvaluatorSimpleGridExportData(this BinaryReader br)
        {
            if (br == null) return null;
            if (br.ReadBoolean() == true)
            {
                return StrategyEvaluatorSimpleGridExportData.ReadBinaryReader(br);
            }
            return null;
        }
    }
}
