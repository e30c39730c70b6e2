/*
 * Holds the drawing settings for the footprint candle price style, keeping most values in a shared
 * FootprintRenderState object that the properties read and write through, plus a few values in
 * private fields. The constructor fills in starting values, and SetDefault picks a light or dark
 * palette from the owner's background luminance. SaveBinaryWriter builds a block in memory
 * (marker, version 2, candle colour section, footprint section, then the last-price-line fields)
 * and hands it to the writer; LoadFromStream reads the same order back and returns null when the
 * marker or either section fails. CreateCopy rebuilds an instance by copying through the two
 * interface extensions and then the last-price-line values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using unvell.D2DLib;
using StockChartDX.PriceStyles.Settings.Interfaces;
using Charting;
using System.IO;

namespace StockChartDX
{
    public class CandlesFootprintParameters : PriceStyleParameters, ICandleColorsParameters, IFootprintParameters
    {
        #region Variables

        /// <summary>
        /// These four values live in their own fields rather than in m_params, so their properties
        /// do not touch the render state object.
        /// </summary>
        private D2DColor m_ShadowColor;
        private TradesAndVolumesDisplayItem m_RightDisplayItem;
        private D2DColor m_LeftColor;
        private D2DColor m_RightColor;
        /// <summary>
        /// Backing store for most properties below; it must exist before any of those properties is
        /// used, because each getter and setter dereferences it.
        /// </summary>
        private OnMouseMoveEventArgs.FootprintRenderState m_params;
        #endregion

        #region Constructors

        public CandlesFootprintParameters()
            : base()
        {
            // Created first because the property setters and the Default calls that follow all
            // write through m_params and would hit a null reference otherwise.
            this.m_params = new OnMouseMoveEventArgs.FootprintRenderState();
            D2DColor col = D2DColor.Silver;
            this.m_params.LastPriceLineColor = col;
            float width = 2f;
            this.m_params.LastPriceLineWidth = width;
            D2DDashStyle style = D2DDashStyle.Dot;
            this.m_params.LastPriceLineStyle = style;
            // The interface defaults run after the last-price-line values are set, so any
            // overlapping values they assign take precedence.
            ICandleColorsParametersExtensions.Default(this);
            IFootprintParametersExtensions.Default(this);
        }

        #endregion

        #region Properties

        public bool DrawLastPriceLine
        {
            get { return this.m_params.DrawLastPriceLine; }
            set { this.m_params.DrawLastPriceLine = value; }
        }

        public D2DColor LastPriceLineColor
        {
            get { return this.m_params.LastPriceLineColor; }
            set { this.m_params.LastPriceLineColor = value; }
        }

        public float LastPriceLineWidth
        {
            get { return this.m_params.LastPriceLineWidth; }
            set { this.m_params.LastPriceLineWidth = value; }
        }

        public D2DDashStyle LastPriceLineStyle
        {
            get { return this.m_params.LastPriceLineStyle; }
            set { this.m_params.LastPriceLineStyle = value; }
        }

        public D2DColor CandleUpOutlineColor
        {
            get { return this.m_params.CandleUpOutlineColor; }
            set { this.m_params.CandleUpOutlineColor = value; }
        }

        public D2DColor CandleDownOutlineColor
        {
            get { return this.m_params.CandleDownOutlineColor; }
            set { this.m_params.CandleDownOutlineColor = value; }
        }

        public D2DColor UpColor
        {
            get { return this.m_params.UpColor; }
            set { this.m_params.UpColor = value; }
        }

        public D2DColor DownColor
        {
            get { return this.m_params.DownColor; }
            set { this.m_params.DownColor = value; }
        }
        public D2DColor ShadowColor
        {
            get { return this.m_ShadowColor; }
            set { this.m_ShadowColor = value; }
        }
        public TradesAndVolumesTotalCandleDisplayItem TopDisplayItem
        {
            get { return this.m_params.TopDisplayItem; }
            set { this.m_params.TopDisplayItem = value; }
        }

        public TradesAndVolumesTotalCandleDisplayItem BottomDisplayItem
        {
            get { return this.m_params.BottomDisplayItem; }
            set { this.m_params.BottomDisplayItem = value; }
        }

        public TradesAndVolumesDisplayItem LeftDisplayItem
        {
            get { return this.m_params.LeftDisplayItem; }
            set { this.m_params.LeftDisplayItem = value; }
        }

        public TradesAndVolumesDisplayItem RightDisplayItem
        {
            get { return this.m_RightDisplayItem; }
            set { this.m_RightDisplayItem = value; }
        }

        public FootprintDrawingStyle LeftDrawingStyle
        {
            get { return this.m_params.LeftDrawingStyle; }
            set { this.m_params.LeftDrawingStyle = value; }
        }

        public FootprintDrawingStyle RightDrawingStyle
        {
            get { return this.m_params.RightDrawingStyle; }
            set { this.m_params.RightDrawingStyle = value; }
        }

        public D2DColor LeftColor
        {
            get { return this.m_LeftColor; }
            set { this.m_LeftColor = value; }
        }

        public D2DColor RightColor
        {
            get { return this.m_RightColor; }
            set { this.m_RightColor = value; }
        }

        public int TickGrouping
        {
            get { return this.m_params.TickGrouping; }
            set { this.m_params.TickGrouping = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Does nothing when owner is null, leaving the current values untouched.
        /// </summary>
        public override void SetDefault(StockChartControl owner)
        {
            if (owner == null)
            {
                return;
            }
            D2DColor c = owner.BackGradientTop;
            int top = OnChangeChartStyleParametersEventArgs.GetLuminance(ref c, 272, 'Ť');
            c = owner.BackGradientBottom;
            // Averages the luminance of the top and bottom gradient colours with integer division;
            // for example top 200 and bottom 100 give 150, which is above 127 and selects the
            // colours for a light background, while 255 and 0 give 127 and select the bright set.
            int back = (top + OnChangeChartStyleParametersEventArgs.GetLuminance(ref c, 259, 'ŷ')) / 2;
            this.CandleUpOutlineColor = (back > 127) ? ColorHelpers.MakeD2DColor(109, 155, 59, 815, 881) : D2DColor.Lime;
            this.CandleDownOutlineColor = (back > 127) ? ColorHelpers.MakeD2DColor(191, 0, 0, 629, 555) : D2DColor.Red;
            this.UpColor = (back > 127) ? ColorHelpers.MakeD2DColor(57, 197, 57, 213, 139) : D2DColor.PaleGreen;
            this.DownColor = (back > 127) ? ColorHelpers.MakeD2DColor(238, 88, 88, 973, 915) : D2DColor.Coral;
            // A black shadow on a light background and a white one on a dark background.
            this.ShadowColor = (back > 127) ? D2DColor.Black : D2DColor.White;
            this.TopDisplayItem = TradesAndVolumesTotalCandleDisplayItem.None;
            this.BottomDisplayItem = TradesAndVolumesTotalCandleDisplayItem.None;
            this.LeftDisplayItem = TradesAndVolumesDisplayItem.BuyVolume;
            this.RightDisplayItem = TradesAndVolumesDisplayItem.SellVolume;
            this.RightDrawingStyle = this.LeftDrawingStyle = FootprintDrawingStyle.Transparency;
            this.LeftColor = this.RightColor = D2DColor.DodgerBlue;
            // 1 is also the lowest value LoadFromStream accepts; smaller loaded values are raised
            // to it.
            this.TickGrouping = 1;
            this.DrawLastPriceLine = false;
            this.LastPriceLineColor = D2DColor.Silver;
            this.LastPriceLineWidth = 2f;
            this.LastPriceLineStyle = D2DDashStyle.Dot;
        }
        public override PriceStyleParameters CreateCopy()
        {
            // The new instance starts from constructor defaults, so anything the copy steps below
            // do not set keeps those defaults.
            PriceStyleParameters retVal = new CandlesFootprintParameters();
            ICandleColorsParametersExtensions.CopyTo(this, retVal as CandlesFootprintParameters);
            IFootprintParametersExtensions.CopyTo(this, retVal as CandlesFootprintParameters);
            (retVal as CandlesFootprintParameters).DrawLastPriceLine = this.DrawLastPriceLine;
            (retVal as CandlesFootprintParameters).LastPriceLineColor = this.LastPriceLineColor;
            (retVal as CandlesFootprintParameters).LastPriceLineWidth = this.LastPriceLineWidth;
            (retVal as CandlesFootprintParameters).LastPriceLineStyle = this.LastPriceLineStyle;
            // retVal was created as CandlesFootprintParameters, so this cast cannot fail.
            return (CandlesFootprintParameters)retVal;
        }
        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            // Writes nothing at all when bw is null.
            if (bw != null)
            {
                // The settings are first written to an in-memory buffer so the finished block can
                // be passed to the outer writer in one call.
                System.IO.Stream stream = new System.IO.MemoryStream();
                try
                {
                    using (System.IO.BinaryWriter paramBW = new System.IO.BinaryWriter(stream))
                    {
                        // Marker and format version; LoadFromStream rejects any block whose first
                        // value differs from this marker, and reads the four last-price-line
                        // fields only when the version is above 1.
                        paramBW.Write(75973223);
                        paramBW.Write(2);

                        (this as ICandleColorsParameters).SaveBinaryWriter(paramBW);
                        (this as IFootprintParameters).SaveBinaryWriter(paramBW);
                        paramBW.Write(this.DrawLastPriceLine);

                        D2DColor c = this.LastPriceLineColor;
                        // The colour is stored as an int, which LoadFromStream turns back into a
                        // colour with EquiVolumeParameters.ColorFromInt.
                        paramBW.Write(SeriesBuffer.ColorToIndex(ref c, 'ϳ', 918));
                        paramBW.Write((float)this.LastPriceLineWidth);
                        paramBW.Write((int)this.LastPriceLineStyle);

                        // Called inside the using block so the buffer is still open when it is
                        // handed to the outer writer.
                        DateTimeConversions.WriteStream(bw, stream as MemoryStream);
                    }
                }
                finally
                {
                    if (stream is MemoryStream)
                    {
                        ((IDisposable)(stream as MemoryStream)).Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Returns null for a null stream, a wrong marker, or when either section reader returns
        /// null.
        /// </summary>
        internal static PriceStyleParameters LoadFromStream(MemoryStream pbbr)
        {
            if (pbbr != null)
            {
                // Rewinds so reading starts at the marker whatever the stream's current position.
                pbbr.Seek(0, SeekOrigin.Begin);
            }
            else
            {
                return null;
            }

            // Disposing a BinaryReader built this way also closes the underlying stream, so the
            // caller's stream is closed once this method returns.
            using (System.IO.BinaryReader paramBR = new System.IO.BinaryReader(pbbr))
            {
                if (paramBR.ReadInt32() != 75973223)
                {
                    return null;
                }
                // Field order here must match SaveBinaryWriter exactly; a mismatch shifts every
                // following read.
                int version = paramBR.ReadInt32();
                CandlesFootprintParameters retVal = new CandlesFootprintParameters();
                
                if ((retVal as ICandleColorsParameters).ReadBinaryReader(paramBR) == null)
                {
                    return null;
                }
                if ((retVal as IFootprintParameters).ReadBinaryReader(paramBR) == null)
                {
                    return null;
                }
                // Version 1 blocks end after the footprint section, so their last-price-line
                // values stay at the constructor defaults (no line, silver, width 2, dotted).
                if (version > 1)
                {
                    retVal.DrawLastPriceLine = paramBR.ReadBoolean();
                    retVal.LastPriceLineColor = EquiVolumeParameters.ColorFromInt(paramBR.ReadInt32(), 422, 'ǆ');
                    retVal.LastPriceLineWidth = paramBR.ReadSingle();
                    retVal.LastPriceLineStyle = (D2DDashStyle)paramBR.ReadInt32();
                }
                // Values below 1, for example 0 or -3, are raised to 1 so the loaded grouping is
                // at least 1.
                if (retVal.TickGrouping < 1)
                {
                    retVal.TickGrouping = 1;
                }

                return retVal;
            }

        }

        internal static bool ContainsText<T0, T1>(T0 text, T1 value, int unused1, short unused2)
            where T0 : class
            where T1 : class
        {
            // Both arguments are cast to string, so any other type throws InvalidCastException, a
            // null text throws NullReferenceException, and a null value makes String.Contains
            // throw ArgumentNullException.
            return ((string)(object)text).Contains((string)(object)value);
        }

        #endregion
    }
}
