/*
 * Holds the colors, outline flag and last-price-line settings for an equivolume chart style with a
 * shadow, and lets them be copied, reset to suit the chart background, and stored in or rebuilt
 * from a binary stream. SaveBinaryWriter and FromStream must handle the fields in the same order,
 * after a fixed header value and a version value.
 */
using System.IO;
using Charting;
using unvell.D2DLib;

namespace StockChartDX
{
    /// <summary>
    /// Every setting is a public auto-property. A new property has to be added to CreateCopy,
    /// SaveBinaryWriter and FromStream, or it will be lost on copy or reload.
    /// </summary>
    public class EquiVolumeShadowParameters : PriceStyleParameters
    {
        /// <summary>
        /// The result depends only on equality of the two colors. The extra arguments play no part
        /// in it.
        /// </summary>
        internal static bool ColorsMatch(D2DColor first, D2DColor second, short e, char f)
        {
            return first == second;
        }

        /// <summary>
        /// Disposes the given Direct2D object. The extra arguments are ignored.
        /// </summary>
        internal static void DisposeObject<T>(T item, int c, short e) where T : D2DObject
        {
            item.Dispose();
        }

        internal sealed class PriceRange
        {
            internal double low;
            internal double high;
        }

        public D2DColor UpColor { get; set; }
        public D2DColor DownColor { get; set; }
        public D2DColor ShadowColor { get; set; }
        public D2DColor UpOutlineColor { get; set; }
        public D2DColor DownOutlineColor { get; set; }
        public bool DrawOutlines { get; set; }
        public bool DrawLastPriceLine { get; set; }
        public D2DColor LastPriceLineColor { get; set; }
        public float LastPriceLineWidth { get; set; }
        public D2DDashStyle LastPriceLineStyle { get; set; }

        /// <summary>
        /// Sets the light-on-dark palette that SetDefault also picks for dark backgrounds.
        /// DrawOutlines and DrawLastPriceLine keep their default of false.
        /// </summary>
        public EquiVolumeShadowParameters()
        {
            UpColor = D2DColor.PaleGreen;
            DownColor = D2DColor.Coral;
            ShadowColor = D2DColor.White;
            UpOutlineColor = D2DColor.White;
            DownOutlineColor = D2DColor.White;
            LastPriceLineColor = D2DColor.Silver;
            LastPriceLineWidth = 2.0f;
            LastPriceLineStyle = D2DDashStyle.Dot;
        }

        #region Overrides

        /// <summary>
        /// D2DColor is a struct, so the copy shares no color state with this instance.
        /// </summary>
        public override PriceStyleParameters CreateCopy()
        {
            return new EquiVolumeShadowParameters()
            {
                UpColor = UpColor,
                DownColor = DownColor,
                ShadowColor = ShadowColor,
                UpOutlineColor = UpOutlineColor,
                DownOutlineColor = DownOutlineColor,
                DrawOutlines = DrawOutlines,
                DrawLastPriceLine = DrawLastPriceLine,
                LastPriceLineColor = LastPriceLineColor,
                LastPriceLineWidth = LastPriceLineWidth,
                LastPriceLineStyle = LastPriceLineStyle
            };
        }

        /// <summary>
        /// Picks the palette from the owner's background. With no owner, every current value stays
        /// as it is.
        /// </summary>
        public override void SetDefault(StockChartControl owner)
        {
            if (owner == null)
                return;

            D2DColor backColor = owner.BackGradientTop;
            int topBrightness = OnChangeChartStyleParametersEventArgs.GetLuminance(ref backColor, 664, 'ˬ');
            backColor = owner.BackGradientBottom;
            // The luminances of the top and bottom gradient colors are averaged. For example, (200
            // + 100) / 2 = 150, which is above 127, so the darker fills and outlines and a black
            // shadow are chosen.
            int brightness = (topBrightness + OnChangeChartStyleParametersEventArgs.GetLuminance(ref backColor, 174, 'Ú')) / 2;

            UpOutlineColor = brightness > 127 ? ColorHelpers.MakeD2DColor(109, 155, 59, 778, 852) : D2DColor.Lime;
            DownOutlineColor = brightness > 127 ? ColorHelpers.MakeD2DColor(191, 0, 0, 130, 220) : D2DColor.Red;

            DrawOutlines = false;
            UpColor = brightness > 127 ? ColorHelpers.MakeD2DColor(57, 197, 57, 860, 770) : D2DColor.PaleGreen;
            DownColor = brightness > 127 ? ColorHelpers.MakeD2DColor(238, 88, 88, 646, 728) : D2DColor.Coral;

            // The shadow is set to contrast with the background: black on light backgrounds, white
            // on dark ones.
            ShadowColor = brightness > 127 ? D2DColor.Black : D2DColor.White;
            DrawLastPriceLine = false;
            LastPriceLineColor = D2DColor.Silver;
            LastPriceLineWidth = 2.0f;
            LastPriceLineStyle = D2DDashStyle.Dot;
        }

