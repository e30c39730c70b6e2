/*
 * Holds a concurrent double-to-double map and two double slots: the last value and a value kept in
 * a grouping-state object. Both slots start as NaN until set. GetValueCache hands out the map
 * instance itself, so every caller shares and mutates the same dictionary. Static helpers compare
 * colors, read the wheel delta or fetch a tick snapshot, but only when their two extra arguments
 * XOR to a fixed constant.
 */
using System.Collections.Concurrent;
using unvell.D2DLib;

namespace ChartRendering
{
    using System.Security;
    using System.Windows.Forms;
    internal sealed class SmoothedValueCache
    {
        private readonly ConcurrentDictionary<double, double> values;
        private double lastValue;
        private StockChartDX.IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.GroupingState state;
        public ConcurrentDictionary<double, double> GetValueCache()
        {
            return values;
        }
        public double GetStateValue()
        {
            return this.state.Ⴈ;
        }
        public void SetStateValue(double a)
        {
            this.state.Ⴈ = a;
        }
        public double GetLastValue()
        {
            return lastValue;
        }
        public void SetLastValue(double a)
        {
            lastValue = a;
        }
        public SmoothedValueCache()
        {
            state = new StockChartDX.IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.GroupingState();
            values = new ConcurrentDictionary<double, double>();
            // NaN marks "nothing stored yet"; every comparison with NaN is false, so callers need
            // double.IsNaN to detect it.
            state.Ⴈ=double.NaN;
            lastValue = double.NaN;
        }
        internal static bool CompareColors(D2DColor a, D2DColor c, short e, char f)
        {
            bool result = false;
            // With the XOR check failing, the result is false even for different colors.
            if ((f ^ e) - 76 == 0)
            {
                result = (a != c);
            }
            return result;
        }
        internal static int ReadDelta<T0>(T0 a, char c, int e) where T0 : MouseEventArgs
        {
            int c2 = 0;
            if ((c ^ e) - 38 == 0)
            {
                c2 = a.Delta;
            }
            return c2;
        }
        internal static DataFeed.Tick GetTickSnapshot<T0>(T0 a, char c, char e) where T0 : DataFeed.SymbolSelection
        {
            DataFeed.Tick result = null;
            if ((c ^ e) - 107 == 0)
            {
                result = DataFeed.TickCache.GetCurrentSnapshot(a);
            }
            return result;
        }
    }
}
