/*
 * Null-aware binary serialization for four data types: each writer emits a one-byte boolean marker
 * that is true for a null value, then, for a non-null value, the payload from the object's
 * SaveBinaryWriter. Each reader consumes that marker and, when it is false, hands the stream to
 * the type's static ReadBinaryReader. The stream carries no type tags, so values must be read back
 * with the matching reader in the order they were written. A null writer or reader writes or reads
 * nothing.
 */
using System.IO;

#nullable enable

namespace galdaLio
{public static class SerializationSupport
{
    public static void Write(this BinaryWriter? bw, AnalysisPointData? point)
    {
        if (bw is null)
            return;

        // A null value becomes only the marker, so no payload follows it.
        if (point is null)
        {
            bw.Write(true);
            return;
        }

        // The false marker must come before the payload because the reader checks it first.
        bw.Write(false);
        point.SaveBinaryWriter(bw);
    }

    public static void Write(this BinaryWriter? bw, PayoffRange? range)
    {
        if (bw is null)
            return;

        if (range is null)
        {
            bw.Write(true);
            return;
        }

        bw.Write(false);
        range.SaveBinaryWriter(bw);
    }

    public static void Write(this BinaryWriter? bw, OptionEvaluatorInput? d)
    {
        if (bw is null)
            return;

        if (d is null)
        {
            bw.Write(true);
            return;
        }

        bw.Write(false);
        d.SaveBinaryWriter(bw);
    }

#nullable disable

    /// <summary>
    /// Uses the same marker layout as the public writers, so
    /// ReadStrategyEvaluatorSimpleGridExportData can read its output.
    /// </summary>
    internal static void Write(this BinaryWriter bw, StrategyEvaluatorSimpleGridExportData d)
    {
        if (bw is null)
            return;

        if (d is null)
        {
            bw.Write(true);
            return;
        }

        bw.Write(false);
        d.SaveBinaryWriter(bw);
    }

    /// <summary>
    /// Deserialize from the BinaryReader.
    /// </summary>
    /// <param name="br">The BinaryReader.</param>
    /// <returns>The AnalysisPoint.</returns>
    public static AnalysisPointData? ReadAnalysisPointData(this BinaryReader br)
    {
        // With no reader, nothing is consumed and the result looks the same as a stored null.
        if (br is null)
            return default;

        var isNull = br.ReadBoolean();
        // Example: a leading byte 1 gives null after one byte, while a leading 0 goes on to read
        // the payload.
        if (isNull)
            return default;

        return AnalysisPointData.ReadBinaryReader(br);
    }

    /// <summary>
    /// Deserialize from the BinaryReader.
    /// </summary>
    /// <param name="br">The BinaryReader.</param>
    /// <returns>The PayoffRange.</returns>
    public static PayoffRange? ReadPayoffRange(this BinaryReader br)
    {
        if (br is null)
            return default;

        var isNull = br.ReadBoolean();
        if (isNull)
            return default;

        return PayoffRange.ReadBinaryReader(br);
    }

    /// <summary>
    /// Deserialize from the BinaryReader.
    /// </summary>
    /// <param name="br">The BinaryReader.</param>
    /// <returns>The OptionEvaluatorInput.</returns>
    public static OptionEvaluatorInput? ReadOptionEvaluatorInput(this BinaryReader br)
    {
        if (br is null)
            return default;

        var isNull = br.ReadBoolean();
        if (isNull)
            return default;

        return OptionEvaluatorInput.ReadBinaryReader(br);
    }

    /// <summary>
    /// Deserialize from the BinaryReader.
    /// </summary>
    /// <param name="br">The BinaryReader.</param>
    /// <returns>The StrategyEvaluatorSimpleGridExportData.</returns>
    internal static StrategyEvaluatorSimpleGridExportData? ReadStrategyEvaluatorSimpleGridExportData(
        this BinaryReader br)
    {
        if (br is null)
            return default;

        var isNull = br.ReadBoolean();
        if (isNull)
            return default;

        return StrategyEvaluatorSimpleGridExportData.ReadBinaryReader(br);
    }
}
}
