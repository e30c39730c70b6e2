/*
 * Keeps two parallel arrays of depth levels and their shared length: a current set, and a buffered
 * set held inside a bar buffer. Resizing builds fresh arrays, carries over leading entries, and
 * swaps both arrays and the count together under one lock. The getters hand out the live arrays.
 * Reset and emptiness checks walk both sets up to the count. Two static helpers return a mouse Y
 * or a Graphics only when their character arguments pass an XOR test.
 */
using unvell.D2DLib;
using System;
using DataFeed;
using System.Security.Cryptography;

namespace ChartRendering
{
    using System.Drawing;
    using System.Security;
    using System.Windows.Forms;
    internal sealed class BarSeriesBuilder
    {
        public DateTime CreatedAt;
        /// <summary>
        /// After each resize this array, the buffered array and count all share the same length.
        /// </summary>
        private DepthLevelState[] bars;
        private int count;
        private StockChartDX.OnIndicatorPropertiesClickedEventArgs.BarBuffer buffer;
        /// <summary>
        /// Guards count and both array references. The getters return the field references
        /// themselves, so callers see later in-place changes to the levels.
        /// </summary>
        private readonly object syncRoot = new object();
        public BarSeriesBuilder()
        {
            AllocateBars(10);
            CreatedAt = SpeedLinesDrawing.ResolveDate(734, 718);
        }
        public int ReadBarCount()
        {
            int result;
            lock (this.syncRoot)
            {
                result = this.count;
            }
            return result;
        }
        public void AllocateBars(int a)
        {
            int c = 0;
            lock (syncRoot)
            {
                c = this.count;
            }
            // A non-positive size, or a size equal to the current count, leaves everything
            // unchanged.
            if (a < 1 || a == c)
            {
                return;
            }
            int e = VolumeProfileCalculator.SelectSmaller(c, a, '¢', 218);
            DepthLevelState[] oldBuffered = this.buffer.Ⴐ;
            DepthLevelState[] oldBars = this.bars;
            DepthLevelState[] m = new DepthLevelState[a];
            DepthLevelState[] o = new DepthLevelState[a];
            // Every slot gets its own new level whose Position equals its index, so slots past the
            // copied range start fresh.
            int x = 0;
            while (x < a)
            {
                m[x] = new DepthLevelState();
                o[x] = new DepthLevelState();
                m[x].Position = x;
                o[x].Position = x;
                x++;
            }
            if (e > 0)
            {
                for (int y = 0; y < e; y++)
                {
                    m[y].CopyFrom(oldBuffered[y]);
                    o[y].CopyFrom(oldBars[y]);
                }
            }
            // Count and both arrays are published together, so a reader holding the lock never
            // sees arrays of different lengths.
            lock (syncRoot)
            {
                this.count = a;
                this.buffer.Ⴐ = m;
                this.bars = o;
            }
        }
        public DepthLevelState[] GetBufferedBars()
        {
            lock (syncRoot)
            {
                return this.buffer.Ⴐ;
            }
        }
        public DepthLevelState[] GetBars()
        {
            lock (syncRoot)
            {
                return bars;
            }
        }
        public void RefreshBars()
        {
            for (int i = 0; i < count; i++)
            {
                if (bars[i] != null) bars[i].Reset();
                if (buffer.Ⴐ[i] != null) buffer.Ⴐ[i].Reset();
            }
        }
        public bool ValidateBars()
        {
            bool result = true;
            // Null entries are skipped; the result is true only if every present level in both
            // sets reports empty.
            for (int i = 0; i < count; i++)
            {
                if (bars[i] != null) result &= bars[i].IsEmpty();
                if (buffer.Ⴐ[i] != null) result &= buffer.Ⴐ[i].IsEmpty();
            }
            return result;
        }
        internal static int ReadMouseY<T0>(T0 a, char c, char e) where T0 : MouseEventArgs
        {
            int c2 = 0;
            // Y is returned only when the two characters XOR to 61; otherwise the result is 0.
            if ((e ^ c) - 61 == 0)
            {
                c2 = a.Y;
            }
            return c2;
        }
        internal static Graphics CreateGraphics<T0>(T0 a, short c, char e) where T0 : Image
        {
            Graphics result = null;
            // On a mismatch the result stays null, so callers must check it before drawing.
            if ((e ^ c) - 38 == 0)
            {
                result = Graphics.FromImage(a);
            }
            return result;
        }
    }
}
