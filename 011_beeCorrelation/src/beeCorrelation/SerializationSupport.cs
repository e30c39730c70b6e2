/*
 * Extension methods write and read a CorrelationChartTemplate on binary streams, preceded by a
 * boolean flag: false means the template's own data follows, and true means null. The read must
 * happen at the same stream position as the write so the flag lines up.
 */
using System.IO;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace beeCorrelation
{
    public static class SerializationSupport
    {
        /// <summary>
        /// Zápis do streamu
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="t"></param>
        public static void Write(this BinaryWriter bw, CorrelationChartTemplate t)
        {
            if (bw != null)
            {
                if (t != null)
                {
                    // False marks a present template, and the template's own serializer writes its
                    // data right after the flag.
                    bw.Write(false);
                    t.SaveBinaryWriter(bw);
                }
                else
                {
                    // For null, only the flag is written, one byte with no body.
                    bw.Write(true);
                }
            }
            return;
        }

        /// <summary>
        /// Načtení z Readeru objektu.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static CorrelationChartTemplate ReadCorrelationChartTemplate(this BinaryReader br)
        {
            if (br != null)
            {
                if (!br.ReadBoolean())
                {
                    return CorrelationChartTemplate.ReadBinaryReader(br);
                }
            }
            // Reached for a null reader or a true flag. With a null reader, nothing is consumed.
            return null;
        }
    }
}
