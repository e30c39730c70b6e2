/*
 * Holds two parallel arrays of DepthLevel objects, the entries and the state's Items, with a
 * shared count, all guarded by one lock object made in the constructor. Resize builds both arrays
 * anew at a given length, numbers each level by its index and copies leading levels over from the
 * old arrays. GetCount, GetEntries and GetSnapshot read those fields under the lock, while
 * ResetEntries and ValidateEntries walk both arrays up to the count under it. Two static helpers
 * turn a D2DColor into an int and build one from alpha, red, green and blue.
 */
using System;
using System.Threading;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;

namespace Charting {
    internal sealed partial class SeriesBuffer {
        internal static int ColorToIndex(ref global::unvell.D2DLib.D2DColor color, char key, int salt) => color.ToInt();
        internal static global::unvell.D2DLib.D2DColor MakeColor(int alpha, int red, int green, int blue, int key, int salt) => global::unvell.D2DLib.D2DColor.FromArgb(alpha, red, green, blue);

        public DateTime LastUpdated;
        private DepthLevel[] entries;
        private int count;
        private HeatmapParameters.ChartStateBuffer state;
        /// <summary>
        /// Each instance gets its own lock object, which every member locks on; Resize(10) then
        /// gives a new buffer ten levels in each array, numbered 0 to 9, since the count starts at
        /// zero.
        /// </summary>
        public SeriesBuffer() {
            object obj = new object();
            this.state.Owner = obj;
            this.Resize(10);
            this.LastUpdated = OnHLineDeletedEventArgs.GetUtcNow('ŀ', 'Đ');
        }
        public int GetCount() {
            object syncRoot = this.state.Owner;
            bool lockTaken = false;
            int result;
            try {
                Monitor.Enter(syncRoot, ref lockTaken);
                result = this.count;
            }
            finally {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
            return result;
        }
        public void Resize(int size) {
            object syncRoot = this.state.Owner;
            bool lockTaken = false;
            try {
                // The whole resize runs under the lock, so two resizes cannot interleave and copy
                // from arrays the other has already replaced.
                Monitor.Enter(syncRoot, ref lockTaken);
                int oldCount = this.count;
                DepthLevel[] oldEntries = this.entries;
                DepthLevel[] oldItems = this.state.Items;
                // The check compares against count, which equals both arrays' lengths after each
                // completed Resize; returning here still passes through finally, so the lock is
                // released.
                if (size < 1 || size == oldCount)
                {
                    return;
                }
                // How many old levels survive is decided by DepthLevel.ClampValue from the old
                // count and the new size, and the copy loop below reads that many from each old
                // array.
                int copyCount = DepthLevel.ClampValue(oldCount, size, 197, 229);
                DepthLevel[] newEntries = new DepthLevel[size];
                DepthLevel[] newItems = new DepthLevel[size];
                // Every slot gets a fresh level numbered by its index before any copying, so slots
                // past the copied range still hold new, numbered levels.
                for (int i = 0; i < size; i++)
                {
                    newEntries[i] = new DepthLevel();
                    newItems[i] = new DepthLevel();
                    newEntries[i].Level = i;
                    newItems[i].Level = i;
                }
                for (int i = 0; i < copyCount; i++)
                {
                    newEntries[i].CopyFrom(oldEntries[i]);
                    newItems[i].CopyFrom(oldItems[i]);
                }
                // Count and both arrays are published together, so a reader never sees arrays of
                // different lengths.
                this.count = size;
                this.entries = newEntries;
                this.state.Items = newItems;
            }
            finally {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }
        /// <summary>
        /// Returns the buffer's own array, not a copy, so the lock covers only reading the
        /// reference; a later Resize swaps in a new array and leaves the caller holding the old
        /// one.
        /// </summary>
        public DepthLevel[] GetEntries() {
            object syncRoot = this.state.Owner;
            bool lockTaken = false;
            DepthLevel[] result;
            try {
                Monitor.Enter(syncRoot, ref lockTaken);
                result = this.entries;
            }
            finally {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
            return result;
        }
        /// <summary>
        /// Works like GetEntries but hands back the state's Items array, with the same sharing of
        /// the live array.
        /// </summary>
        public DepthLevel[] GetSnapshot() {
            object syncRoot = this.state.Owner;
            bool lockTaken = false;
            DepthLevel[] result;
            try {
                Monitor.Enter(syncRoot, ref lockTaken);
                result = this.state.Items;
            }
            finally {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
            return result;
        }
        public void ResetEntries() {
            // Runs under the lock, so a concurrent Resize cannot change the arrays mid-loop.
            lock (this.state.Owner)
            {
                for (int i = 0; i < this.count; i++)
                {
                    DepthLevel item = this.state.Items[i];
                    // Null levels are skipped, though Resize itself fills every slot it creates.
                    if (item != null)
                    {
                        item.Reset();
                    }
                    DepthLevel entry = this.entries[i];
                    if (entry != null)
                    {
                        entry.Reset();
                    }
                }
            }
        }
        /// <summary>
        /// True only if every non-null level in both arrays is empty. With a count of zero it
        /// returns true.
        /// </summary>
        public bool ValidateEntries() {
            bool result = true;
            lock (this.state.Owner)
            {
                for (int i = 0; i < this.count; i++)
                {
                    if (this.state.Items[i] != null)
                    {
                        // Using &= keeps the loop going after a non-empty level, so IsEmpty is
                        // called on every non-null level up to count.
                        result &= this.state.Items[i].IsEmpty();
                    }
                    if (this.entries[i] != null)
                    {
                        result &= this.entries[i].IsEmpty();
                    }
                }
            }
            return result;
        }
    }
}
