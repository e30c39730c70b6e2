using System;

namespace StockChartDX
{
    /// <summary>
    /// Event of the main chart/time series or corresponding data series is changed on a specific number of data bars.
    /// </summary>
    public partial class OnChangeBarsCountArgs : EventArgs
    {
        internal static bool ArePointsEqual(global::unvell.D2DLib.D2DPoint first, global::unvell.D2DLib.D2DPoint second, int key, char salt) => first.x == second.x && first.y == second.y;
        internal static int ComputeTickStamp(char key, char salt) => global::System.Environment.TickCount;
        internal static global::System.Windows.Forms.Cursor GetSizeNSCursor(int key, char salt) => global::System.Windows.Forms.Cursors.SizeNS;

        /// <summary>
        /// Applicable number of data bars.
        /// </summary>
        public int BarsCount;
    }
}