        #endregion

        /// <summary>
        /// Builds the record in a private memory buffer first, then passes that buffer and bw to
        /// DateTimeConversions.WriteStream. A null writer means nothing is written.
        /// </summary>
        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                // The header value written here is the one FromStream checks before reading
                // anything else.
                KagiParameters.WriteValue<BinaryWriter>(writer, 583362779, 319, 'ŷ');
                KagiParameters.WriteValue<BinaryWriter>(writer, 1, 771, '͋');

                OnFlatOpenPositionArgs.WriteFlag(writer, DrawLastPriceLine, 'Η', 'Ά');
                D2DColor color = LastPriceLineColor;
                KagiParameters.WriteValue<BinaryWriter>(writer, SeriesBuffer.ColorToIndex(ref color, 'è', 141), 908, 'τ');

                OnOrderPriceChangedEventArgs.WriteValue<BinaryWriter>(writer, LastPriceLineWidth, 889, '͝');
                KagiParameters.WriteValue<BinaryWriter>(writer, (int)LastPriceLineStyle, 551, 'ɯ');

                color = UpColor;
                KagiParameters.WriteValue<BinaryWriter>(writer, SeriesBuffer.ColorToIndex(ref color, 'ů', 266), 597, 'ȝ');

                color = DownColor;
                KagiParameters.WriteValue<BinaryWriter>(writer, SeriesBuffer.ColorToIndex(ref color, ';', 795), 695, '˿');

                color = ShadowColor;
                // From this point the values go through writer.Write directly, as one int per
                // color and a bool for DrawOutlines.
                writer.Write(SeriesBuffer.ColorToIndex(ref color, 'į', 330));

                writer.Write(UpOutlineColor.ToInt());
                writer.Write(DownOutlineColor.ToInt());

                writer.Write(DrawOutlines);

                DateTimeConversions.WriteStream(bw, stream);
            }
        }

        /// <summary>
        /// Returns null for a null stream or when the header does not match. Otherwise it returns a
        /// new instance filled from the record.
        /// </summary>
        internal static PriceStyleParameters FromStream(MemoryStream stream)
        {
            if (stream == null)
                return null;

            // Rewinding to the start lets a stream whose position has already moved still be read
            // from its header.
            OnItemMouseEventArgs.SeekStream<Stream>(stream, 0L, SeekOrigin.Begin, 'ŉ', 290);

            // Disposing this BinaryReader also closes the stream passed in, so callers cannot use
            // it afterwards.
            using (BinaryReader reader = new BinaryReader(stream))
            {
                if (RectangleTool.ReadSettings<BinaryReader>(reader, 239, 128) != 583362779)
                    return null;

                // The version value is read only to step past it, and it does not change how the
                // rest is parsed.
                RectangleTool.ReadSettings<BinaryReader>(reader, 348, 307);

                // Object initializers run in the order they are written, so these reads follow the
                // same sequence the save method uses.
                return new EquiVolumeShadowParameters()
                {
                    DrawLastPriceLine = MathHelpers.ReadFlag<BinaryReader>(reader, 734, 643),
                    LastPriceLineColor = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings<BinaryReader>(reader, 714, 677), 530, 'ɲ'),
                    LastPriceLineWidth = ColoredAreaRenderer.ReadFloat<BinaryReader>(reader, 162, 171),
                    LastPriceLineStyle = (D2DDashStyle)RectangleTool.ReadSettings<BinaryReader>(reader, 597, 570),
                    UpColor = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings<BinaryReader>(reader, 50, 93), 416, 'ǀ'),
                    DownColor = D2DColor.FromInt(RectangleTool.ReadSettings<BinaryReader>(reader, 69, 42)),
                    ShadowColor = D2DColor.FromInt(reader.ReadInt32()),
                    UpOutlineColor = D2DColor.FromInt(reader.ReadInt32()),
                    DownOutlineColor = D2DColor.FromInt(reader.ReadInt32()),
                    DrawOutlines = reader.ReadBoolean()
                };
            }
        }
    }
}
