using System.Collections.Generic;
using galdaLio.Analysis;

namespace PortfolioCharts
{
    internal sealed partial class PayoffChartControl
    {
        /// <summary>
        /// One surface build: PayoffChartControl.ChartRefresh.cs creates it with the chart, finds the surface,
        /// sets the two inputs' types and the measure, the calculation sets the points, and
        /// RenderSurface (.3) draws them. No file held the class; its members are typed by those uses.
        /// </summary>
        internal sealed class ChartBuildState
        {
            public Nevron.Chart.NChart Chart;
            public Nevron.Chart.NTriangulatedSurfaceSeries Surface;
            public InputParameterType FirstInputType;
            public InputParameterType SecondInputType;
            public AnalysisMeasureType MeasureType;
            public List<AnalysisPointData> Points;
        }
    }
}
