/*
 * Extension methods that put a Boolean null flag before each dividend object and then call that
 * type's own SaveBinaryWriter or ReadBinaryReader. For a null object a writer stores true alone;
 * otherwise it stores false followed by the object's blob. The matching reader reads that flag
 * first and returns null on true, so Write and Read calls must come in the same order and with the
 * same types.
 */
using System.Runtime.Serialization.Formatters.Binary;

using System.IO;

namespace renlaVel
{
    public static partial class SerializationSupport
    {
        /// <summary>
        /// A null writer writes nothing, not even the flag.
        /// </summary>
        public static void Write(this BinaryWriter bw, RealizedDividend rd)
        {
            if (null == bw)
                return;
            if (null == rd)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            rd.SaveBinaryWriter(bw);
        }
        public static void Write(this BinaryWriter bw, Dividends d)
        {
            if (null == bw)
                return;
            if (null == d)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            d.SaveBinaryWriter(bw);
        }
        public static void Write(this BinaryWriter bw, DividendEntry d)
        {
            if (null == bw)
                return;
            if (null == d)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            d.SaveBinaryWriter(bw);
        }
        public static RealizedDividend ReadRealizedDividend(this BinaryReader br)
        {
            if (null == br)
                return null;
            // True marks a null object and nothing follows it; false means the blob comes next.
            if (br.ReadBoolean())
                return null;
            return RealizedDividend.ReadBinaryReader(br);
        }
        public static Dividends ReadDividends(this BinaryReader br)
        {
            if (null == br)
                return null;
            if (br.ReadBoolean())
                return null;
            return Dividends.ReadBinaryReader(br);
        }
        public static DividendEntry ReadDividendEntry(this BinaryReader br)
        {
            if (null == br)
                return null;
            if (br.ReadBoolean())
                return null;
            return DividendEntry.ReadBinaryReader(br);
        }
    }
}
