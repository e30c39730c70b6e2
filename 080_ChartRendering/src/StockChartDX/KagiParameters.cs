using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using Charting;
using unvell.D2DLib;

namespace StockChartDX
{
    /// <summary>
    /// Contains settings of the KagiChart.
    /// </summary>
    public class KagiParameters : PriceStyleParameters
    {
        internal static global::unvell.D2DLib.D2DColor AddColors(global::unvell.D2DLib.D2DColor first, global::unvell.D2DLib.D2DColor second, int key, int salt) => first + second;
        internal static bool RectContainsPoint(ref global::unvell.D2DLib.D2DRect rect, global::unvell.D2DLib.D2DPoint point, int key, int salt) => point.x >= rect.left && point.x <= rect.right && point.y >= rect.top && point.y <= rect.bottom;
        internal static void WriteValue<T0>(T0 writer, int value, int key, char salt) where T0 : global::System.IO.BinaryWriter => writer.Write(value);
        internal static void bwWriteBytesWithByteCountPrefix(global::System.IO.BinaryWriter bw, global::System.IO.MemoryStream ms) => Charting.DateTimeConversions.WriteStream(bw, ms);

        private const int SignatureMagic = 46979663;

        private const int FormatVersion = 2;

        private double _pointsBoxSize = 1;

        private int _atrPeriod = 14;

        private BoxSizeMode _mode = BoxSizeMode.ATR;

        private PriceSourceEnum _priceSource;

        private D2DColor _lastPriceColor = D2DColor.Silver;

        private D2DColor _upColor = D2DColor.PaleGreen;

        private D2DColor _downColor = D2DColor.Coral;

        private AverageTrueRangeIndicator.DashStrokeSettings _lastPriceLine = new AverageTrueRangeIndicator.DashStrokeSettings
        {
            Length = 1,
            IsDashed = true,
            Thickness = 2,
            DashStyle = D2DDashStyle.Dot
        };

        /// <summary>
        /// Gets or sets the size mode for the chart (points, percent or ATR).
        /// </summary>
        /// <value>The size mode.</value>
        public BoxSizeMode SizeMode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }

