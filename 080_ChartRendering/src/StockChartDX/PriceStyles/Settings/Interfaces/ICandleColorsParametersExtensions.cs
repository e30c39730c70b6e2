/*
 * Extension helpers that give an ICandleColorsParameters its five candle colors, either as fixed
 * values or as values chosen from a chart control's background brightness, copy them between
 * instances, and store them as a binary block. SaveBinaryWriter builds the fields in a memory
 * stream before handing them to the outer writer, and ReadBinaryReader pulls that block into a
 * memory stream and parses the fields in the same order, so the two must change together. Every
 * helper returns early when an argument is null, and the reader returns null in that case.
 */
using System.IO;
using System.Security;
using Charting;
using unvell.D2DLib;

// ReSharper disable once CheckNamespace
namespace StockChartDX.PriceStyles.Settings.Interfaces
{
    public static partial class ICandleColorsParametersExtensions
    {
        /// <summary>
        /// Assigns fixed colors: transparent outlines, pale green and coral bodies, and a white
        /// shadow, the same bodies and shadow that SetDefault picks for a dark background.
        /// </summary>
        public static void Default(this ICandleColorsParameters p)
        {
            if (p == null)
                return;

            if (p != null)
            {
                p.CandleUpOutlineColor = D2DColor.Transparent;
                p.CandleDownOutlineColor = D2DColor.Transparent;
                p.UpColor = D2DColor.PaleGreen;
                p.DownColor = D2DColor.Coral;
            }

            p.ShadowColor = D2DColor.White;
        }

        public static void CopyTo(this ICandleColorsParameters src, ICandleColorsParameters dest)
        {
            if (src == null)
                return;

            if (dest == null)
                return;

            // All five colors are copied; if either side is null nothing is copied.
            dest.CandleUpOutlineColor = src.CandleUpOutlineColor;
            dest.CandleDownOutlineColor = src.CandleDownOutlineColor;
            dest.UpColor = src.UpColor;
            dest.DownColor = src.DownColor;
            dest.ShadowColor = src.ShadowColor;
        }

        public static void SetDefault(ICandleColorsParameters dest, StockChartControl owner)
        {
            if (dest == null)
                return;

            if (owner == null)
                return;

            var colGrandientTop = owner.BackGradientTop;
            var colGrandientBottom = owner.BackGradientBottom;
            // Averages the two values computed from the top and bottom gradient colors; for
            // example 200 and 100 give 150, which is above 127 and selects the light-background
            // colors below.
            var level = (OnChangeChartStyleParametersEventArgs.GetLuminance(ref colGrandientTop, 351, 'ī') +
                         OnChangeChartStyleParametersEventArgs.GetLuminance(ref colGrandientBottom, 995, 'Η'))/2;

            // Above 127 the background counts as light, so darker outlines, bodies and a black
            // shadow are used; otherwise Lime, Red, PaleGreen, Coral and a white shadow.
            dest.CandleUpOutlineColor = level > 127 ? ColorHelpers.MakeD2DColor(109, 155, 59, 153, 199) : D2DColor.Lime;
            dest.CandleDownOutlineColor = level > 127 ? ColorHelpers.MakeD2DColor(191, 0, 0, 958, 992) : D2DColor.Red;

            dest.UpColor = level > 127 ? ColorHelpers.MakeD2DColor(57, 197, 57, 600, 518) : D2DColor.PaleGreen;
            dest.DownColor = level > 127 ? D2DColor.FromArgb(238, 88, 88) : D2DColor.Coral;

            dest.ShadowColor = level > 127 ? D2DColor.Black : D2DColor.White;
        }

        public static void SaveBinaryWriter(this ICandleColorsParameters p, BinaryWriter bw)
        {
            if (p == null)
                return;

            if (bw == null)
                return;

            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter _t = new BinaryWriter(ms))
            {
                // The first value is the header that ReadBinaryReader checks before reading
                // anything else; the second is read back and ignored.
                KagiParameters.WriteValue<BinaryWriter>(_t, 320411181, 444, 'Ǵ');
                KagiParameters.WriteValue<BinaryWriter>(_t, 1, 511, 'Ʒ');

                D2DColor color = p.CandleUpOutlineColor;
                KagiParameters.WriteValue<BinaryWriter>(_t, SeriesBuffer.ColorToIndex(ref color, 'č', 360), 272, 'Ř');
                color = p.CandleDownOutlineColor;
                KagiParameters.WriteValue<BinaryWriter>(_t, SeriesBuffer.ColorToIndex(ref color, 'ȁ', 612), 643, 'ˋ');
                color = p.UpColor;
                KagiParameters.WriteValue<BinaryWriter>(_t, SeriesBuffer.ColorToIndex(ref color, 'ǿ', 410), 764, 'ʴ');

                // These two colors are written as plain Int32 values, unlike the three above, and
                // come back through ReadInt32 and D2DColor.FromInt.
                _t.Write(p.DownColor.ToInt());
                _t.Write(p.ShadowColor.ToInt());

                // The fields exist only in the inner memory stream until this call passes it with
                // the outer writer; the reader gets the block back through ReadIntoStream.
                DateTimeConversions.WriteStream(bw, ms);
            }
        }

        public static ICandleColorsParameters ReadBinaryReader(this ICandleColorsParameters p, BinaryReader br)
        {
            try
            {
                if (p == null)
                    return null;

                if (br == null)
                    return null;

                using (MemoryStream __ = new MemoryStream())
                {
                    DateTimeConversions.ReadIntoStream(br, __);
                    // The buffer is positioned at offset 0 from SeekOrigin.Begin before parsing so
                    // reading starts at the header.
                    OnItemMouseEventArgs.SeekStream<Stream>(__, 0L, SeekOrigin.Begin, 'ǡ', 394);

                    using (BinaryReader _t = new BinaryReader(__))
                    {
                        // A header mismatch returns null and leaves p unchanged.
                        if (RectangleTool.ReadSettings<BinaryReader>(_t, 469, 442) != 320411181)
                            return null;

                        RectangleTool.ReadSettings<BinaryReader>(_t, 677, 714);
                        p.CandleUpOutlineColor = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings<BinaryReader>(_t, 745, 646), 645, '˥');
                        p.CandleDownOutlineColor = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings<BinaryReader>(_t, 692, 731), 692, '˔');
                        p.UpColor = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings<BinaryReader>(_t, 87, 56), 296, 'ň');
                        p.DownColor = D2DColor.FromInt(_t.ReadInt32());
                        p.ShadowColor = D2DColor.FromInt(_t.ReadInt32());

                        return p;
                    }
                }
            }
            catch
            {
                // Any exception yields null, but colors already assigned to p before the failure
                // stay set.
                return null;
            }
        }
    }
}
