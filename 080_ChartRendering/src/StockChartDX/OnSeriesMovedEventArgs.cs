/*
 * Event data reporting that the series Name moved from panel FromPanel to ToPanel, alongside
 * static helpers for colour comparison, timer disposal and the cursor position.
 */
using System;

namespace StockChartDX
{
    public class OnSeriesMovedEventArgs:EventArgs
    {
        /// <summary>
        /// Returns true when the two colours differ under the != operator.
        /// </summary>
        internal static bool AreColorsDifferent(global::unvell.D2DLib.D2DColor first, global::unvell.D2DLib.D2DColor second, char key, char salt) => first != second;
        internal static void DisposeTimer(System.Threading.Timer timer, int key, int salt) => timer.Dispose();
        /// <summary>
        /// Cursor.Position is in screen coordinates, not client coordinates.
        /// </summary>
        internal static System.Drawing.Point GetCursorLocation(char key, int salt) => global::System.Windows.Forms.Cursor.Position;

        public string Name;
        public int FromPanel;
        public int ToPanel;
    }
}