        /// <summary>
        /// Gets or sets the price source for the control.
        /// </summary>
        /// <value>The price source.</value>
        public PriceSourceEnum PriceSource
        {
            get
            {
                return _priceSource;
            }
            set
            {
                _priceSource = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the box in points.
        /// </summary>
        /// <value>The size of the points box.</value>
        public double PointsBoxSize
        {
            get
            {
                return _pointsBoxSize;
            }
            set
            {
                // Zero or negative sizes are ignored silently and the previous value stays.
                if (value <= 0)
                {
                    return;
                }
                this._pointsBoxSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the percentage size of a box.
        /// </summary>
        public double PercentBoxSize
        {
            // The percentage is held in the Length of the last-price line settings, the same
            // object that backs DrawLastPriceLine, width and style, so any change to that object
            // also changes this value.
            get { return _lastPriceLine.Length; }

            set
            {
                // Values outside the open range 0 to 100 are ignored silently, so the previous
                // value stays.
                if ((value <= 0) || (value >= 100)) return;
                
                _lastPriceLine.Length = value;
            }
        }

        /// <summary>
        /// Gets or sets the Average True Range periods for a chart.
        /// </summary>
        /// <value>The ATR periods.</value>
        public int ATRPeriods
        {
            get
            {
                return _atrPeriod;
            }
            set
            {
                // Periods below 2 are ignored silently; the default is 14.
                if (value < 2) return;

                _atrPeriod = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to draw last price line.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [draw last price line]; otherwise, <c>false</c>.
        /// </value>
        public bool DrawLastPriceLine
        {
            get
            {
                // The flag is stored in the IsDashed field of the last-price line settings.
                return _lastPriceLine.IsDashed;
            }
            set
            {
                _lastPriceLine.IsDashed = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the last price line.
        /// </summary>
        /// <value>The color of the last price line.</value>
        public D2DColor LastPriceLineColor
        {
            get
            {
                return _lastPriceColor;
            }
            set
            {
                _lastPriceColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the last price line.
        /// </summary>
        /// <value>The width of the last price line.</value>
        public float LastPriceLineWidth
        {
            get
            {
                return _lastPriceLine.Thickness;
            }
            set
            {
                _lastPriceLine.Thickness = value;
            }
        }

        /// <summary>
        /// Gets or sets the style of the last price line.
        /// </summary>
        /// <value>The style of the last price line.</value>
        public D2DDashStyle LastPriceLineStyle
        {
            get
            {
                return _lastPriceLine.DashStyle;
            }

            set
            {
                _lastPriceLine.DashStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the up color.
        /// </summary>
        /// <value>The color of the up.</value>
        public D2DColor UpColor
        {
            get
            {
                return _upColor;
            }
            set
            {
                _upColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the down.
        /// </summary>
        /// <value>The color of the down.</value>
        public D2DColor DownColor
        {
            get
            {
                return _downColor;
            }
            set
            {
                _downColor = value;
            }
        }

        /// <summary>
        /// Creates the copy of the current Parameters.
        /// </summary>
        /// <returns></returns>
        public override PriceStyleParameters CreateCopy()
        {
            // Values are copied through the setters, so the copy gets its own line settings object
            // and only values that pass the setter checks are carried over.
            return new KagiParameters
            {
                ATRPeriods = this.ATRPeriods,
                DrawLastPriceLine = this.DrawLastPriceLine,
                PercentBoxSize = this.PercentBoxSize,
                PointsBoxSize = this.PointsBoxSize,
                PriceSource = this.PriceSource,
                SizeMode = this.SizeMode,
                LastPriceLineColor = this.LastPriceLineColor,
                LastPriceLineWidth = this.LastPriceLineWidth,
                LastPriceLineStyle = this.LastPriceLineStyle,
                UpColor = this.UpColor,
                DownColor = this.DownColor,
            };
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public override void SetDefault(StockChartControl owner)
        {
            if (null == owner)
            {
                return;
            }

            var top = owner.BackGradientTop;
            var bottom = owner.BackGradientBottom;
            // The two background luminances are averaged, so a split gradient is judged by its
            // midpoint, not by either end alone.
            var brightness = (OnChangeChartStyleParametersEventArgs.GetLuminance(ref top, 636, '\u0208') +
                              OnChangeChartStyleParametersEventArgs.GetLuminance(ref bottom, 828, '\u0348')) / 2;

            this.SizeMode = BoxSizeMode.ATR;
            this.PriceSource = PriceSourceEnum.Close;
            // These three are written straight to storage, bypassing the property setters, so the
            // range checks there do not apply here.
            this._lastPriceLine.Length = 1;
            this._atrPeriod = 14;
            this._pointsBoxSize = 1;
            this.DrawLastPriceLine = true;
            this.LastPriceLineColor = D2DColor.Silver;
            this.LastPriceLineWidth = 2;
            this.LastPriceLineStyle = D2DDashStyle.Dot;
            // Above 127 the explicit RGB up and down colours are used; at 127 or below the named
            // PaleGreen and Coral are kept.
            this.UpColor = brightness > 127 ? D2DColor.FromArgb(57, 197, 57) : D2DColor.PaleGreen;
            this.DownColor = brightness > 127 ? D2DColor.FromArgb(238, 88, 88) : D2DColor.Coral;

        }

        /// <summary>
        /// The record is built in a separate memory stream and then handed with the target writer
        /// to DateTimeConversions.WriteStream. A null writer writes nothing.
        /// </summary>
        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (null == bw)
            {
                return;
            }

            using (var ms = new MemoryStream())
            using (var writer = new BinaryWriter(ms))
            {
                // The field order here must match the read order in LoadParameters exactly;
                // appending is the only change that keeps older records readable.
                writer.Write(SignatureMagic);
                // Version 2 added the fields from the last-price colour onwards; raise this when
                // appending fields and add a matching version check on load.
                writer.Write(FormatVersion);
                writer.Write((int)SizeMode);
                writer.Write((int)PriceSource);
                writer.Write(PointsBoxSize);
                writer.Write(PercentBoxSize);
                writer.Write(ATRPeriods);
                writer.Write(DrawLastPriceLine);
                // Colours are stored as their integer form and rebuilt with D2DColor.FromInt on
                // load.
                writer.Write(LastPriceLineColor.ToInt());
                writer.Write(LastPriceLineWidth);
                writer.Write((int)LastPriceLineStyle);
                writer.Write(UpColor.ToInt());
                writer.Write(DownColor.ToInt());
                DateTimeConversions.WriteStream(bw, ms);
            }
        }

        /// <summary>
        /// Returns null for a null stream or a wrong signature; a stream that ends early makes the
        /// reader throw EndOfStreamException.
        /// </summary>
        internal static PriceStyleParameters LoadParameters(MemoryStream stream)
        {
            if (null != stream)
            {
                // Reading always starts at position 0, whatever the stream's current position.
                stream.Seek(0L, SeekOrigin.Begin);
                // Disposing the BinaryReader also closes the given stream, so the caller cannot
                // reuse it afterwards.
                using (var binaryReader = new BinaryReader(stream))
                {
                    if (binaryReader.ReadInt32() != SignatureMagic)
                    {
                        return null;
                    }
                    var version = binaryReader.ReadInt32();
                    // Values go through the setters, so a stored box size, percentage or period
                    // outside their ranges is dropped and the default kept.
                    var parameters = new KagiParameters()
                    {
                        SizeMode = (BoxSizeMode)binaryReader.ReadInt32(),
                        PriceSource = (PriceSourceEnum)binaryReader.ReadInt32(),
                        PointsBoxSize = binaryReader.ReadDouble(),
                        PercentBoxSize = binaryReader.ReadDouble(),
                        ATRPeriods = binaryReader.ReadInt32(),
                        DrawLastPriceLine = binaryReader.ReadBoolean(),
                    };
                    // Version 1 records end after DrawLastPriceLine; for them the colours, width
                    // and style keep the values from the field initialisers.
                    if (version > 1)
                    {
                        parameters.LastPriceLineColor =
                            unvell.D2DLib.D2DColor.FromInt(
                                binaryReader.ReadInt32());
                        parameters.LastPriceLineWidth =
                            binaryReader.ReadSingle();
                        parameters.LastPriceLineStyle =
                            (unvell.D2DLib.D2DDashStyle)binaryReader.ReadInt32();
                        parameters.UpColor =
                            unvell.D2DLib.D2DColor.FromInt(
                                binaryReader.ReadInt32());
                        parameters.DownColor =
                            unvell.D2DLib.D2DColor.FromInt(
                                binaryReader.ReadInt32());
                    }
                    return parameters;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Defines the different size modes which could be applied to the Kagi Chart.
        /// </summary>
        public enum BoxSizeMode
        {
            /// <summary>
            /// Points mode.
            /// </summary>
            Points = 0,

            /// <summary>
            /// Percent mode.
            /// </summary>
            Percent = 1,

            /// <summary>
            /// ATR mode.
            /// </summary>
            ATR = 2

        }

        /// <summary>
        /// Defines which price to use for calculations.
        /// </summary>
        public enum PriceSourceEnum
        {
            /// <summary>
            /// Close price should be used.
            /// </summary>
            Close = 0,

            /// <summary>
            /// OHLC price should be used.
            /// </summary>
            OHLC = 1,

        }
    }
}
