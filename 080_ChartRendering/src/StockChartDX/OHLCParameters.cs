/*
 * Holds the settings for drawing OHLC bars: the colours for up and down bars and an optional
 * dotted line at the last price. The line colour lives in a ColorHolder object, while the other
 * settings are plain properties. SetDefault picks the up and down colours from how bright the
 * owner's background is. SaveBinaryWriter and ReadFromStream have to use the same field order, and
 * the reader uses the version number to handle older streams.
 */
using unvell.D2DLib;
using System.IO;
using Charting;

namespace StockChartDX
{
    /// <summary>
    /// OHLC bar chart parameters
    /// </summary>
    public class OHLCParameters : PriceStyleParameters
    {
        /// <summary>
        /// Backs LastPriceLineColor. It must exist before that property is read or set.
        /// </summary>
        private DepthLevel.ColorHolder lastPriceLineColor;

        /// <summary>
        /// Up color
        /// </summary>
        public D2DColor UpColor { get; set; }

        /// <summary>
        /// Down color
        /// </summary>
        public D2DColor DownColor { get; set; }

        /// <summary>
        /// Draw last price line
        /// </summary>
        public bool DrawLastPriceLine { get; set; }

        /// <summary>
        /// Last price line color
        /// </summary>
        public D2DColor LastPriceLineColor
        {
            get
            {
                return lastPriceLineColor.Color;
            }
            set
            {
                lastPriceLineColor.Color = value;
            }
        }

        /// <summary>
        /// Last price line width
        /// </summary>
        public float LastPriceLineWidth { get; set; }

        /// <summary>
        /// Last price line style
        /// </summary>
        public D2DDashStyle LastPriceLineStyle { get; set; }

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public OHLCParameters()
        {
            // Must run before the LastPriceLineColor assignment below, because that setter writes
            // through this holder.
            this.lastPriceLineColor = new DepthLevel.ColorHolder();
            this.UpColor = D2DColor.PaleGreen;
            this.DownColor = D2DColor.Coral;
            this.LastPriceLineColor = D2DColor.Silver;
            this.LastPriceLineWidth = 2f;
            this.LastPriceLineStyle = D2DDashStyle.Dot;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Crate copy of OHLCParameters
        /// </summary>
        /// <returns></returns>
        public override PriceStyleParameters CreateCopy()
        {
            // The copy builds its own ColorHolder in its constructor, so only the colour value is
            // copied and no holder is shared.
            OHLCParameters result = new OHLCParameters();
            result.UpColor = this.UpColor;
            result.DownColor = this.DownColor;
            result.DrawLastPriceLine = this.DrawLastPriceLine;
            result.LastPriceLineColor = this.LastPriceLineColor;
            result.LastPriceLineWidth = this.LastPriceLineWidth;
            result.LastPriceLineStyle = this.LastPriceLineStyle;
            return result;
        }

        /// <summary>
        /// Set default parameters
        /// </summary>
        /// <param name="owner">StockChart's owner</param>
        public override void SetDefault(StockChartControl owner)
        {
            // A null owner leaves every current value unchanged.
            if (owner == null)
                return;

            D2DColor top = owner.BackGradientTop;
            D2DColor bottom = owner.BackGradientBottom;
            // Averages the luminance of the top and bottom gradient colours using integer
            // division. For example, 200 and 100 give 150.
            int color = (OnChangeChartStyleParametersEventArgs.GetLuminance(ref top, 137, '\u00FD') + OnChangeChartStyleParametersEventArgs.GetLuminance(ref bottom, 857, '\u032D')) / 2;

            // A result above 127 counts as a light background, so the RGB values given here are
            // used instead of PaleGreen. With 150 from the example above, this branch is taken.
            this.UpColor = color > 127 ? ColorHelpers.MakeD2DColor(57, 197, 57, 1, 95) : D2DColor.PaleGreen;
            this.DownColor = color > 127 ? ColorHelpers.MakeD2DColor(238, 88, 88, 1011, 941) : D2DColor.Coral;
            this.DrawLastPriceLine = false;
            this.LastPriceLineColor = D2DColor.Silver;
            this.LastPriceLineWidth = 2f;
            this.LastPriceLineStyle = D2DDashStyle.Dot;
        }

        /// <summary>
        /// Save OHLC chart paremeters
        /// </summary>
        /// <param name="bw"></param>
        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            // With no writer, nothing is saved.
            if (bw == null)
                return;

            // The fields are first gathered in a separate memory stream, which is then handed to
            // DateTimeConversions.WriteStream together with the caller's writer.
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter stw = new BinaryWriter(ms))
                {
                    // Marker checked by ReadFromStream. If it does not match, nothing is read.
                    stw.Write(152389220);
                    // Version 2 adds the up and down colours at the end, after the last-price-line
                    // fields.
                    stw.Write(2);
                    // This order (flag, line colour, width, style, up colour, down colour) must
                    // match the reads in ReadFromStream exactly.
                    stw.Write(DrawLastPriceLine);
                    stw.Write(this.LastPriceLineColor.ToInt());
                    stw.Write(LastPriceLineWidth);
                    stw.Write((int)LastPriceLineStyle);
                    stw.Write(this.UpColor.ToInt());
                    stw.Write(this.DownColor.ToInt());
                    DateTimeConversions.WriteStream(bw, ms);
                }
            }
        }

        #endregion

        #region Infrastructure

        internal static PriceStyleParameters ReadFromStream(MemoryStream ms)
        {
            if (ms == null)
                return null;

            // Rewinds so the marker is read from the start, wherever the stream was left.
            ms.Seek(0, SeekOrigin.Begin);
            // Disposing this reader also closes ms, so the caller cannot read it again afterwards.
            using (BinaryReader r = new BinaryReader(ms))
            {
                if (r.ReadInt32() != 152389220)
                    return null;

                int version = r.ReadInt32();
                OHLCParameters result = new OHLCParameters() { DrawLastPriceLine = r.ReadBoolean(), LastPriceLineColor = D2DColor.FromInt(r.ReadInt32()), LastPriceLineWidth = r.ReadSingle(), LastPriceLineStyle = (D2DDashStyle)r.ReadInt32() };

                // Version 1 streams stop after the line style. Their up and down colours keep the
                // constructor defaults, PaleGreen and Coral.
                if (version > 1)
                {
                    result.UpColor = D2DColor.FromInt(r.ReadInt32());
                    result.DownColor = D2DColor.FromInt(r.ReadInt32());
                }

                return result;
            }
        }

        internal static void SetItemVisible<T0>(T0 item, bool visible, char first, char second) where T0 : DevComponents.DotNetBar.BaseItem
        {
            // Only visible is used. The two character arguments have no effect.
            item.Visible = visible;
        }

        internal static int GetRectangleHeight(ref System.Drawing.Rectangle rect, short first, short second)
        {
            return rect.Height;
        }

        internal static bool HasModifierKey<T0>(T0 args, short first, short second) where T0 : System.Windows.Forms.KeyEventArgs
        {
            // Chooses the key from first XOR second. A result of 120 returns Alt, 121 returns
            // Shift, and any other value returns false.
            switch ((first ^ second) - 120)
            {
                case 0:
                    return args.Alt;
                case 1:
                    return args.Shift;
                default:
                    return false;
            }
        }

        #endregion
    }
}
