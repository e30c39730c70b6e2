/*
 * Extension methods write a Trade or AlertIdentification to a BinaryWriter behind a boolean
 * presence flag, and read it back the same way. Reads must follow the order of the matching
 * writes.
 */
using calneVo;
using DataFeed;
using System.IO;

namespace PrinoTec.EasyScript
{
    public static partial class SerializationSupport
    {
        public static void Write(this BinaryWriter bw, Trade t)
        {
            if (bw == null) return;
            // A default value is stored as a lone false with no payload, so the reader returns
            // default without reading further.
            if (t == default(Trade)) bw.Write(false);
            else
            {
                bw.Write(true);
                t.SaveBinaryWriter(bw);
            }
        }

        public static void Write(this BinaryWriter bw, AlertIdentification ai)
        {
            if (bw == null) return;
            if (ai == default(AlertIdentification)) bw.Write(false);
            else
            {
                bw.Write(true);
                ai.SaveBinaryWriter(bw);
            }
        }

        public static Trade ReadScriptTrade(this BinaryReader br)
        {
            // A null reader returns default and consumes nothing.
            if (br is null) return default;
            return br.ReadBoolean() == false ? default(Trade) : Trade.ReadBinaryReader(br);
        }

        public static AlertIdentification ReadAlertIdentification(this BinaryReader br)
        {
            if (br is null) return default;
            return br.ReadBoolean() == false ? default(AlertIdentification) : AlertIdentification.ReadBinaryReader(br);
        }
    }
}
