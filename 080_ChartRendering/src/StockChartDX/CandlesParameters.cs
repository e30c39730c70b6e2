/*
 * Holds the colors, outline and last-price-line settings for candlestick drawing, and can copy,
 * reset or serialize them. Three of the colors are stored in a shared EllipseTool.ColorSet and the
 * rest in plain fields. SetDefault picks a palette from the owner's background lightness.
 * SaveBinaryWriter writes a signed, versioned record that LoadParameters reads back in the same
 * field order.
 */
using System.IO;
using unvell.D2DLib;

using Charting;

namespace StockChartDX
{
    public class CandlesParameters : PriceStyleParameters
    {
        internal static void DrawStyledRectangle(global::unvell.D2DLib.D2DGraphics g, float x, float y, float width, float height, global::unvell.D2DLib.D2DColor color, float weight, global::unvell.D2DLib.D2DDashStyle dash, global::unvell.D2DLib.D2DCapStyle startCap, global::unvell.D2DLib.D2DCapStyle endCap, global::unvell.D2DLib.D2DCapStyle dashCap, global::unvell.D2DLib.D2DLineJoinStyle join, float[] dashes, char key, int salt) => g.DrawRectangle(x, y, width, height, color, weight, dash, startCap, endCap, dashCap, join, dashes);

        const int ParameterSign = 0x06A7FE9D;
        const int ParameterVersion = 2;

        /// <summary>
        /// Backing store for three properties: UpColor maps to LineColor, ShadowColor to FillColor
        /// and LastPriceLineColor to HoverColor, so replacing this object changes all three at
        /// once.
        /// </summary>
        EllipseTool.ColorSet colors;

        public D2DColor UpColor
        {
            get { return colors.LineColor; }
            set { colors.LineColor = value; }
        }

        D2DColor downColor;
        public D2DColor DownColor
        {
            get { return downColor; }
            set { downColor = value; }
        }

        public D2DColor ShadowColor { get { return colors.FillColor; } set { colors.FillColor = value; } }

        private D2DColor upOutlineColor;
        public D2DColor UpOutlineColor
        {
            get { return upOutlineColor; }
            set { upOutlineColor = value; }
        }

        private D2DColor downOutlineColor;
        public D2DColor DownOutlineColor
        {
            get { return downOutlineColor; }
            set { downOutlineColor = value; }
        }

        private bool drawOutlines;
        public bool DrawOutlines
        {
            get { return drawOutlines; }
            set { drawOutlines = value; }
        }

        private bool drawLastPriceLine;
        public bool DrawLastPriceLine
        {
            get { return drawLastPriceLine; }
            set { drawLastPriceLine = value; }
        }

        public D2DColor LastPriceLineColor { get { return colors.HoverColor; } set { colors.HoverColor = value; } }
        float lastPriceLineWidth;
        public float LastPriceLineWidth
        {
            get { return lastPriceLineWidth; }
            set { lastPriceLineWidth = value; }
        }

        D2DDashStyle lastPriceLineStyle;
        public D2DDashStyle LastPriceLineStyle
        {
            get { return lastPriceLineStyle; }
            set { lastPriceLineStyle = value; }
        }

        /// <summary>
        /// Starts with the light palette (pale green up, coral down, white shadow and outlines) and
        /// a 2-wide dotted last-price line; SetDefault can later swap these for a palette that
        /// suits the owner's background.
        /// </summary>
        public CandlesParameters()
        {
            colors = new EllipseTool.ColorSet();
            colors.LineColor = D2DColor.PaleGreen;
            downColor = D2DColor.Coral;
            colors.FillColor = D2DColor.White;
            upOutlineColor = D2DColor.White;
            downOutlineColor = D2DColor.White;
            colors.HoverColor = D2DColor.Silver;
            lastPriceLineWidth = 2;
            lastPriceLineStyle = D2DDashStyle.Dot;
        }

        /// <summary>
        /// The new instance builds its own ColorSet in its constructor, so changing the copy's
        /// colors does not touch this instance; all ten public settings are copied across.
        /// </summary>
        public override PriceStyleParameters CreateCopy()
        {
            CandlesParameters copy = new CandlesParameters();
            copy.UpColor = UpColor;
            copy.DownColor = DownColor;
            copy.ShadowColor = ShadowColor;
            copy.UpOutlineColor = UpOutlineColor;
            copy.DownOutlineColor = DownOutlineColor;
            copy.DrawOutlines = DrawOutlines;
            copy.DrawLastPriceLine = DrawLastPriceLine;
            copy.LastPriceLineColor = LastPriceLineColor;
            copy.LastPriceLineWidth = LastPriceLineWidth;
            copy.LastPriceLineStyle = LastPriceLineStyle;
            return copy;
        }

