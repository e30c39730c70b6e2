/*
 * Keeps two parallel arrays of DepthLevel objects behind a lock, a small score cache, and static
 * helpers that each make one drawing or threading call only when their two key arguments XOR to a
 * fixed constant, otherwise returning a default or doing nothing. SharedBuffer's constructor calls
 * Resize(10) so both arrays exist before any getter runs. Resize reads the current state under the
 * lock, builds replacement arrays outside it, then swaps the count and both arrays in under the
 * lock again. The getters return the live arrays rather than copies, so callers see later changes
 * to the levels but keep the old arrays after a resize.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed class SharedBuffer
    {
        public DateTime Timestamp;

        private DepthLevel[] primaryItems;

        private DepthLevel[] secondaryItems;

        /// <summary>
        /// Zero until the first Resize; after that it equals the length of both arrays.
        /// </summary>
        private int count;

        /// <summary>
        /// Guards count and both array references so a reader never sees a count from one Resize
        /// paired with arrays from another.
        /// </summary>
        private readonly object syncRoot = new object();

        public SharedBuffer()
        {
            // Count starts at zero, so this always builds ten fresh levels in each array.
            this.Resize(10);
            this.Timestamp = StockChartDX.OnOpenColoredAreasSettingsArgs.Ⴍ('\u0017', ',');
        }

        public int GetCount()
        {
            object obj = this.syncRoot;
            bool flag = false;
            int result;
            try
            {
                // flag becomes true only once the lock is held, so the finally block releases only
                // a lock that was actually taken.
                Monitor.Enter(obj, ref flag);
                result = this.count;
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(obj);
                }
            }
            return result;
        }

        public void Resize(int size)
        {
            int currentCount = 0;
            DepthLevel[] oldSecondary = null;
            DepthLevel[] oldPrimary = null;
            object syncObject = this.syncRoot;
            bool flag = false;
            try
            {
                Monitor.Enter(syncObject, ref flag);
                currentCount = this.count;
                oldSecondary = this.secondaryItems;
                oldPrimary = this.primaryItems;
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(syncObject);
                }
            }

            // Sizes below 1 and the current size are ignored, so the existing arrays and their
            // contents are kept.
            if (size < 1 || size == currentCount)
            {
                return;
            }

            // Shrinking from 10 to 4 copies levels 0 to 3; growing from 4 to 10 copies 4 levels
            // and leaves 6 fresh ones at indices 4 to 9.
            int copyCount = Math.Min(currentCount, size);
            DepthLevel[] newSecondary = new DepthLevel[size];
            DepthLevel[] newPrimary = new DepthLevel[size];

            int index = 0;
            while (index < size)
            {
                // Every slot gets a new level whose Sequence is its index, so slots past the
                // copied range are never null.
                newSecondary[index] = new DepthLevel();
                newPrimary[index] = new DepthLevel();
                newSecondary[index].Sequence = index;
                newPrimary[index].Sequence = index;
                index++;
            }

            int copyIndex = 0;
            while (copyIndex < copyCount)
            {
                // Levels are copied into the new objects rather than moved, so the old arrays
                // still hold their own instances.
                newSecondary[copyIndex].CopyFrom(oldSecondary[copyIndex]);
                newPrimary[copyIndex].CopyFrom(oldPrimary[copyIndex]);
                copyIndex++;
            }

            // Count and both arrays are published together in one locked step, so a reader sees
            // either the old set or the new one.
            syncObject = this.syncRoot;
            flag = false;
            try
            {
                Monitor.Enter(syncObject, ref flag);
                this.count = size;
                this.secondaryItems = newSecondary;
                this.primaryItems = newPrimary;
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(syncObject);
                }
            }
        }

        public DepthLevel[] GetSecondaryItems()
        {
            object obj = this.syncRoot;
            bool flag = false;
            DepthLevel[] result;
            try
            {
                Monitor.Enter(obj, ref flag);
                result = this.secondaryItems;
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(obj);
                }
            }
            return result;
        }

        public DepthLevel[] GetPrimaryItems()
        {
            object obj = this.syncRoot;
            bool flag = false;
            DepthLevel[] result;
            try
            {
                Monitor.Enter(obj, ref flag);
                result = this.primaryItems;
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(obj);
                }
            }
            return result;
        }

        /// <summary>
        /// Calls Reset on every non-null level in both arrays up to count; the arrays and count
        /// stay as they are.
        /// </summary>
        public void ReleaseItems()
        {
            for (int index = 0; index < this.count; index++)
            {
                DepthLevel primary = this.primaryItems[index];
                if (primary != null)
                {
                    primary.Reset();
                }

                DepthLevel secondary = this.secondaryItems[index];
                if (secondary != null)
                {
                    secondary.Reset();
                }
            }
        }

        /// <summary>
        /// Every level is checked with no early exit, so IsEmpty runs on all non-null levels even
        /// after one fails; with count zero the result is true.
        /// </summary>
        public bool AllItemsValid()
        {
            bool result = true;
            for (int index = 0; index < this.count; index++)
            {
                if (this.primaryItems[index] != null)
                {
                    result &= this.primaryItems[index].IsEmpty();
                }

                if (this.secondaryItems[index] != null)
                {
                    result &= this.secondaryItems[index].IsEmpty();
                }
            }
            return result;
        }

        internal static void SetItemHeight<T>(T item, int height, char key1, short key2) where T : DevComponents.DotNetBar.ComboBoxItem
        {
            // ItemHeight is set only when key1 XOR key2 is 84; any other pair leaves the item
            // unchanged.
            if ((key1 ^ key2) - 84 == 0)
            {
                ((DevComponents.DotNetBar.ComboBoxItem)item).ItemHeight = height;
            }
        }

        internal static Point RoundToPoint(System.Drawing.PointF point, short key1, short key2)
        {
            // With matching keys the point is rounded to the nearest integer coordinates; any
            // other pair returns (0, 0).
            if ((key1 ^ key2) - 63 == 0)
            {
                return System.Drawing.Point.Round(point);
            }

            return default(Point);
        }

        internal static bool CompareTimes(System.DateTime first, System.DateTime second, int key1, short key2)
        {
            // With mismatched keys the result is false, which callers cannot tell apart from first
            // being earlier than second.
            if ((key2 ^ key1) - 24 == 0)
            {
                return first >= second;
            }

            return false;
        }

        internal static System.Drawing.Rectangle GetItemBounds<T>(T args, int key1, int key2) where T : DrawItemEventArgs
        {
            // Any other key pair yields an empty rectangle instead of the item bounds.
            if ((key1 ^ key2) - 16 == 0)
            {
                return args.Bounds;
            }

            return default(System.Drawing.Rectangle);
        }
    }

    internal sealed class ScoreTracker
    {
        private double lastValue;

        private StockChartDX.IntrabarsVolumeParameters.ValueCache cache;

        /// <summary>
        /// Both the cached score and lastValue start as NaN, so a reader can tell that neither has
        /// been set yet.
        /// </summary>
        public ScoreTracker()
        {
            this.cache = new StockChartDX.IntrabarsVolumeParameters.ValueCache();
            ConcurrentDictionary<double, double> concurrentDictionary = new ConcurrentDictionary<double, double>();
            this.cache.Ⴄ = concurrentDictionary;

            double num = Double.NaN;
            this.cache.Ⴐ = num;

            this.lastValue = System.Double.NaN;
        }

        /// <summary>
        /// Returns the one dictionary created in the constructor, so every caller shares the same
        /// instance.
        /// </summary>
        public ConcurrentDictionary<double, double> GetCache()
        {
            return this.cache.Ⴄ;
        }

        public double GetScore()
        {
            return this.cache.Ⴐ;
        }

        public void SetScore(double a)
        {
            this.cache.Ⴐ = a;
        }

        public double GetLastValue()
        {
            return this.lastValue;
        }

        public void SetLastValue(double a)
        {
            this.lastValue = a;
        }

        internal static float ToAbsolute(float value, char key1, short key2)
        {
            // With matching keys -2.5 becomes 2.5; with any other pair -2.5 is returned unchanged.
            if ((key2 ^ key1) - 84 != 0)
            {
                return value;
            }

            return Math.Abs(value);
        }

        internal static unvell.D2DLib.D2DBitmapGraphics CreateGraphics<T>(T device, unvell.D2DLib.D2DSize size, short key1, short key2) where T : unvell.D2DLib.D2DDevice
        {
            // Mismatched keys return null, so callers must check before drawing.
            if ((key2 ^ key1) - 125 != 0)
            {
                return null;
            }

            return ((unvell.D2DLib.D2DDevice)device).CreateBitmapGraphics(size);
        }

        internal static void WriteVolatile(ref ulong location, ulong value, int key1, char key2)
        {
            if ((key2 ^ key1) - 112 == 0)
            {
                // Volatile.Write keeps earlier memory writes from being moved after this store;
                // mismatched keys skip the store entirely.
                Volatile.Write(ref location, value);
            }
        }

        /// <summary>
        /// Groups a chart control with two state flags, and nothing here sets any of them.
        /// </summary>
        internal sealed class RenderContext
        {
            internal bool IsActive;

            internal StockChartDX.StockChartControl ChartControl;

            internal bool IsDirty;
        }
    }
}
