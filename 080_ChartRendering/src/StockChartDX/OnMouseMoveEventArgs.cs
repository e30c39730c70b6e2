/*
 * Carries the bar index and X/Y position of a mouse move over the chart, and adds static helpers
 * that forward to a square root, a SQLite reader, reading a ChartSelection from a BinaryReader,
 * setting a point and taking a substring. Two nested holders keep the colors, line settings,
 * display items and tick grouping used to draw a footprint, and a cached bitmap with its height
 * and last mouse point; both are plain fields with no logic.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using unvell.D2DLib;

namespace StockChartDX
{
    public class OnMouseMoveEventArgs : EventArgs
    {
        /// <summary>
        ///     Индекс бара
        /// </summary>
        public int Record;

        public float X;
        public float Y;

        internal static double ComputeRoot(double value, char key1, char key2)
        {
            // Math.Sqrt gives NaN for negative input, e.g. -4 yields NaN rather than an exception.
            return Math.Sqrt(value);
        }

        internal static SQLiteDataReader ExecuteCommandReader<T0>(T0 command, char key1, int key2)
            where T0 : System.Data.Common.DbCommand
        {
            // The direct cast throws InvalidCastException when the command's reader is not a
            // SQLiteDataReader.
            return (SQLiteDataReader)command.ExecuteReader();
        }

        internal static ChartSelection ReadChartSelectionFrom<T0>(T0 reader, short key1, int key2)
            where T0 : BinaryReader
        {
            return reader.ReadChartSelection();
        }

        internal static void SetPointPosition(ref D2DPoint point, float x, float y, int key1, short key2)
        {
            // point is passed by ref, so the new X and Y land in the caller's variable.
            point.SetXY(x, y);
        }

        internal static string ExtractSubstring<T0>(T0 text, int startIndex, int length, int key1, int key2)
            where T0 : class
        {
            // text must actually be a string or the cast throws; Substring throws
            // ArgumentOutOfRangeException when startIndex + length passes the end, e.g. a
            // 5-character text with startIndex 3 and length 3.
            return ((string)(object)text).Substring(startIndex, length);
        }

        internal sealed class FootprintRenderState
        {
            internal bool DrawLastPriceLine;
            internal D2DColor LastPriceLineColor;
            internal float LastPriceLineWidth;
            internal D2DDashStyle LastPriceLineStyle;
            internal D2DColor UpColor;
            internal D2DColor DownColor;
            internal D2DColor CandleUpOutlineColor;
            internal D2DColor CandleDownOutlineColor;
            internal TradesAndVolumesTotalCandleDisplayItem TopDisplayItem;
            internal TradesAndVolumesTotalCandleDisplayItem BottomDisplayItem;
            internal TradesAndVolumesDisplayItem LeftDisplayItem;
            internal PriceStyles.Settings.Interfaces.FootprintDrawingStyle LeftDrawingStyle;
            internal PriceStyles.Settings.Interfaces.FootprintDrawingStyle RightDrawingStyle;
            internal int TickGrouping;
        }

        internal sealed class CachedBitmapInfo
        {
            internal int Height;
            internal D2DBitmap BitmapImage;
            internal D2DPoint LastMousePoint;
        }
    }
}
