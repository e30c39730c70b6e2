// Base class of the volume overlay settings (intrabars, real-time, volume by price); no file held it.
using System.IO;

namespace StockChartDX
{
    public abstract class VolumeOverlayParameters
    {
        public abstract VolumeOverlayParameters CreateCopy();

        public abstract void SaveBinaryWriter(BinaryWriter bw);

        internal static bool IsInvalidValue(double value, int key, int salt) => double.IsNaN(value);

        internal static T2 FormatText<T0, T1, T2>(T2 format, T0 arg0, T1 arg1, int key, int salt) where T2 : class
            => string.Format(format as string, arg0, arg1) as T2;
    }
}

namespace StockChartDX
{
    internal static class BinaryReaderExtensions
    {
        /// <summary>Reads a 4-byte int; the stream must hold it, else EndOfStreamException.</summary>
        internal static int ReadAndCheckInt(this System.IO.BinaryReader reader) => reader.ReadInt32();
    }
}
