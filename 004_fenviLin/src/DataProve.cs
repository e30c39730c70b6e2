// Writes and reads the checked values of a Trade record; not in the source, written from its callers in Trade.cs.
using System.IO;

namespace fenviLin
{
    internal static class DataProve
    {
        internal static void CheckValue(BinaryWriter bw, bool value) => bw.Write(value);

        internal static void CheckValue(BinaryWriter bw, string value) => bw.Write(value ?? string.Empty);

        internal static bool BooleanCheckValue(BinaryReader br) => br.ReadBoolean();

        internal static string StringCheckValue(BinaryReader br) => br.ReadString();
    }
}
