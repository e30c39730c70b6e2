/*
 * Holds the colors and line options that an equivolume price style is drawn with, and turns them
 * into and out of a binary record. SetDefault picks the bar and outline colors from the owning
 * chart's background luminance, and CreateCopy clones every setting. SaveBinaryWriter and
 * LoadFromStream share one field order behind a fixed header integer and a version integer. Any
 * new setting has to be added to all four methods at the same position, or saved records will load
 * shifted values.
 */
using System;
using System.IO;
using unvell.D2DLib;
using Charting;

namespace StockChartDX
{
    public class EquiVolumeParameters : PriceStyleParameters
    {
        /// <summary>
        /// Builds the color from argb alone; key and salt take no part in the result.
        /// </summary>
        internal static global::unvell.D2DLib.D2DColor ColorFromInt(int argb, int key, char salt) => global::unvell.D2DLib.D2DColor.FromInt(argb);
        /// <summary>
        /// Forwards to D2DGraphics.DrawLine with the given caps, join and dash array; key and salt
        /// are not passed on.
        /// </summary>
        internal static void DrawStyledLine<T0>(T0 g, global::unvell.D2DLib.D2DPoint start, global::unvell.D2DLib.D2DPoint end, global::unvell.D2DLib.D2DColor color, float weight, global::unvell.D2DLib.D2DDashStyle dash, global::unvell.D2DLib.D2DCapStyle startCap, global::unvell.D2DLib.D2DCapStyle endCap, global::unvell.D2DLib.D2DCapStyle dashCap, global::unvell.D2DLib.D2DLineJoinStyle join, float[] dashes, int key, int salt) where T0 : global::unvell.D2DLib.D2DGraphics => g.DrawLine(start, end, color, weight, dash, startCap, endCap, dashCap, join, dashes);
        /// <summary>
        /// Reads a length-prefixed string from the reader's current position; key and salt are not
        /// used.
        /// </summary>
        internal static string ReadString(global::System.IO.BinaryReader reader, int key, int salt) => reader.ReadString();

        #region Fields

        /// <summary>
        /// The up, down and last-price-line defaults match what SetDefault picks when average
        /// luminance is 127 or less, while the outline defaults here differ from both of its
        /// branches.
        /// </summary>
        private D2DColor _upColor = D2DColor.PaleGreen;
        private D2DColor _downColor = D2DColor.Coral;
        private D2DColor _downOutlineColor = D2DColor.White;
        private bool _drawOutlines;
        private bool _drawLastPriceLine;
        private D2DColor _lastPriceLineColor = D2DColor.Silver;

        #endregion

        #region Properties

        public D2DColor UpColor
        {
            get { return _upColor; }
            set { _upColor = value; }
        }
        public D2DColor DownColor 
        {
            get { return _downColor; }
            set { _downColor = value; }
        }
        public D2DColor UpOutlineColor { get; set; } = D2DColor.White;
        public D2DColor DownOutlineColor
        {
            get { return _downOutlineColor; }
            set { _downOutlineColor = value; }
        }
        public bool DrawOutlines
        {
            get { return _drawOutlines; }
            set { _drawOutlines = value; }
        }
        /*---------------------------------------------------------------------*/
        public bool DrawLastPriceLine
        {
            get { return _drawLastPriceLine; }
            set { _drawLastPriceLine = value; }
        }
        public D2DColor LastPriceLineColor
        {
            get { return _lastPriceLineColor; }
            set { _lastPriceLineColor = value; }
        }
        /// <summary>
        /// Width and dash style start at the same values SetDefault restores: 2 and Dot.
        /// </summary>
        public float LastPriceLineWidth { get; set; } = 2f;
        public D2DDashStyle LastPriceLineStyle { get; set; } = D2DDashStyle.Dot;

        #endregion

        #region Methods

