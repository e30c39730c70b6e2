using System.IO;
using SourceChart = StockChartDX.TPOParameters;
using SourceRefLine = StockChartDX.TPOOptionsReferenceLine;

namespace App.Charting;

internal static class BinaryIOExtensions {

    /// <summary>
    /// Format: one bool flag, true meaning null with nothing after it; false is followed by the
    /// line's own data. Write and read must keep this order.
    /// </summary>
    internal static void WriteReferenceLine(this BinaryWriter writer, SourceRefLine parameters) {
        // A null writer writes nothing, not even the flag.
        if (writer == null) return;
        if (parameters == null) {
            writer.Write(true);
            return;
        }

        writer.Write(false);
        parameters.ႰႠ(writer);
    }

    internal static SourceRefLine ReadReferenceLine(this BinaryReader reader) {
        if (reader == null) return null;

        // A false flag means data follows; true means null was written and nothing more is read.
        if (!reader.ReadBoolean()) {

            var xParameters = StockChartDX.TPOOptionsReferenceLine.ႰႥ(reader);
            return xParameters;
        }

        return null;
    }

    internal static void WriteParameters(this BinaryWriter writer, SourceChart parameters) {
        if (writer == null) return;
        if (parameters == null) {
            writer.Write(true);
            return;
        }

        writer.Write(false);
        parameters.SaveBinaryWriter(writer);
    }

    /// <summary>
    /// Same null-flag layout as the other writers, so ReadSettings can pair with it.
    /// </summary>
    public static void WriteSettings(this BinaryWriter writer, ChartStateRecord parameters) {
        if (writer == null) return;
        if (parameters == null) {
            writer.Write(true);
            return;
        }

        writer.Write(false);
        parameters.WriteState(writer);
    }

    public static ChartStateRecord ReadSettings(this BinaryReader reader) {
        if (reader == null) return null;

        if (!reader.ReadBoolean()) {

            var xParameters = ChartStateRecord.ReadState(reader);
            return xParameters;
        }

        return null;
    }

    /// <summary>
    /// The short and char arguments are ignored; only value is converted.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static double ToDouble<T>(T value, short unusedValue, char unusedMarker) {
        return global::calneVo.Extensions.ConvertToDouble(value);
    }

    internal sealed class LayoutSettings {

        internal ChannelState panel;
        internal bool isVisible;
        internal float width;
        internal float height;
    }

    internal sealed class ScaleSettings {

        internal ChannelState owner;
        internal float scale;
    }
}
