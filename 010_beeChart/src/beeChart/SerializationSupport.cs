/*
 * Extension methods that put a one-byte null marker in front of each chart type's own binary form,
 * so that null references survive a round trip through a stream. Each Write overload writes true
 * for a null object and stops, or writes false and then hands the writer to the object's
 * SaveBinaryWriter. The matching Read method consumes that marker and either returns null or lets
 * the type's static reader parse the rest. Calls must be made in the same order on both sides,
 * because the stream holds no type tags and each reader assumes the next byte is its own marker.
 */
using DataFeed;
using PrinoTec.EasyScript;
using System.IO;
using System.Windows.Forms;

namespace beeChart
{
    public static partial class SerializationSupport
    {
        /// <summary>
        /// For a null font the stream gains a single byte (true); for a real font it gains false
        /// followed by whatever ChartFont.SaveBinaryWriter emits.
        /// </summary>
        public static void Write(this BinaryWriter bw, ChartFont f)
        {
            // A null writer writes nothing at all, not even the marker, so no byte is added for
            // this value.
            if (bw == null)
                return;
            bw.Write(f == null);
            if (f == null)
                return;
            f.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Same marker layout as the font overload; the drawing object controls everything after
        /// the false byte.
        /// </summary>
        public static void Write(this BinaryWriter bw, DrawingObject o)
        {
            if (bw == null)
                return;
            bw.Write(o == null);
            if (o == null)
                return;
            o.SaveBinaryWriter(bw);
        }

        public static void Write(this BinaryWriter bw, PanelData p)
        {
            if (bw == null)
                return;
            bw.Write(p == null);
            if (p == null)
                return;
            p.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Indicators follow the identical pattern: the marker, then the indicator's own data only
        /// when it is present.
        /// </summary>
        public static void Write(this BinaryWriter bw, TChartIndicator i)
        {
            if (bw == null)
                return;
            bw.Write(i == null);
            if (i == null)
                return;
            i.SaveBinaryWriter(bw);
        }

        public static void Write(this BinaryWriter bw, ChartHLine l)
        {
            if (bw == null)
                return;
            bw.Write(l == null);
            if (l == null)
                return;
            l.SaveBinaryWriter(bw);
        }

        public static void Write(this BinaryWriter bw, ChartTemplate t)
        {
            if (bw == null)
                return;
            bw.Write(t == null);
            if (t == null)
                return;
            t.SaveBinaryWriter(bw);
        }

        public static void Write(this BinaryWriter bw, ChartSignalsStyle s)
        {
            if (bw == null)
                return;
            bw.Write(s == null);
            if (s == null)
                return;
            s.SaveBinaryWriter(bw);
        }

        public static void Write(this BinaryWriter bw, ChartBacktestSettings s)
        {
            if (bw == null)
                return;
            bw.Write(s == null);
            if (s == null)
                return;
            s.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Strategy settings use the same marker; their loader on the read side is LoadBinaryReader
        /// rather than ReadBinaryReader.
        /// </summary>
        public static void Write(this BinaryWriter bw, ChartStrategySettings s)
        {
            if (bw == null)
                return;
            bw.Write(s == null);
            if (s == null)
                return;
            s.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Mirrors the font Write: it must be called exactly where that Write wrote its marker, or
        /// the boolean is taken from unrelated bytes.
        /// </summary>
        public static ChartFont ReadChartFont(this BinaryReader br)
        {
            if (br == null)
                return null;
            // True marks a null that was written, so null is returned and no further bytes are
            // consumed.
            if (br.ReadBoolean())
                return null;
            return ChartFont.ReadBinaryReader(br);
        }

        public static DrawingObject ReadDrawingObject(this BinaryReader br)
        {
            if (br == null)
                return null;
            if (br.ReadBoolean())
                return null;
            return DrawingObject.ReadBinaryReader(br);
        }

        public static PanelData ReadPanelData(this BinaryReader br)
        {
            if (br == null)
                return null;
            if (br.ReadBoolean())
                return null;
            return PanelData.ReadBinaryReader(br);
        }

        /// <summary>
        /// Reads the marker, then lets TChartIndicator parse its own data.
        /// </summary>
        public static TChartIndicator ReadTChartIndicator(this BinaryReader br)
        {
            if (br == null)
                return null;
            if (br.ReadBoolean())
                return null;
            return TChartIndicator.ReadBinaryReader(br);
        }

        public static ChartHLine ReadChartHLine(this BinaryReader br)
        {
            if (br == null)
                return null;
            if (br.ReadBoolean())
                return null;
            return ChartHLine.ReadBinaryReader(br);
        }

        public static ChartTemplate ReadChartTemplate(this BinaryReader br)
        {
            if (br == null)
                return null;
            if (br.ReadBoolean())
                return null;
            return ChartTemplate.ReadBinaryReader(br);
        }

        public static ChartSignalsStyle ReadChartSignalsStyle(this BinaryReader br)
        {
            if (br == null)
                return null;
            if (br.ReadBoolean())
                return null;
            return ChartSignalsStyle.ReadBinaryReader(br);
        }

        public static ChartBacktestSettings ReadChartBacktestSettings(this BinaryReader br)
        {
            if (br == null)
                return null;
            if (br.ReadBoolean())
                return null;
            return ChartBacktestSettings.ReadBinaryReader(br);
        }

        /// <summary>
        /// Reads the marker like the other readers, then passes the rest of the stream to
        /// LoadBinaryReader.
        /// </summary>
        public static ChartStrategySettings ReadChartStrategySettings(this BinaryReader br)
        {
            if (br == null)
                return null;
            if (br.ReadBoolean())
                return null;
            return ChartStrategySettings.LoadBinaryReader(br);
        }
    }
}
