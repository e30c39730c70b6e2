/*
 * Stores an IVCompareData in binary form behind a boolean null flag, so a null value survives the
 * round trip; the payload itself goes through SaveBinaryWriter and IVCompareData.ReadBinaryReader.
 */
namespace IxroLio.Volatility.Controls.Charts
{
    public static partial class IVCompareDataSerializationSupport
    {
        #region PUBLIC METHODS

        public static void Write(this System.IO.BinaryWriter bw, IVCompareData d)
        {
            if (bw == null)
                return;

            if (d == null)
            {
                // True marks a null value, so no payload follows.
                bw.Write(true);

                return;
            }

            bw.Write(false);

            d.SaveBinaryWriter(bw);
        }

        public static IVCompareData ReadIVCompareData(this System.IO.BinaryReader br)
        {
            // The flag must be read before the payload, matching the order Write uses.
            if (br == null ||
                br.ReadBoolean())
                return null;

            return IVCompareData.ReadBinaryReader(br);
        }

        #endregion
    }
}
