/*
 * Extension methods write and read three object types on binary streams, putting a null flag
 * before each value. If the writer or reader itself is null, the methods write nothing or return
 * null. When writing, a null value produces only the flag; otherwise the object's own
 * SaveBinaryWriter writes the payload after the flag. When reading, a flag read as true returns
 * null, and only otherwise does the type's ReadBinaryReader parse the payload.
 */
using System;
using System.IO;

namespace velroLio
{
    public static partial class SerializationSupport
    {
        [System.Security.SecuritySafeCritical]
        static SerializationSupport()
        {
            // A static constructor runs before any member of this class is used, so this
            // registration happens before the first read or write.
            Dimensions.RegisterResourceResolver();
        }

        internal static void WriteReferenceLine(this BinaryWriter bw, TPOOptionsReferenceLine line)
        {
            if (bw == null)
                return;

            if (line == null)
            {
                // Writing only the flag for null lets the reader return null without parsing a
                // payload.
                TPOProfitGroupInfo.WriteFlag(bw, true, 437, 404);
                return;
            }

            TPOProfitGroupInfo.WriteFlag(bw, false, 709, 740);
            // The flag must come before the payload because the reader checks it first.
            line.SaveBinaryWriter(bw);
        }

        internal static void WriteOptions(this BinaryWriter bw, TPOOptions options)
        {
            if (bw == null)
                return;

            if (options == null)
            {
                TPOProfitGroupInfo.WriteFlag(bw, true, 104, 73);
                return;
            }

            TPOProfitGroupInfo.WriteFlag(bw, false, 461, 492);
            options.SaveBinaryWriter(bw);
        }

        public static void Write(this BinaryWriter bw, TPOChartWorkspaceData f)
        {
            if (bw == null)
                return;

            if (f == null)
            {
                TPOProfitGroupInfo.WriteFlag(bw, true, 408, 441);
                return;
            }

            TPOProfitGroupInfo.WriteFlag(bw, false, 509, 476);
            f.SaveBinaryWriter(bw);
        }

        internal static TPOOptionsReferenceLine ReadReferenceLine(this BinaryReader br)
        {
            if (br == null)
                return null;

            // A true flag means null was written, so no payload is parsed.
            if (TPOPointInfo.ReadFlag(br, 156, 243))
                return null;

            return TPOOptionsReferenceLine.ReadBinaryReader(br);
        }

        internal static TPOOptions ReadOptions(this BinaryReader br)
        {
            if (br == null)
                return null;

            if (TPOPointInfo.ReadFlag(br, 543, 624))
                return null;

            return TPOOptions.ReadBinaryReader(br);
        }

        public static TPOChartWorkspaceData ReadTPOChartWorkspaceData(this BinaryReader br)
        {
            if (br == null)
                return null;

            if (TPOPointInfo.ReadFlag(br, 296, 327))
                return null;

            return TPOChartWorkspaceData.ReadBinaryReader(br);
        }

        internal static System.Reflection.Assembly ResolveAssembly(
            object o,
            System.ResolveEventArgs e)
        {
            // This cast throws InvalidCastException if the result is neither null nor an Assembly.
            return (System.Reflection.Assembly)ResolveEmbeddedAssembly(null, 58943, "30321c6f-352b-4a59-aa01-c4fd3f5aa51a", 2, e, 69);
        }
    }
}
