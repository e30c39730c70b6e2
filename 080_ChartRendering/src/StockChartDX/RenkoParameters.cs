/*
 * Holds the settings for the Renko price style: how the box size is chosen (points, percent or ATR
 * periods), which prices feed the boxes, how the last-price line looks, and the up, down and
 * border colours. SetDefault resets every setting and picks one of two colour sets from the
 * owner's background gradient. CreateCopy clones the settings. SaveBinaryWriter writes a
 * signature, a version and the values into its own memory buffer, then hands that buffer to
 * DateTimeConversions.WriteStream. ReadParameters reads the values back in exactly the same order,
 * so both methods must change together.
 */
using System;
using unvell.D2DLib;
using System.IO;
using StockChartDX.PriceStyles.Settings;
using static StockChartDX.OnChangeChartStyleParametersEventArgs;
using static StockChartDX.CandlesImbalanceParameters;
using StockChartDX;
using Charting;

namespace StockChartDX
{
    public class RenkoParameters : PriceStyleParameters
    {
        /// <summary>
        /// Disposes the item only when it is non-null; a null item is ignored.
        /// </summary>
        internal static void DisposeObject<T0>(T0 item, char key, int salt) where T0 : global::System.IDisposable => item?.Dispose();
        internal static bool IsEmptyString(string value, int key, int salt) => string.IsNullOrEmpty(value);
        /// <summary>
        /// True only when both coordinates are exactly 0f; any nonzero x or y gives false.
        /// </summary>
        internal static bool IsZeroPoint(ref global::unvell.D2DLib.D2DPoint point, int key, char salt) => point.x == 0f && point.y == 0f;
 
        /// <summary>
        /// Saved as its Int32 ordinal, so reordering or inserting members changes the meaning of
        /// previously saved settings.
        /// </summary>
        public enum BoxSizeMode
        {
            /// <summary>
            /// Фиксированное кол-во пунктов
            /// </summary>
            Points,
            /// <summary>
            /// В процентах от текущей цены
            /// </summary>
            Percent,
            /// <summary>
            /// Изменчивый размер коробки на основе волатильности (Average True Range)
            /// </summary>
            ATR
        }

        /// <summary>
        /// Persisted by ordinal like BoxSizeMode, so member order must stay fixed.
        /// </summary>
        public enum PriceSourceEnum
        {
            /// <summary>
            /// Close only
            /// </summary>
            Close,
            /// <summary>
            /// Open, High, Low and Close
            /// </summary>
            OHLC,
        }

        internal sealed class RenkoCache
        {
            internal ChartItemBase BrushInfo;
            internal ChartElement LineInfo;
            internal bool IsActive;
            internal float ScaleFactor;
        }

