using System.IO;
using elbeRen.BlackScholes;
using OptionPricing;

namespace elbeRen
{
    public static class SerializationSupport
    {
        public static void Write(this BinaryWriter bw, OptionCalc calc)
        {
            if (bw == null)
                return;

            // A flag is written before the model so a null model round-trips as null without
            // writing any state.
            if(calc == null)
                BinaryPricing.WriteFlag(bw, true, 158, 173);
            else
            {
                BinaryPricing.WriteFlag(bw, false, 548, 535);
                calc.WriteState(bw);
            }

        }
        public static OptionCalc ReadOptionCalc(this BinaryReader br)
        {
            if (br == null)
                return null;
            // A set flag means a null model was stored, so nothing else is read.
            if (OptionCalcBlackScholesPut.ReadFlags(br, 71, 41))
                return null;

            return OptionCalc.Read(br);
        }
    }
}
