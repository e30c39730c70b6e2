using System;
using System.Collections.Generic;
using DataFeed;
using StockChartDX.PriceStyles.Settings;
using System.ComponentModel;
using System.Security.Cryptography;
using unvell.D2DLib;

namespace StockChartDX
{
    /// <summary>
    /// Args for opening of settings window
    /// </summary>
    public class OnOpenColoredAreasSettingsArgs : EventArgs
    {
        internal static int GetBarCount<T0>(T0 bars, char key, int salt) where T0 : global::DataFeed.BarSerieInterface => bars.Count;
        internal static bool IsControlHandleReady<T0>(T0 control, int key, char salt) where T0 : global::System.Windows.Forms.Control => control.IsHandleCreated;

        /// <summary>
        /// Chart Panel Index
        /// </summary>
        public int PanelIndex = -1;
    }

    /// <summary>
    /// Args for changing of panel indexes
    /// </summary>
    public partial class OnPanelsIndexesChangedArgs : EventArgs
    {
        internal static object FormatDate(ref global::System.DateTime date, string format, char key, int salt) => date.ToString(format);
        internal static global::unvell.D2DLib.D2DPoint OffsetPoint(ref global::unvell.D2DLib.D2DPoint point, float dx, float dy, int key, char salt) => new global::unvell.D2DLib.D2DPoint(point.x + dx, point.y + dy);

        /// <summary>
        /// Container for all panel's changed indexes. Key is current index, value is new one.
        /// </summary>
        public Dictionary<int, int> ChangedIndexes;
    }

    /// <summary>
    /// Args for notifications about flatting all open position through reversal
    /// </summary>
    public class OnFlatOpenPositionArgs : EventArgs
    {
        internal static global::unvell.D2DLib.D2DColor DarkenColor(ref global::unvell.D2DLib.D2DColor color, float amount, int key, int salt) => new global::unvell.D2DLib.D2DColor(color.a, color.r * (1f - amount), color.g * (1f - amount), color.b * (1f - amount));
        internal static global::unvell.D2DLib.D2DPoint GetRectCenter(ref global::unvell.D2DLib.D2DRect rect, int key, char salt) => new global::unvell.D2DLib.D2DPoint((rect.left + rect.right) / 2f, (rect.top + rect.bottom) / 2f);
        internal static double SelectMathResult(double first, double second, int key, int salt) => global::System.Math.Min(first, second);
        internal static string[] SplitText(string text, char[] separators, global::System.StringSplitOptions options, int key, int salt) => text.Split(separators, options);
        internal static void WriteFlag(global::System.IO.BinaryWriter writer, bool value, char key, char salt) => writer.Write(value);

        /// <summary>
        /// Symbol with open position
        /// </summary>
        public SymbolSelection Symbol;
        /// <summary>
        /// Quantity of open position
        /// </summary>
        public double Quantity;
    }
}
