using System;

namespace StockChartDX
{
    /// <summary>
    /// Raised when a horizontal price line is deleted; HLineName names it.
    /// </summary>
    public class OnHLineDeletedEventArgs:EventArgs
    {
        // One proxy for two steps, told apart by the key pair: ('ť', 269) (the unsubscribe call) decrements, ('͆', 801) (the subscribe call) increments.
        internal static long AdjustCounter(ref long location, char key, int salt) => key == 'ť' && salt == 269 ? global::System.Threading.Interlocked.Decrement(ref location) : global::System.Threading.Interlocked.Increment(ref location);
        internal static global::unvell.D2DLib.D2DColor GetRgbColor(int r, int g, int b, int key, char salt) => global::unvell.D2DLib.D2DColor.FromArgb(r, g, b);
        internal static global::System.DateTime GetUtcNow(char key, char salt) => global::System.DateTime.UtcNow;

        public string HLineName;
    }
}
