/*
 * Writes a Spline behind a boolean null flag and reads it back in the same order.
 */
using System.IO;

namespace calneVo
{
    public static partial class SerializationSupport
    {
        public static void Write(this BinaryWriter bw, Spline t)
        {
            if (bw == null)
                return;
            // True marks a null spline, so ReadSpline returns null without reading any body.
            if (t == null)
                bw.Write(true);
            else
            {
                bw.Write(false);
                t.SaveTo(bw);
            }
        }

        public static Spline ReadSpline(this BinaryReader br)
        {
            if (br == null)
                return null;
            if (br.ReadBoolean())
                return null;

            return Spline.LoadFrom(br);
        }
    }
}
