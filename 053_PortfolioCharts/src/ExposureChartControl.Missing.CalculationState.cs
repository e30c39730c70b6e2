using System.Collections.Concurrent;
using System.Collections.Generic;

namespace PortfolioCharts
{
    internal sealed partial class ExposureChartControl
    {
        /// <summary>
        /// One calculation's results: the background run (ExposureChartControl.Data.cs) fills the
        /// per-symbol sums and totals of a new instance, PopulateCharts (.ChartFill) draws them and hands
        /// KeyOrder to pendingLabels. No file held the class; its members are typed by those uses,
        /// and the collections exist from the start since the run adds to them at once.
        /// </summary>
        internal sealed class CalculationState
        {
            public ConcurrentDictionary<string, double> ValuesByKey = new ConcurrentDictionary<string, double>();
            public ConcurrentDictionary<string, double> WeightsByKey = new ConcurrentDictionary<string, double>();
            public ConcurrentDictionary<string, double> LimitsByKey = new ConcurrentDictionary<string, double>();
            public ConcurrentDictionary<string, double> OffsetsByKey = new ConcurrentDictionary<string, double>();
            public HashSet<string> SeenKeys = new HashSet<string>();
            public List<string> KeyOrder = new List<string>();
            public double StartValue;
            public double EndValue;
            public double StepValue;
            public double ScaleValue;
        }
    }
}
