/*
 * A nested data holder groups one analysis result: a list of points, low and high payoff ranges,
 * the current and default input parameter kinds, and point lists keyed by scenario name.
 */
using beeHistoricalData;
using zalneBex;
using galdaLio;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
using PayoffRange = galdaLio.Analysis.PayoffRange;
using InputParameterType = galdaLio.Analysis.InputParameterType;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class AnalysisChartControl : UserControl
    {
        internal sealed class AnalysisSnapshot
        {
            /// <summary>
            /// Starts null, so readers must check before use.
            /// </summary>
            public List<AnalysisPointData> Points = null;
            public PayoffRange PayoffRangeLow = null;
            public PayoffRange PayoffRangeHigh = null;
            public InputParameterType ParameterKind = InputParameterType.UnderlyingPrice;
            /// <summary>
            /// Starts as a different kind from ParameterKind.
            /// </summary>
            public InputParameterType DefaultParameterKind = InputParameterType.AnalisysDate;
            /// <summary>
            /// Created empty, so entries can be added without a null check.
            /// </summary>
            public Dictionary<string, List<AnalysisPointData>> PointsByScenario = new Dictionary<string, List<AnalysisPointData>>();
        }
    }
}