        /// <summary>
        /// Builds a fresh instance and copies all nine settings one by one, so a setting missed
        /// here falls back to its initializer in the copy.
        /// </summary>
        public override PriceStyleParameters CreateCopy()
        {
            var parameters = new EquiVolumeParameters();
            parameters.UpColor = UpColor;
            parameters.DownColor = DownColor;
            parameters.UpOutlineColor = UpOutlineColor;
            parameters.DownOutlineColor = DownOutlineColor;
            parameters.DrawOutlines = DrawOutlines;
            parameters.DrawLastPriceLine = DrawLastPriceLine;
            parameters.LastPriceLineColor = LastPriceLineColor;
            parameters.LastPriceLineWidth = LastPriceLineWidth;
            parameters.LastPriceLineStyle = LastPriceLineStyle;
            return parameters;
        }
        /*---------------------------------------------------------------------*/
        public override void SetDefault(StockChartControl owner)
        {
            // Without an owner nothing is reset and the current values stay.
            if (owner == null) return;
            var topColor = owner.BackGradientTop;
            var bottomColor = owner.BackGradientBottom;
            // Averages the luminance of the two gradient ends. For example, 200 and 90 give 145,
            // which is above 127, so the explicit ARGB shades are chosen; 40 and 60 give 50, so
            // the named colors are used.
            var avgColor = (OnChangeChartStyleParametersEventArgs.GetLuminance(ref topColor, 326, 'Ĳ') + OnChangeChartStyleParametersEventArgs.GetLuminance(ref bottomColor, 651, '˿')) / 2;
            UpOutlineColor = avgColor > 127 ? D2DColor.FromArgb(109, 155, 59) : D2DColor.Lime;
            DownOutlineColor = avgColor > 127 ? D2DColor.FromArgb(191, 0, 0) : D2DColor.Red;
            // Outlines and the last price line are switched off in both branches, whatever they
            // were before.
            DrawOutlines = false;
            UpColor = avgColor > 127 ? D2DColor.FromArgb(57, 197, 57) : D2DColor.PaleGreen;
            DownColor = avgColor > 127 ? D2DColor.FromArgb(238, 88, 88) : D2DColor.Coral;
            DrawLastPriceLine = false;
            LastPriceLineColor = D2DColor.Silver;
            LastPriceLineWidth = 2f;
            LastPriceLineStyle = D2DDashStyle.Dot;
        }
        /*---------------------------------------------------------------------*/
        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer means no record is emitted at all.
            if (bw == null) return;
            // Fields are first collected in a separate memory stream so the whole record can be
            // handed over as one block.
            using (var ms = new MemoryStream())
            {
                using (var writer = new BinaryWriter(ms))
                {
                    // LoadFromStream compares this header integer before reading anything else. It
                    // is followed by a format version, written as 1 and skipped on load.
                    writer.Write(685727981);
                    writer.Write(1);
                    /*---------------------------------------------------------------------*/
                    writer.Write(DrawLastPriceLine);
                    writer.Write(LastPriceLineColor.ToInt());
                    writer.Write(LastPriceLineWidth);
                    writer.Write((int)LastPriceLineStyle);
                    /*---------------------------------------------------------------------*/
                    writer.Write(UpColor.ToInt());                       //  4
                    writer.Write(DownColor.ToInt());                     //  4
                    writer.Write(UpOutlineColor.ToInt());                //  4
                    writer.Write(DownOutlineColor.ToInt());              //  4
                    writer.Write(DrawOutlines);                          //  1
                    // Hands the outer writer and the filled buffer to
                    // DateTimeConversions.WriteStream; this runs while the inner writer is still
                    // open.
                    DateTimeConversions.WriteStream(bw, ms);
                }
            }
        }
        /*---------------------------------------------------------------------*/
        internal static PriceStyleParameters LoadFromStream(MemoryStream stm)
        {
            if (stm == null) return null;
            // Rewinds first, so a stream left at its end after being filled still reads from the
            // header.
            stm.Seek(0, SeekOrigin.Begin);
            using (var reader = new BinaryReader(stm))
            {
                // A wrong header gives null instead of a half-read instance.
                if (reader.ReadInt32() != 685727981) return null;
                // The version is read only to step past it.
                reader.ReadInt32();
                // Initializer assignments run in written order, so each read consumes the field
                // that SaveBinaryWriter wrote at that position. A stream that is too short throws
                // EndOfStreamException. Disposing the reader also closes stm.
                return new EquiVolumeParameters()
                {
                    DrawLastPriceLine = reader.ReadBoolean(),
                    LastPriceLineColor = D2DColor.FromInt(reader.ReadInt32()),
                    LastPriceLineWidth = reader.ReadSingle(),
                    LastPriceLineStyle = (D2DDashStyle)reader.ReadInt32(),
                    UpColor = D2DColor.FromInt(reader.ReadInt32()),
                    DownColor = D2DColor.FromInt(reader.ReadInt32()),
                    UpOutlineColor = D2DColor.FromInt(reader.ReadInt32()),
                    DownOutlineColor = D2DColor.FromInt(reader.ReadInt32()),
                    DrawOutlines = reader.ReadBoolean(),
                };
            }
        }
        #endregion

        /// <summary>
        /// Pairs a font style with a handler for events that carry a Size.
        /// </summary>
        internal sealed class FontSettings
        {
            internal System.Drawing.FontStyle fontStyle;
            internal EventHandler<System.Drawing.Size> sizeChangedHandler;
        }
    }
}
