/*
 * Extension methods serialize bar and bar-series objects to a BinaryWriter and read them back.
 * Each value is prefixed with a boolean null flag, so a null reference round-trips. Reads must
 * follow the same order as writes, because each reader consumes the flag its writer wrote.
 */
using System.IO;

namespace DataFeed
{
    public static class SerializationSupport
    {
        public static void Write(this BinaryWriter bw, BarInterface t)
        {
            // With a null writer the call does nothing, and not even the flag is written.
            if (bw == null) return;
            // A true flag on its own encodes null; false is followed by the object's own
            // SaveBinaryWriter payload.
            if (t == null) { bw.Write(true); return; }
            bw.Write(false);
            t.SaveBinaryWriter(bw);
        }
        public static void Write(this BinaryWriter bw, Bar t)
        {
            if (bw == null) return;
            if (t == null) { bw.Write(true); return; }
            bw.Write(false);
            t.SaveBinaryWriter(bw);
        }
        public static void Write(this BinaryWriter bw, ReadOnlyBar t)
        {
            if (bw == null) return;
            if (t == null) { bw.Write(true); return; }
            bw.Write(false);
            t.SaveBinaryWriter(bw);
        }

        public static void Write(this BinaryWriter bw, BarSerieInterface t)
        {
            if (bw == null) return;
            if (t == null) { bw.Write(true); return; }
            bw.Write(false);
            t.SaveBinaryWriter(bw);
        }
        public static void Write(this BinaryWriter bw, BarSerie t)
        {
            if (bw == null) return;
            if (t == null) { bw.Write(true); return; }
            bw.Write(false);
            t.SaveBinaryWriter(bw);
        }
        public static void Write(this BinaryWriter bw, ReadOnlyBarSerie t)
        {
            if (bw == null) return;
            if (t == null) { bw.Write(true); return; }
            bw.Write(false);
            t.SaveBinaryWriter(bw);
        }


        public static BarInterface ReadBar(this BinaryReader br)
        {
            if (br == null) return null;
            // True means null was stored and no payload follows, so the next bytes belong to the
            // following value.
            if (br.ReadBoolean()) return null;
            return BarInterface.ReadBinaryReader(br);
        }
        public static BarSerieInterface ReadBarSerie(this BinaryReader br)
        {
            if (br == null) return null;
            if (br.ReadBoolean()) return null;
            // Uses the same flag rule as ReadBar, with BarSerieInterface.ReadBinaryReader parsing
            // the payload.
            return BarSerieInterface.ReadBinaryReader(br);
        }
    }
}
