/*
 * Holds the settings of a volume-by-price overlay and copies, saves and loads them: draw side, bar
 * coloring mode, three colors, a flag for showing values, and a price range factor.
 * SaveBinaryWriter first builds a record in a memory stream. The record starts with a fixed marker
 * and a version, then lists the fields in a fixed order, and the buffer is passed with the outer
 * writer to Charting.DateTimeConversions.WriteStream. LoadParameters reads the same order back
 * from a memory stream and returns null when the marker differs. The nested static helpers each
 * perform one drawing, UI, thread or stream call only when their two trailing arguments XOR to a
 * set constant.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using unvell.D2DLib;

namespace StockChartDX
{
    public class VolumeByPriceParameters : VolumeOverlayParameters
    {
        /// <summary>
        /// LoadParameters compares the first Int32 of a stream with this marker and rejects the
        /// stream on any other value.
        /// </summary>
        private const int MagicNumber = 590688083;

        private double _priceRangeATRFactor = 3;

        public double PriceRangeATRFactor
        {
            get => _priceRangeATRFactor;
            set
            {
                // A value that any of these checks rejects, including zero or a magnitude below
                // double.Epsilon, is silently ignored, so the field keeps its previous value
                // (initially 3).
                if (IsInvalidValue(value, 1007, 944)) return;
                if (OnExceptionEventArgs.IsInfiniteValue(value, 382, '\u0135')) return;
                if (Math.Abs(value) < double.Epsilon)
                    return;
                _priceRangeATRFactor = value;
            }
        }
        
        private DrawSideEnum _drawSide;
        private BarColoringEnum _barColoring;

        public DrawSideEnum DrawSide
        {
            get => _drawSide;
            set => _drawSide = value;
        }

        public BarColoringEnum BarColoring
        {
            get => _barColoring;
            set => _barColoring = value;
        }

        public D2DColor BuyColor = D2DColor.PaleGreen;

        public D2DColor SellColor = D2DColor.Coral;
        public D2DColor UniformColor = D2DColor.DodgerBlue;

        public bool DisplayValues = true;

        /// <summary>
        /// The copy goes through the PriceRangeATRFactor setter, so the copied factor passes the
        /// same checks as any other assignment.
        /// </summary>
        public override VolumeOverlayParameters CreateCopy()
        {
            return new VolumeByPriceParameters()
            {
                DrawSide = DrawSide,
                BarColoring = BarColoring,
                BuyColor = BuyColor,
                SellColor = SellColor,
                UniformColor = UniformColor,
                DisplayValues = DisplayValues,
                PriceRangeATRFactor = PriceRangeATRFactor,
            };
        }

        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer produces no output at all, not even the marker.
            if (null != bw)
                using (var ms = new MemoryStream())
                using (var w = new BinaryWriter((ms)))
                {
                    w.Write(MagicNumber);
                    // This is the format version; LoadParameters reads it but does not act on it.
                    w.Write(1);
                    w.Write((int)this.DrawSide);
                    w.Write((int)BarColoring);
                    w.Write(BuyColor.ToInt());
                    w.Write(SellColor.ToInt());
                    w.Write(UniformColor.ToInt());
                    w.Write(DisplayValues);
                    w.Write(PriceRangeATRFactor);

                    // The complete record is buffered first so that it reaches bw in a single
                    // call.
                    Charting.DateTimeConversions.WriteStream(bw, ms);
                }
        }

        internal static VolumeOverlayParameters LoadParameters(MemoryStream ms)
        {
            if (null == ms)
                return null;
            // The stream is rewound so the caller's position does not matter. Disposing the
            // BinaryReader also closes ms, so the stream cannot be used after this method.
            ms.Seek(0, SeekOrigin.Begin);
            using (var reader = new BinaryReader(ms))
            {
                if (reader.ReadInt32() != MagicNumber)
                    return null;
                // The version is discarded, and the fields below are read assuming the layout
                // written by SaveBinaryWriter.
                reader.ReadInt32();
                // The enum casts accept any stored integer. A stored factor of zero would be
                // refused by the setter, which leaves the default of 3.
                return new VolumeByPriceParameters()
                {
                    DrawSide = (DrawSideEnum)reader.ReadInt32(),
                    BarColoring = (BarColoringEnum)reader.ReadInt32(),
                    BuyColor = D2DColor.FromInt(reader.ReadInt32()),
                    SellColor = D2DColor.FromInt(reader.ReadInt32()),
                    UniformColor = D2DColor.FromInt(reader.ReadInt32()),
                    DisplayValues = reader.ReadBoolean(),
                    PriceRangeATRFactor = reader.ReadDouble(),
                };
            }
        }

        /// <summary>
        /// Returns bitmap graphics only when dummy_2 XOR dummy_1 equals 87, and null for any other
        /// pair.
        /// </summary>
        internal static D2DBitmapGraphics CreateGraphics<T>(T baseObj, float x, float y, int dummy_1,
            short dummy_2) where T : D2DDevice
        {
            if ((dummy_2 ^ dummy_1) == 87)
                return baseObj.CreateBitmapGraphics(x, y);
            return null;
        }

        internal static void SetColumnCount<T>(T paintControl, int columnCount, char dummy_1, short dummy_2)
            where T : TableLayoutPanel
        {
            if ((dummy_2 ^ dummy_1) == 39)
                paintControl.ColumnCount = columnCount;
        }

        /// <summary>
        /// A plain holder of style fields, with no behaviour of its own.
        /// </summary>
        internal sealed class StyleState
        {
            internal int priority;
            internal bool visible;
            internal D2DColor color;
            internal float thickness;
            internal D2DDashStyle dashStyle;
            internal D2DColor fillColor;
            internal D2DColor outlineColor;
        }

        /// <summary>
        /// Checked changes only when the two trailing arguments XOR to 126; any other pair does
        /// nothing.
        /// </summary>
        internal static void SetChecked<T>(T button, bool value, char dummy_1, short dummy_2)
            where T : ButtonItem
        {
            if ((dummy_1 ^ dummy_2) == 126)
                button.Checked = value;
        }

        internal static void SetBeginGroup<T>(T button, bool value, int dummy_1, char dummy_2)
            where T : BaseItem
        {
            if ((dummy_2 ^ dummy_1) == 122)
                button.BeginGroup = value;
        }

        public static class BarColoringEnumExtensions
        {
            /// <summary>
            /// Returns looked-up text for BuySell and Uniform, and an empty string for any other
            /// value.
            /// </summary>
            public static string AsText(BarColoringEnum m)
            {
                if (m == BarColoringEnum.BuySell)
                    return Charting.AverageTrueRangeIndicator.DisplayItemState.LookupString(2, null, 371910566);

                if (m == BarColoringEnum.Uniform)
                    return TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(Charting.ႳႥႥ), 2, 1772197969);

                return string.Empty;
            }

            /// <summary>
            /// Takes the enum's values from the lookup and casts each one back to BarColoringEnum.
            /// </summary>
            public static IEnumerable<BarColoringEnum> GetAvailableStyles()
            {
                return OpenPositionSettings.GetEnumValues<Type>(typeof(BarColoringEnum), 73, 37).Cast<BarColoringEnum>();
            }

            internal static void FillColoredRect<T>(T graphics, float x, float y, float width, float height,
                D2DColor color, int dummy_1, char dummy_2)
                where T : D2DGraphics
            {
                if ((dummy_1 ^ dummy_2) == 125)
                    graphics.FillRectangle(x, y, width, height, color);
            }

            internal static void FillRect<T>(T graphics, D2DRect rect, D2DColor color, char dummy_1,
                int dummy_2) where T : D2DGraphics
            {
                if ((dummy_2 ^ dummy_1) == 91)
                    graphics.FillRectangle(rect, color);
            }

            internal static bool TryAcquire<T>(T thrSafeBool, bool value, bool check, char dummy_1,
                char dummy_2) where T : ThreadSafeBool
            {
                if ((dummy_1 ^ dummy_2) == 74)
                    return thrSafeBool.TestAndSet(value, check);
                return false;
            }

            /// <summary>
            /// The two int arguments are ignored. The comparison is strict, so equal times give
            /// false.
            /// </summary>
            internal static bool IsAfter(DateTime dt1, DateTime dt2, int dummy_1, int dummy_2)
            {
                return dt1 > dt2;
            }

            /// <summary>
            /// Both arguments are cast to string, so a non-string object throws
            /// InvalidCastException. Note that obj0 comes first in the result.
            /// </summary>
            internal static string ConcatText<T0, T1>(T1 obj0, T0 obj1, char dummy_1, short dummy_2)
                where T0 : class where T1 : class
            {
                if ((dummy_1 ^ dummy_2) == 56)
                    return string.Concat((string)(object)obj0, (string)(object)obj1);
                return null;
            }

            /// <summary>
            /// Returns false without reading CanSeek unless dummy_2 XOR dummy_1 equals 60.
            /// </summary>
            internal static bool SupportsSeek<T>(T inputStream, int dummy_1, int dummy_2) where T : Stream
            {
                if ((dummy_2 ^ dummy_1) == 60)
                    return inputStream.CanSeek;
                return false;
            }
        }

        /// <summary>
        /// These integer values are written to and read from the saved stream, so renumbering them
        /// changes how saved data loads.
        /// </summary>
        public enum BarColoringEnum
        {
            BuySell = 0,
            Uniform = 1,
        }

        /// <summary>
        /// Persisted as an Int32 in the same way as BarColoringEnum.
        /// </summary>
        public enum DrawSideEnum
        {
            Left = 0,
            Right = 1,
        }
    }
}