        /// <summary>
        /// Renko box size mode
        /// </summary>
        public BoxSizeMode SizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; }
        }
        BoxSizeMode sizeMode = BoxSizeMode.ATR;


        /// <summary>
        /// Renko price source
        /// </summary>
        public PriceSourceEnum PriceSource
        {
            get { return priceSource; }
            set { priceSource = value; }
        }
        /// <summary>
        /// Starts as Close, the first member, until assigned.
        /// </summary>
        PriceSourceEnum priceSource;

        double pointsBoxSize = 1;
        double percentBoxSize = 1;
        int atrPeriods = 14;

        /// <summary>
        /// Renko box size in points (when BoxSizeMode is Points)
        /// </summary>
        public double PointsBoxSize
        {
            get { return pointsBoxSize; }
            // Zero or negative values are silently ignored and the previous size is kept.
            set { if (value > 0) pointsBoxSize = value; }
        }

        /// <summary>
        /// Renko box size in percents (when BoxSizeMode is Percent)
        /// </summary>
        public double PercentBoxSize
        {
            get { return percentBoxSize; }
            // Accepts only values strictly between 0 and 100; for example 100 or 0 leaves the old
            // percentage in place.
            set { if (value > 0 && value < 100) percentBoxSize = value; }
        }

        /// <summary>
        /// ATR periods (when BoxSizeMode is ATR)
        /// </summary>
        public int ATRPeriods
        {
            get { return atrPeriods; }
            // Values below 2 are ignored, so the period is always at least 2.
            set { if (value >= 2) atrPeriods = value; }
        }

        /// <summary>
        /// Индикация последней цены горизонтальной линией
        /// </summary>
        public bool DrawLastPriceLine { get; set; } = true;

        /// <summary>
        /// Цвет линии последней цены
        /// </summary>
        public D2DColor LastPriceLineColor { get; set; } = D2DColor.Silver;

        /// <summary>
        /// Толщина линии последней цены
        /// </summary>
        public float LastPriceLineWidth { get; set; } = 2;

        public D2DDashStyle LastPriceLineStyle { get; set; } = D2DDashStyle.Dot;

        public D2DColor UpColor { get; set; } = D2DColor.PaleGreen;

        public D2DColor DownColor { get; set; } = D2DColor.Coral;

        public D2DColor BorderColor { get; set; } = D2DColor.White;

        /// <summary>
        /// Copies every public setting through the property setters; the source values have already
        /// passed validation, so they are accepted unchanged. A new setting must be added here as
        /// well as to both serialisation methods.
        /// </summary>
        public override PriceStyleParameters CreateCopy()
        {
            return new RenkoParameters()
            {
                ATRPeriods = this.ATRPeriods,
                DrawLastPriceLine = this.DrawLastPriceLine,
                PercentBoxSize = this.PercentBoxSize,
                PointsBoxSize = this.PointsBoxSize,
                PriceSource = this.PriceSource,
                SizeMode = this.SizeMode,
                LastPriceLineColor = this.LastPriceLineColor,
                LastPriceLineStyle = this.LastPriceLineStyle,
                LastPriceLineWidth = this.LastPriceLineWidth,
                UpColor = this.UpColor,
                DownColor = this.DownColor,
                BorderColor = this.BorderColor
            };
        }

        public override void SetDefault(StockChartControl owner)
        {
            int clrMiddle;

            // grid area back panel gradient colors
            if (owner == null) return;

            D2DColor clr = owner.BackGradientTop;
            clrMiddle = GetLuminance(ref clr, 914, 'Ϧ');

            clr = owner.BackGradientBottom;
            // Integer average of the two gradient ends; for example 201 and 100 give 301 / 2 =
            // 150, which is above 127 and selects the first colour in each choice below.
            clrMiddle = ((clrMiddle + GetLuminance(ref clr, 381, 'ĉ')) / 2);

            // extra rendering parameters
            SizeMode = BoxSizeMode.ATR;
            PriceSource = PriceSourceEnum.Close;
            // Fields are assigned directly, bypassing the setter checks; the constants used are
            // within the allowed ranges anyway.
            percentBoxSize = 1; //  percent
            atrPeriods = 14;
            pointsBoxSize = 1; //  points

            DrawLastPriceLine = true;
            LastPriceLineColor = D2DColor.Silver;
            LastPriceLineWidth = 2.0f;
            LastPriceLineStyle = D2DDashStyle.Dot;

            // Above 127 the explicit RGB green, red and a black border are used; otherwise
            // PaleGreen, Coral and a white border.
            UpColor = ((clrMiddle > 127) ? D2DColor.FromArgb(57, 197, 57) : D2DColor.PaleGreen);
            DownColor = ((clrMiddle > 127) ? D2DColor.FromArgb(238, 88, 88) : D2DColor.Coral);
            BorderColor = ((clrMiddle > 127) ? D2DColor.Black : D2DColor.White);
        }

        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            // Values go into a separate buffer first; the buffer is passed to
            // DateTimeConversions.WriteStream with the caller's writer while both streams are
            // still open.
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter _bw = new BinaryWriter(ms))
                {
                    // save signature and version
                    _bw.Write(850867577);
                    // Version 2 means the line and colour fields after DrawLastPriceLine are
                    // present; ReadParameters skips them for version 1.
                    _bw.Write(2);

                    _bw.Write((Int32)this.SizeMode);
                    _bw.Write((Int32)this.PriceSource);
                    _bw.Write(this.PointsBoxSize);
                    _bw.Write(this.PercentBoxSize);
                    _bw.Write(this.ATRPeriods);

                    _bw.Write(DrawLastPriceLine);
                    // Colours are stored as Int32 via ToInt and restored with D2DColor.FromInt.
                    _bw.Write(LastPriceLineColor.ToInt());
                    _bw.Write(LastPriceLineWidth);
                    _bw.Write((Int32)LastPriceLineStyle);

                    _bw.Write(UpColor.ToInt());
                    _bw.Write(DownColor.ToInt());
                    _bw.Write(BorderColor.ToInt());

                    DateTimeConversions.WriteStream(bw, ms);
                }
            }
        }

        internal static PriceStyleParameters ReadParameters(MemoryStream ms)
        {

            if (ms == null) return null;

            // Rewinds so the signature is read from the first byte whatever the stream's current
            // position.
            ms.Seek(0, SeekOrigin.Begin);

            // Disposing this BinaryReader also closes the given stream, so the caller cannot reuse
            // it afterwards.
            using (BinaryReader br = new BinaryReader(ms))
            {

                // A wrong signature yields null rather than an exception; a stream that ends early
                // makes BinaryReader throw EndOfStreamException.
                if (br.ReadInt32() != 850867577) return null;

                int version = br.ReadInt32();

                // The values pass through the property setters, so an out-of-range box size or
                // period is dropped and the initial value (1, 1 or 14) remains.
                RenkoParameters result = new RenkoParameters()
                {
                    SizeMode = (RenkoParameters.BoxSizeMode)br.ReadInt32(),
                    PriceSource = (RenkoParameters.PriceSourceEnum)br.ReadInt32(),
                    PointsBoxSize = br.ReadDouble(),
                    PercentBoxSize = br.ReadDouble(),
                    ATRPeriods = br.ReadInt32(),
                    DrawLastPriceLine = br.ReadBoolean()
                };

                // For version 1 data the line colour, width, style and the three box colours keep
                // their property initialiser defaults.
                if (version > 1)
                {
                    result.LastPriceLineColor = D2DColor.FromInt(br.ReadInt32());
                    result.LastPriceLineWidth = br.ReadSingle();
                    result.LastPriceLineStyle = (D2DDashStyle)br.ReadInt32();

                    result.UpColor = D2DColor.FromInt(br.ReadInt32());
                    result.DownColor = D2DColor.FromInt(br.ReadInt32());
                    result.BorderColor = D2DColor.FromInt(br.ReadInt32());
                }

                return result;
            } //  using BinaryReader

        } //  ReadParameters(.)
      


    } //  RenkoParameters : PriceStyleParameters
} //  namespace
