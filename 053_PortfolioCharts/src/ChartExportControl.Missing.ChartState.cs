using System.Collections.Concurrent;
using System.Collections.Generic;

namespace PortfolioCharts
{
    internal sealed partial class ChartExportControl
    {
        /// <summary>
        /// Working set one background run fills (ComputeContext.Refresh) and the window draws
        /// (PopulateHistogram). No file held the class: it is written from those two, on the model
        /// of its twin PortfolioChartControl.ChartDataState.
        /// </summary>
        internal sealed class ChartState
        {
            public double LowBound;
            public double HighBound;
            public double Scale;
            public double Offset;
            public ConcurrentDictionary<string, double> ValueByKey = new ConcurrentDictionary<string, double>();
            public ConcurrentDictionary<string, double> ScoreByKey = new ConcurrentDictionary<string, double>();
            public ConcurrentDictionary<string, double> TotalByKey = new ConcurrentDictionary<string, double>();
            public ConcurrentDictionary<string, double> CountByKey = new ConcurrentDictionary<string, double>();
            public HashSet<string> SeenKeys = new HashSet<string>();
            public List<string> KeyOrder = new List<string>();
        }
    }
}
