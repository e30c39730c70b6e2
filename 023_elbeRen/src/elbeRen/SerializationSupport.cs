/*
 * Stores an OptionCalc in a binary stream behind a leading flag, where true marks a null calc.
 * Reading consumes that flag first, so writes and reads must pair in order.
 */
using System.IO;

namespace elbeRen
{
    public static class SerializationSupport
    {
        public static void Write(this BinaryWriter bw, OptionCalc calc)
        {
            if (bw == null)
                return;

            if(calc == null)
                bw.Write(true);
            else
            {
                bw.Write(false);
                calc.SaveBinaryWriter(bw);
            }

        }
        public static OptionCalc ReadOptionCalc(this BinaryReader br)
        {
            if (br == null)
                return null;
            if (br.ReadBoolean())
                return null;

            return OptionCalc.Read(br);
        }
    }
}
