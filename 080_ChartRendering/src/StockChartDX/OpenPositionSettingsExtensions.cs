/*
 * Writes an OpenPositionSettings to a binary stream and reads it back, with a leading boolean flag
 * that marks null, so the writer and reader must keep the same layout.
 */
using System.Drawing.Design;
using System.IO;

namespace StockChartDX
{
    public static partial class OpenPositionSettingsExtensions
    {
        // Obfuscated-string decoder: its table is not in the source, so it returns no text.
        internal static string DecodeString(int index, long key, int seed) => string.Empty;

        public static void Write(this BinaryWriter bw, OpenPositionSettings p)
        {
            if (bw == null)
            {
                return;
            }

            if(p == null)
            {
                // A true flag alone stands for null, and no settings data follows it.
                bw.Write(true);

                return;
            }

            {
                // A false flag comes before the settings' own data.
                bw.Write(false);

                p.SaveBinaryWriter(bw);
            }
        }

        public static OpenPositionSettings ReadOpenPositionSettings(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            // A true flag means null was written, so nothing more is read.
            if (br.ReadBoolean())
            {
                return null;
            }
            return OpenPositionSettings.LoadBinaryReader(br);
        }
    }
}
