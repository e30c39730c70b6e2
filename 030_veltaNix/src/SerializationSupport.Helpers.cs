using System.IO;

namespace veltaNix
{
    /// <summary>
    /// The single-value writers and readers AlertOnValue's record uses; each pair writes and reads
    /// the same BinaryWriter/BinaryReader primitive.
    /// </summary>
    public static partial class SerializationSupport
    {
        internal static void WriteMagicNumber(BinaryWriter bw, int magic) { bw.Write(magic); }
        internal static void WriteVersion(BinaryWriter bw, int version) { bw.Write(version); }
        internal static void WriteString(BinaryWriter bw, string value) { bw.Write(value ?? string.Empty); }
        internal static void WriteBool(BinaryWriter bw, bool value) { bw.Write(value); }
        internal static void WriteInt(BinaryWriter bw, int value) { bw.Write(value); }
        internal static void WriteDouble(BinaryWriter bw, double value) { bw.Write(value); }

        internal static int ReadInt(BinaryReader br) { return br.ReadInt32(); }
        internal static string ReadString(BinaryReader br) { return br.ReadString(); }
        internal static bool ReadBool(BinaryReader br) { return br.ReadBoolean(); }
        internal static double ReadDouble(BinaryReader br) { return br.ReadDouble(); }
    }
}
