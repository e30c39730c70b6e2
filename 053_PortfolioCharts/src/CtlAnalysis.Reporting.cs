/*
 * Holds chart state for the part control: an auto-size handler that only sets a flag, a snapshot
 * bundling four numbers, four date-keyed series, a timestamp set and a caption, and a context
 * pairing one owning control with one snapshot.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : AbstractPartControl
    {
        /// <summary>
        /// Ignores its sender and arguments and resizes nothing itself; it only raises the flag.
        /// </summary>
        private void HandleAutoSize(object m, EventArgs e)
        {
            m_autoSize = true;
        }

        internal sealed class ChartSnapshot
        {
            public double Bias;
            public double Span;
            public double Lower;
            public double Upper;
            /// <summary>
            /// Keyed by DateTime, so each series holds at most one value per timestamp.
            /// </summary>
            public ConcurrentDictionary<DateTime, double> FirstSeries = new ConcurrentDictionary<DateTime, double>();
            public ConcurrentDictionary<DateTime, double> SecondSeries = new ConcurrentDictionary<DateTime, double>();
            public ConcurrentDictionary<DateTime, double> ThirdSeries = new ConcurrentDictionary<DateTime, double>();
            public ConcurrentDictionary<DateTime, double> FourthSeries = new ConcurrentDictionary<DateTime, double>();
            /// <summary>
            /// A set, so a repeated timestamp is stored once.
            /// </summary>
            public HashSet<DateTime> Timestamps = new HashSet<DateTime>();
            public string Caption = string.Empty;
        }

        internal sealed partial class ChartCacheContext
        {
            public ChartPartControl Owner;
            public ChartSnapshot Cache;
        }
    }
}
