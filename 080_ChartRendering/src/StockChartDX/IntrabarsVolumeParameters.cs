/*
 * Holds a volume overlay's settings: a grouping time frame, an overlay color, a max-volume color
 * and a price-range ATR factor. It also writes them to a binary record and reads them back.
 * SaveBinaryWriter writes a marker int, a version int and the four values into a memory stream,
 * then passes that stream with the target writer to DateTimeConversions.WriteStream.
 * LoadFromStream checks the marker and reads the values back in the same order. The max-volume
 * color and ATR factor are stored in the _MaxVolume object rather than in fields of their own.
 */
using Charting;
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using unvell.D2DLib;

namespace StockChartDX
{
    public class IntrabarsVolumeParameters : VolumeOverlayParameters
    {
        /// <summary>
        /// Parses with the invariant culture, so "3.5" gives 3.5 whatever the thread culture; a
        /// malformed string makes float.Parse throw.
        /// </summary>
        internal static float GetPointYScale(string value, int key, int salt) => float.Parse(value, global::System.Globalization.CultureInfo.InvariantCulture);
        /// <summary>
        /// The cast through object to T0 throws InvalidCastException when series does not implement
        /// T0.
        /// </summary>
        internal static void LoadBarArrays<T0>(global::DataFeed.BarSerie series, int count, ref double[] dates, ref double[] opens, ref double[] highs, ref double[] lows, ref double[] closes, ref double[] volumes, char key, int salt) where T0 : global::DataFeed.BarSerieInterface => ((T0)(object)series).GetArrays(count, ref dates, ref opens, ref highs, ref lows, ref closes, ref volumes);

        private GroupingTimeFrameEnum _GroupingTimeFrame;
        /// <summary>
        /// Backing storage for MaxVolumeColor and PriceRangeATRFactor; it must exist before either
        /// setter runs.
        /// </summary>
        private OnHLineMovedEventArgs.ParameterValues _MaxVolume;
        private D2DColor OverlayColor;

        public GroupingTimeFrameEnum GroupingTimeFrame
        {
            get => _GroupingTimeFrame;
            set => _GroupingTimeFrame = value;
        }
        public D2DColor Color { get => OverlayColor; set => OverlayColor = value; }

        public D2DColor MaxVolumeColor { get => _MaxVolume.Color; set => _MaxVolume.Color = value; }
        public double PriceRangeATRFactor
        {
            get => _MaxVolume.PriceRangeATRFactor;
            set
            {
                // Rejects NaN, the infinities and zero (no nonzero double has a magnitude below
                // double.Epsilon), so setting 0 keeps the previous factor, 3.0 by default.
                if (double.IsNaN(value) || double.IsInfinity(value) || Math.Abs(value) < double.Epsilon)
                    return;

                _MaxVolume.PriceRangeATRFactor = value;
            }
        }

        public override VolumeOverlayParameters CreateCopy()
        {
            // The initializer goes through the property setters, so the copy fills the
            // ParameterValues its own constructor created instead of sharing this one.
            return new IntrabarsVolumeParameters()
            {
                GroupingTimeFrame = this.GroupingTimeFrame,
                Color = this.Color,
                MaxVolumeColor = MaxVolumeColor,
                PriceRangeATRFactor = PriceRangeATRFactor
            };
        }

        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;
            
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    // Marker that LoadFromStream compares against, then format version 1; the
                    // write order here must match the read order there.
                    writer.Write(937680216);
                    writer.Write(1);
                    // The enum is stored as its int, so reordering GroupingTimeFrameEnum members
                    // changes what saved records mean.
                    writer.Write((int)GroupingTimeFrame);
                    writer.Write(Color.ToInt());
                    writer.Write(MaxVolumeColor.ToInt());
                    writer.Write(PriceRangeATRFactor);

                    DateTimeConversions.WriteStream(bw, ms);
                }
            }
        }

        public IntrabarsVolumeParameters()
            : base()
        {
            // Created before PriceRangeATRFactor is assigned, since that setter writes into this
            // object.
            _MaxVolume = new OnHLineMovedEventArgs.ParameterValues();
            this.PriceRangeATRFactor = 3.0f;

            this.Color = D2DColor.DodgerBlue;
            this._MaxVolume.Color = D2DColor.Yellow;
        }

        /// <summary>
        /// All supported TimeFrames for this overlay.
        /// </summary>
        public static class GroupingTimeFrameEnumExtensions
        {
            internal static void SetRectWidth(ref unvell.D2DLib.D2DRect rect, float width, int key1, char key2) => rect.Width = width;

            /// <summary>
            /// Translate to NON-localized user visible text
            /// </summary>
            public static string AsText(GroupingTimeFrameEnum tf)
            {
                // Minutes and Monthly differ only by case, "1m" versus "1M".
                switch (tf)
                {
                    case GroupingTimeFrameEnum.Auto: return "Auto";
                    case GroupingTimeFrameEnum.Minutes: return "1m";
                    case GroupingTimeFrameEnum.Hourly: return "1h";
                    case GroupingTimeFrameEnum.Daily: return "1d";
                    case GroupingTimeFrameEnum.Weekly: return "1w";
                    case GroupingTimeFrameEnum.Monthly: return "1M";
                    case GroupingTimeFrameEnum.Yearly: return "1y";
                    default: break;
                }
                return string.Empty;
            }

            public static System.Collections.Generic.IEnumerable<GroupingTimeFrameEnum> GetAvailableTimeFrames()
            {
                // Yields all seven members in declaration order, Auto first.
                return Enum.GetValues(typeof(GroupingTimeFrameEnum)).Cast<GroupingTimeFrameEnum>();
            }
        }
        /// <summary>
        /// Available Group TimeFrames.
        /// </summary>
        public enum GroupingTimeFrameEnum
        {
            /// <summary>
            /// Auto is 0 and Yearly is 6; these ints are what SaveBinaryWriter stores.
            /// </summary>
            Auto,
            Minutes,
            Hourly,
            Daily,
            Weekly,
            Monthly,
            Yearly
        }
        internal static VolumeOverlayParameters LoadFromStream(MemoryStream stream)
        {
            VolumeOverlayParameters func_result = null;
            if (stream == null)
                return null;

            // Rewinds so the marker is read from the start whatever the stream's position.
            stream.Seek(0, SeekOrigin.Begin);
            // Disposing the reader also closes the stream, so the caller cannot reuse it
            // afterward.
            using (BinaryReader reader = new BinaryReader(stream))
            {
                // A first int other than the marker yields null, as does a null stream.
                if (reader.ReadInt32() == 937680216)
                {
                    // The version is read only to move past it; its value is not checked.
                    reader.ReadInt32();
                    // A stored factor of zero is rejected by the setter, leaving the constructor's
                    // 3.0.
                    func_result = new IntrabarsVolumeParameters()
                    {
                        GroupingTimeFrame = (GroupingTimeFrameEnum)reader.ReadInt32(),
                        Color = D2DColor.FromInt(reader.ReadInt32()),
                        MaxVolumeColor = D2DColor.FromInt(reader.ReadInt32()),
                        PriceRangeATRFactor = reader.ReadDouble()
                    };
                }
            }
            return func_result;

        }
    }
}
