/*
 * Holds the drawing settings for an area price style: the outline, the fill and an optional
 * last-price line. LineWidth, AreaColor and LastPriceLineWidth are kept in an AreaStyleData
 * object, and the other settings in auto-properties. SetDefault derives colours from the owning
 * chart and CreateCopy clones the values. SaveBinaryWriter and ReadBinary move the values through
 * a binary record, so both must use the same field order.
 */
using System.IO;
using unvell.D2DLib;
using Charting;

namespace StockChartDX.PriceStyles.Settings
{
    public class AreaParameters : PriceStyleParameters
    {
        /// <summary>
        /// Backing store for LineWidth, AreaColor and LastPriceLineWidth; the constructor creates
        /// it before any of these is set.
        /// </summary>
        private AreaStyleData styleData;

        public D2DColor LineColor { get; set; }

        public float LineWidth
        {
            get => styleData.Thickness;
            set => styleData.Thickness = value;
        }

        public D2DDashStyle LineStyle { get; set; }

        public D2DColor AreaColor
        {
            get => styleData.Tint;
            set => styleData.Tint = value;
        }

        public bool DrawLastPriceLine { get; set; }

        public D2DColor LastPriceLineColor { get; set; }

        public float LastPriceLineWidth
        {
            get => styleData.Alpha;
            set => styleData.Alpha = value;
        }

        public D2DDashStyle LastPriceLineStyle { get; set; }

        public override void SetDefault(StockChartControl owner)
        {
            // With no owner, the current values stay as they are.
            if (owner == null)
                return;
            D2DColor color = owner.BackGradientTop;
            int topLuminance = OnChangeChartStyleParametersEventArgs.GetLuminance(ref color, 850, '\u0326');
            color = owner.BackGradientBottom;
            // Averages the luminance of the top and bottom background colours. For example, 200
            // and 100 give 150, which is above 127, so the line is black on a light background;
            // otherwise it is white.
            int colAvg = (topLuminance + OnChangeChartStyleParametersEventArgs.GetLuminance(ref color, 524, '\u0278')) / 2;

            LineColor = colAvg > 127 ? D2DColor.Black : D2DColor.White;
            LineWidth = 2;
            LineStyle = D2DDashStyle.Solid;
            // The fill takes the chart's selection colour at a quarter opacity.
            AreaColor = new D2DColor(0.25f, owner.SelectionColor);
            DrawLastPriceLine = false;
            LastPriceLineColor = D2DColor.Silver;
            LastPriceLineWidth = 2;
            LastPriceLineStyle = D2DDashStyle.Dot;
        }

        public override PriceStyleParameters CreateCopy()
        {
            // The constructor builds a fresh styleData, so the copy shares no storage with this
            // instance.
            return new AreaParameters
            {
                LineColor = this.LineColor,
                LineWidth = this.LineWidth,
                LineStyle = this.LineStyle,
                AreaColor = this.AreaColor,
                DrawLastPriceLine = this.DrawLastPriceLine,
                LastPriceLineColor = this.LastPriceLineColor,
                LastPriceLineWidth = this.LastPriceLineWidth,
                LastPriceLineStyle = this.LastPriceLineStyle,
            };
        }

        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            using (var ms = new MemoryStream())
            using (var memWriter = new BinaryWriter(ms))
            {
                // A marker and a version number head the record; ReadBinary returns null for a
                // stream without the marker and skips the version.
                memWriter.Write(451444953);
                memWriter.Write(1);

                // Field order here must match the reads in ReadBinary exactly, or every later
                // value is misread.
                memWriter.Write(LineColor.ToInt());
                memWriter.Write(LineWidth);
                memWriter.Write((int)LineStyle);
                memWriter.Write(AreaColor.ToInt());

                memWriter.Write(DrawLastPriceLine);
                memWriter.Write(LastPriceLineColor.ToInt());
                memWriter.Write(LastPriceLineWidth);
                memWriter.Write((int)LastPriceLineStyle);

                // The buffered record is handed to DateTimeConversions.WriteStream together with
                // the outer writer.
                DateTimeConversions.WriteStream(bw, ms);
            }
        }

        internal static PriceStyleParameters ReadBinary(MemoryStream ms)
        {
            object data;

            if (ms == null)
                return null;
            // Reading starts from the beginning, wherever the caller left the position.
            ms.Seek(0, SeekOrigin.Begin);
            // Disposing the reader also closes ms, so the caller cannot read it again afterwards.
            // A truncated record makes a read throw EndOfStreamException.
            using (var memReader = new BinaryReader(ms))
            {
                if (memReader.ReadInt32() != 451444953)
                {
                    data = null;
                }
                else
                {
                    // The version is read and ignored.
                    memReader.ReadInt32();

                    data = new AreaParameters
                    {
                        LineColor = D2DColor.FromInt(memReader.ReadInt32()),
                        LineWidth = memReader.ReadSingle(),
                        LineStyle = (D2DDashStyle)memReader.ReadInt32(),
                        AreaColor = D2DColor.FromInt(memReader.ReadInt32()),

                        DrawLastPriceLine = memReader.ReadBoolean(),
                        LastPriceLineColor = D2DColor.FromInt(memReader.ReadInt32()),
                        LastPriceLineWidth = memReader.ReadSingle(),
                        LastPriceLineStyle = (D2DDashStyle)memReader.ReadInt32()
                    };
                }
            }

            return data as PriceStyleParameters;
        }

        public AreaParameters()
        {
            styleData = new AreaStyleData();
            LineColor = D2DColor.White;
            styleData.Thickness = 2;
            // Default fill is made through SeriesBuffer.MakeColor; SetDefault replaces it when
            // called.
            styleData.Tint = SeriesBuffer.MakeColor(64, 65, 105, 225, 791, 781);
            LastPriceLineColor = D2DColor.Silver;
            styleData.Alpha = 2;
            LastPriceLineStyle = D2DDashStyle.Dot;
        }
    }
}
