/*
 * Holds per-page chart state. Index and Timestamp live in their own fields, while Priority, Items
 * and Ratio are pass-through properties over a VerticalLineIndicator.ValueBuffer. Equivalence
 * between two pages is decided by index and timestamp alone.
 */
using System;
using System.Collections.Generic;

namespace Charting
{
    internal sealed class ChartPageState
    {
        /// <summary>
        /// The key and salt arguments are ignored, and both overloads return the plain absolute
        /// value, so -3 gives 3.
        /// </summary>
        internal static double ComputeAbsoluteDelta(double value, int key, int salt) => global::System.Math.Abs(value);
        internal static int ComputeAbsoluteDelta(int value, int key, int salt) => global::System.Math.Abs(value);
        /// <summary>
        /// Casts with as, so a non-Font argument becomes null and reading Bold then throws; key and
        /// salt are ignored.
        /// </summary>
        internal static bool IsBold<T0>(T0 font, int key, char salt) where T0 : class => (font as global::System.Drawing.Font).Bold;
        internal static bool IsFontBold<T0>(T0 font, int key, char salt) where T0 : class => (font as global::System.Drawing.Font).Bold;

        private int _idx;
        private DateTime _startTime;
        private VerticalLineIndicator.ValueBuffer _values;

        public ChartPageState() {
            this._values = new VerticalLineIndicator.ValueBuffer();
            this._startTime = DateTime.MinValue;
            // Priority therefore reads -1, and Timestamp reads DateTime.MinValue, until they are
            // assigned.
            this._values.count = -1;
        }

        public int Index {
            get {
                return this._idx;
            }
            set {
                this._idx = value;
            }
        }

        public DateTime Timestamp {
            get {
                return this._startTime;
            }
            set {
                this._startTime = value;
            }
        }

        public int Priority {
            get {
                return this._values.count;
            }
            set {
                this._values.count = value;
            }
        }

        public List<PageCache2> Items {
            get {
                return this._values.items;
            }
            set {
                this._values.items = value;
            }
        }

        public double Ratio {
            get {
                return this._values.total;
            }
            set {
                this._values.total = value;
            }
        }

        /// <summary>
        /// A null argument gives false, and Priority, Items and Ratio are never compared, so pages
        /// with different buffers can still be equivalent.
        /// </summary>
        public bool IsEquivalentTo(ChartPageState other) {
            if (other == null)
                return false;
            if (this.Index != other.Index)
                return false;
            return this.Timestamp == other.Timestamp;
        }

        internal sealed class IdHolder
        {
            internal Guid? Id;
        }
    }
}
