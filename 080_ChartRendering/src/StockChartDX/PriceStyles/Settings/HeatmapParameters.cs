/*
 * Holds the drawing settings for a heatmap price style: timeframe tick count, number of DOM
 * levels, best bid/ask line colours, style and width, and min/max colour pairs for regular and
 * significant levels. CreateCopy duplicates an instance field by field. SetDefault resets
 * everything and picks the bid/ask line colours from the owner chart's background brightness.
 * SaveBinaryWriter and FromBinaryStream use one fixed field order, guarded by a leading marker
 * int, so both must change together.
 */
using System.IO;
using Charting;
using unvell.D2DLib;

namespace StockChartDX.PriceStyles.Settings
{
    public partial class HeatmapParameters : PriceStyleParameters
    {
        /// <summary>
        /// Calls CreateControl on the given control; key and salt play no part in the call.
        /// </summary>
        internal static void InitializeControl<T0>(T0 control, int key, int salt) where T0 : global::System.Windows.Forms.Control => control.CreateControl();

        private int _timeframeTicks = 10;
        private int _numDOMLevels = 10;
        private D2DColor _bestBidLineColor = D2DColor.PaleGreen;
        private D2DColor _bestAskLineColor = D2DColor.Coral;
        private float _bestBidAskLineWidth = 2f;
        private D2DColor _regularLevelsColorMin = D2DColor.Silver;
        private D2DColor _regularLevelsColorMax = D2DColor.DodgerBlue;
        private D2DColor _significantLevelsColorMin = D2DColor.LightYellow;
        private D2DColor _significantLevelsColorMax = D2DColor.Orange;

        public int TimeframeTicks
        {
            get => _timeframeTicks; set
            {
                // Values below 1 are ignored without error, so setting 0 or -5 keeps the previous
                // tick count.
                if (value < 1) return;

                _timeframeTicks = value;
            }
        }

        public int NumDOMLevels
        {
            get => _numDOMLevels; set
            {
                // Same rule as TimeframeTicks: a level count below 1 leaves the current value in
                // place.
                if (value < 1) return;

                _numDOMLevels = value;
            }
        }

        public D2DColor BestBidLineColor { get => _bestBidLineColor; set => _bestBidLineColor = value; }
        public D2DColor BestAskLineColor { get => _bestAskLineColor; set => _bestAskLineColor = value; }

        public D2DDashStyle BestBidAskLineStyle { get; set; }
        public float BestBidAskLineWidth { get => _bestBidAskLineWidth; set => _bestBidAskLineWidth = value; }
        public D2DColor RegularLevelsColorMin { get => _regularLevelsColorMin; set => _regularLevelsColorMin = value; }
        public D2DColor RegularLevelsColorMax { get => _regularLevelsColorMax; set => _regularLevelsColorMax = value; }
        public D2DColor SignificantLevelsColorMin { get => _significantLevelsColorMin; set => _significantLevelsColorMin = value; }
        public D2DColor SignificantLevelsColorMax { get => _significantLevelsColorMax; set => _significantLevelsColorMax = value; }

        public override PriceStyleParameters CreateCopy()
        {
            // The two counts are copied through their backing fields; any value held here already
            // passed the setters' minimum of 1, so skipping the setters changes nothing.
            var ps = new HeatmapParameters();

            ps._timeframeTicks = _timeframeTicks;
            ps._numDOMLevels = _numDOMLevels;
            ps.BestAskLineColor = BestAskLineColor;
            ps.BestBidLineColor = BestBidLineColor;
            ps.BestBidAskLineStyle = BestBidAskLineStyle;
            ps.BestBidAskLineWidth = BestBidAskLineWidth;
            ps.RegularLevelsColorMin = RegularLevelsColorMin;
            ps.RegularLevelsColorMax = RegularLevelsColorMax;
            ps.SignificantLevelsColorMin = SignificantLevelsColorMin;
            ps.SignificantLevelsColorMax = SignificantLevelsColorMax;

            return ps;
        }

