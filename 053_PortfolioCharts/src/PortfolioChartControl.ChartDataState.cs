/*
 * Holds one chart's summary statistics and per-key values as public mutable fields with no logic,
 * so callers read and write them directly.
 */
using DevComponents.Editors;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using galdaLio;
using galdaLio.Analysis;
using Nevron.Chart;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl : IxroLio.UI.AbstractPartControl
    {
        internal sealed class ChartDataState
        {
            /// <summary>
            /// These four values start at zero, and nothing here keeps them consistent with the
            /// dictionaries.
            /// </summary>
            public double Minimum;
            public double Maximum;
            public double Sum;
            public double Mean;
            /// <summary>
            /// Each collection is created with the object, so it is non-null unless a caller
            /// reassigns it.
            /// </summary>
            public ConcurrentDictionary<string, double> ValuesByKey = new ConcurrentDictionary<string, double>();
            public ConcurrentDictionary<string, double> XValues = new ConcurrentDictionary<string, double>();
            public ConcurrentDictionary<string, double> YValues = new ConcurrentDictionary<string, double>();
            public ConcurrentDictionary<string, double> Weights = new ConcurrentDictionary<string, double>();
            public HashSet<string> SeenKeys = new HashSet<string>();
            /// <summary>
            /// Keeps key order, which the HashSet above does not preserve.
            /// </summary>
            public List<string> KeyOrder = new List<string>();
        }
    }

}
