/*
 * Extension methods write and read area-series identifiers and colored-area data through
 * BinaryWriter and BinaryReader. Each value is preceded by a flag marking null, so the reader can
 * return null without reading a payload. Helpers also map two shorts to a color and conditionally
 * return a bar's date.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using DataFeed;
using System.Drawing;
using Charting;

namespace StockChartDX
{
    #region ColoredAreaData class

    public static class ColoredAreaDataExtensions
    {
        /// <summary>
        /// A null writer is ignored. A null identifier writes only the flag set to true; otherwise
        /// the flag false is followed by the identifier's own binary form.
        /// </summary>
        internal static void WriteAreaSeriesIdentifier(this System.IO.BinaryWriter a, StockChartDX.AreaSeriesIdentifier c)
        {
            if (a == null)
                return;
            if (c == null)
            {
                OnFlatOpenPositionArgs.WriteFlag(a, true, '\u039F', '\u038E');
                return;
            }
            OnFlatOpenPositionArgs.WriteFlag(a, false, '\u0334', '\u0325');
            c.SaveBinaryWriter(a);
        }

        public static void Write(this System.IO.BinaryWriter bw, StockChartDX.ColoredAreaData a)
        {
            if (bw == null)
                return;
            if (a == null)
            {
                OnFlatOpenPositionArgs.WriteFlag(bw, true, '\u0359', '\u0348');
                return;
            }
            OnFlatOpenPositionArgs.WriteFlag(bw, false, '>', '/');
            a.SaveBinaryWriter(bw);
        }

        internal static StockChartDX.AreaSeriesIdentifier ReadAreaSeriesIdentifier(this System.IO.BinaryReader a)
        {
            if (a == null)
                return null;
            // The flag comes first; when it is set, no payload follows, so null is returned
            // without reading further.
            if (MathHelpers.ReadFlag(a, 663, 714))
                return null;
            return AreaSeriesIdentifier.ReadBinary(a);
        }

        public static StockChartDX.ColoredAreaData ReadColoredAreaData(this System.IO.BinaryReader br)
        {
            if (br == null)
                return null;
            if (MathHelpers.ReadFlag(br, 715, 662))
                return null;
            return ColoredAreaData.ReadColoredArea(br);
        }

        [SecuritySafeCritical]
        static ColoredAreaDataExtensions()
        {
            // This runs once, before any member of this class is first used.
            LineOnCloseRenderer.RegisterResourceResolver();
        }

        [SecuritySafeCritical]
        internal static System.Drawing.Color PickColor(short a, short c)
        {
            // Only an XOR result of 47 or 48 gives a named color; for example a=0, c=47 gives 0
            // and returns Red, and any other result returns an empty Color.
            switch ((c ^ a) - 47)
            {
                case 0:
                    return System.Drawing.Color.Red;
                case 1:
                    return System.Drawing.Color.DarkOrange;
                default:
                    return new System.Drawing.Color();
            }
        }

        [SecuritySafeCritical]
        internal static System.DateTime GetBarDate<T0>(T0 a, char c, char e) where T0 : BarInterface
        {
            // The date is returned only when c XOR e equals 8; otherwise the default DateTime is
            // returned.
            if (((c ^ e) - 8) != 0)
                return new System.DateTime();
            return a.Date;
        }

        internal sealed class ItemHolder
        {
            /// <summary>
            /// It has no initializer, so it is null until assigned.
            /// </summary>
            internal System.Collections.Generic.List<LineSegment> Items;
        }
    }

    #endregion ColoredAreaData class
}