        public override void SetDefault(StockChartControl owner)
        {
            // With no owner there is no background to measure, so every setting stays as it is.
            if (owner == null) return;

            var top = owner.BackGradientTop;
            var bottom = owner.BackGradientBottom;
            // Averages the luminance of the two background gradient colours. For example, 200 and
            // 100 average to 150, which is above 127, so the background counts as light.
            var chartColor = (OnChangeChartStyleParametersEventArgs.GetLuminance(ref top, 777, 'ͽ') + OnChangeChartStyleParametersEventArgs.GetLuminance(ref bottom, 720, 'ʤ')) / 2;

            TimeframeTicks = 10;
            NumDOMLevels = 10;

            // On a light background the custom RGB colours from ColorHelpers are used for the
            // bid/ask lines; otherwise the Coral and PaleGreen defaults are kept.
            BestAskLineColor = chartColor > 127 ? ColorHelpers.MakeD2DColor(238, 88, 88, 502, 424) : D2DColor.Coral;
            BestBidLineColor = chartColor > 127 ? ColorHelpers.MakeD2DColor(57, 197, 57, 91, 5) : D2DColor.PaleGreen;
            BestBidAskLineStyle = D2DDashStyle.Solid;
            BestBidAskLineWidth = 1f;
            RegularLevelsColorMin = D2DColor.Silver;
            RegularLevelsColorMax = D2DColor.DodgerBlue;
            SignificantLevelsColorMin = D2DColor.LightYellow;
            SignificantLevelsColorMax = D2DColor.Orange;
        }

        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer writes nothing and throws nothing.
            if (bw == null) return;

            using var ms = new MemoryStream();
            using var writer = new BinaryWriter(ms);
            // The marker and the version int must come first; FromBinaryStream rejects data whose
            // first int differs and skips the second.
            writer.Write(0x24260BBF);
            writer.Write(1);
            writer.Write(TimeframeTicks);
            writer.Write(_numDOMLevels);
            writer.Write(BestBidLineColor.ToInt());
            writer.Write(BestAskLineColor.ToInt());
            writer.Write((int)BestBidAskLineStyle);
            writer.Write(BestBidAskLineWidth);
            writer.Write(RegularLevelsColorMin.ToInt());
            writer.Write(RegularLevelsColorMax.ToInt());
            writer.Write(SignificantLevelsColorMin.ToInt());
            writer.Write(SignificantLevelsColorMax.ToInt());
            // The settings are built in a separate MemoryStream, and this call hands that buffer
            // and the outer writer to DateTimeConversions.WriteStream.
            DateTimeConversions.WriteStream(bw, ms);
        }

        internal static PriceStyleParameters FromBinaryStream(MemoryStream ms)
        {
            if (ms == null) return null;

            // Rewinds the stream, so reading starts at the marker wherever the caller left its
            // position.
            ms.Seek(0L, SeekOrigin.Begin);

            using var br = new BinaryReader(ms);
            // Returns null for foreign data instead of throwing.
            if (br.ReadInt32() != 0x24260BBF) return null;

            br.ReadInt32();

            // Initialiser members run top to bottom, so the reads follow the write order exactly.
            // The counts go into the fields directly, so stored values are kept without the
            // setters' minimum-of-1 check.
            return new HeatmapParameters()
            {
                _timeframeTicks = br.ReadInt32(),
                _numDOMLevels = br.ReadInt32(),
                BestBidLineColor = D2DColor.FromInt(br.ReadInt32()),
                BestAskLineColor = D2DColor.FromInt(br.ReadInt32()),
                BestBidAskLineStyle = (D2DDashStyle)br.ReadInt32(),
                BestBidAskLineWidth = br.ReadSingle(),
                RegularLevelsColorMin = D2DColor.FromInt(br.ReadInt32()),
                RegularLevelsColorMax = D2DColor.FromInt(br.ReadInt32()),
                SignificantLevelsColorMin = D2DColor.FromInt(br.ReadInt32()),
                SignificantLevelsColorMax = D2DColor.FromInt(br.ReadInt32())
            };
        }
    }
}
