using System.IO;
using beeTheoreticals;
using renlaVel;

namespace galdaLio.Underlyings
{
    public partial class Underlying
    {
        // The stream readers ReadBinaryReaderBase names, each reading what the writer wrote at that position.
        private static double ReadBinaryReaderDouble(BinaryReader b) => b.ReadDouble();
        private static int ReadBinaryReaderInt(BinaryReader b) => b.ReadInt32();
        private static Dividends ReadBinaryReaderList<T>(BinaryReader b) => renlaVel.SerializationSupport.ReadDividends(b);
        private static TheoreticalSurface ReadBinaryReaderTheoreticalSurface(BinaryReader b) => (TheoreticalSurface)beeTheoreticals.SerializationSupport.ReadTheoreticalSurface(b);
    }
}