        /// <summary>
        /// With no owner the current settings stay as they are.
        /// </summary>
        public override void SetDefault(StockChartControl owner)
        {
            if (owner == null)
                return;

            // Averages the lightness of the two background gradient ends. For example, 200 and 60
            // give 130, which is above 127, so the darker greens and reds and a black shadow are
            // chosen; 100 and 60 give 80, which selects the bright set with a white shadow.
            double avrColor;
            {
                var clr = owner.BackGradientTop;
                var avrTop = clr.GetLightness();

                clr = owner.BackGradientBottom;
                var avrBottom = clr.GetLightness();

                avrColor = (avrTop + avrBottom) / 2;
            }

            UpOutlineColor = avrColor > 127 ? D2DColor.FromArgb(109, 155, 59) : D2DColor.Lime;
            DownOutlineColor = avrColor > 127 ? D2DColor.FromArgb(191, 0, 0) : D2DColor.Red;
            DrawOutlines = false;

            UpColor = avrColor > 127 ? D2DColor.FromArgb(57, 197, 57) : D2DColor.PaleGreen;
            DownColor = avrColor > 127 ? D2DColor.FromArgb(238, 88, 88) : D2DColor.Coral;
            ShadowColor = avrColor > 127 ? D2DColor.Black : D2DColor.White;

            // The last-price line is reset to hidden, silver, width 2 and dotted, whatever the
            // background.
            DrawLastPriceLine = false;
            LastPriceLineColor = D2DColor.Silver;
            LastPriceLineWidth = 2;
            LastPriceLineStyle = D2DDashStyle.Dot;
        }

        /// <summary>
        /// Does nothing when the writer is null.
        /// </summary>
        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null) return;

            // Fields are first written into a memory buffer, and DateTimeConversions.WriteStream
            // then hands that buffer to the outer writer, so the record is read back as a separate
            // stream.
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                // The signature and version come first, and the order of the fields below must
                // match the reads in LoadParameters.
                writer.Write(ParameterSign);
                writer.Write(ParameterVersion);

                writer.Write(DrawLastPriceLine);
                writer.Write(LastPriceLineColor.ToInt());
                writer.Write(LastPriceLineWidth);
                writer.Write((int)LastPriceLineStyle);

                writer.Write(UpColor.ToInt());
                writer.Write(DownColor.ToInt());
                writer.Write(ShadowColor.ToInt());
                writer.Write(UpOutlineColor.ToInt());
                writer.Write(DownOutlineColor.ToInt());

                writer.Write(DrawOutlines);

                DateTimeConversions.WriteStream(bw, stream);
            }
        }

        /// <summary>
        /// Returns null when the stream is null or when its first Int32 is not ParameterSign.
        /// Disposing the BinaryReader also closes the given stream.
        /// </summary>
        static internal PriceStyleParameters LoadParameters(MemoryStream stream)
        {
            CandlesParameters parameters = null;

            if (stream == null)
                return null;

            // Rewinds first, so a stream that has just been filled is read from its start.
            stream.Seek(0, SeekOrigin.Begin);

            using (var reader = new BinaryReader(stream))
            {
                switch (reader.ReadInt32())
                {
                    case ParameterSign:
                        {
                            // The version decides which fields are present. The last-price-line
                            // fields come first for every version.
                            var version = reader.ReadInt32();

                            parameters = new CandlesParameters
                            {
                                DrawLastPriceLine = reader.ReadBoolean(),
                                LastPriceLineColor = D2DColor.FromInt(reader.ReadInt32()),
                                LastPriceLineWidth = reader.ReadSingle(),
                                LastPriceLineStyle = (D2DDashStyle)reader.ReadInt32(),
                            };

                            // Records with version 1 carry no UpColor, so UpColor keeps the
                            // constructor default of pale green; the remaining colors and the
                            // outline flag are read next.
                            if (version > 1)
                                parameters.UpColor = D2DColor.FromInt(reader.ReadInt32());
                            parameters.DownColor = D2DColor.FromInt(reader.ReadInt32());
                            parameters.ShadowColor = D2DColor.FromInt(reader.ReadInt32());
                            parameters.UpOutlineColor = D2DColor.FromInt(reader.ReadInt32());
                            parameters.DownOutlineColor = D2DColor.FromInt(reader.ReadInt32());
                            parameters.DrawOutlines = reader.ReadBoolean();
                        }
                        break;
                }
            }

            return parameters;
        }
    }
}
