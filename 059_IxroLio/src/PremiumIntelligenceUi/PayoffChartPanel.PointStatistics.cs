/*
 * Derives statistics for one triangle of a triangulated payoff surface that the chart panel shows.
 * CalculatePointStatistics reads the triangle's three vertices, puts their values on the builder
 * axes chosen by the two evaluator inputs, and averages each set into e12 and e13. It then has a
 * PayoffSeriesBuilder compute three analysis points in parallel. AverageAnalysisPoints can then
 * merge those three points into one, measure by measure.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using IxroLio.Tools.LongShortPremiumIntelligence;
using IxroLio.Tools.Resources;
using IxroLio.UI;

using Nevron.Chart;

using galdaLio.Analysis;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PayoffChartPanel : AbstractPartControl
    {
        /// <summary>
        /// Outputs stay null or NaN when any argument or either evaluator input is missing, or when
        /// an input type matches no case.
        /// </summary>
        private void CalculatePointStatistics(NSurfaceTriangle surfaceArea1, NTriangulatedSurfaceSeries surfaceSeries,
                                 out AnalysisPointData p1, out AnalysisPointData p2, out AnalysisPointData p3,
                                 out double e12, out double e13)
        {
            var builder = new PayoffSeriesBuilder();
            builder.Owner = this;

            // The outputs are assigned before the guard returns, so every early exit leaves
            // defined values.
            p1 = null;
            p2 = null;
            p3 = null;

            e12 = e13 = double.NaN;

            if (surfaceArea1 == null) return;
            if (surfaceSeries == null) return;
            if (EvaluatorInput == null) return;
            if (SecondEvaluatorInput == null) return;

            // Each axis starts as NaN, so the builder sees only the one or two axes that the
            // switches below fill in.
            builder.FirstX = double.NaN;
            builder.SecondX = double.NaN;
            builder.ThirdX = double.NaN;
            builder.FirstY = double.NaN;
            builder.SecondY = double.NaN;
            builder.ThirdY = double.NaN;
            builder.FirstZ = double.NaN;
            builder.SecondZ = double.NaN;
            builder.ThirdZ = double.NaN;
            builder.FirstW = double.NaN;
            builder.SecondW = double.NaN;
            builder.ThirdW = double.NaN;

            // Reads the series value at a vertex index from the data series obtained for
            // surfaceSeries. The first input's axis uses this.
            double SurfaceValue(int index) =>
                (double)SymbolDefinitionList.GetSeriesValue(
                    ctlMarketStrategy.GetSurfaceDataSeries<NTriangulatedSurfaceSeries>(surfaceSeries, 790, '̐'), index, 306, 'ŷ');

            // The second input's axis uses the surface's own Z values at the same vertex indices.
            double ZValue(int index) => (double)surfaceSeries.ZValues[index];

            // Distinct makes repeated vertex values count once. For example, 1, 1 and 4 average to
            // 2.5, not 2.
            double AverageOf(double first, double second, double third) =>
                new[] { first, second, third }.Distinct().Average();

            // The first input's parameter type picks the axis that gets the series values; e12 is
            // their distinct-value average.
            switch (ctlStrategyEvaluator.GetInputParameterType<OptionEvaluatorInput>(EvaluatorInput, 242, '×'))
            {
                case InputParameterType.UnderlyingPrice:
                    builder.FirstX = SurfaceValue(surfaceArea1.DataPointIndex1);
                    builder.SecondX = SurfaceValue(surfaceArea1.DataPointIndex2);
                    builder.ThirdX = SurfaceValue(surfaceArea1.DataPointIndex3);
                    e12 = AverageOf(builder.FirstX, builder.SecondX, builder.ThirdX);
                    break;
                case InputParameterType.Volatility:
                    builder.FirstY = SurfaceValue(surfaceArea1.DataPointIndex1);
                    builder.SecondY = SurfaceValue(surfaceArea1.DataPointIndex2);
                    builder.ThirdY = SurfaceValue(surfaceArea1.DataPointIndex3);
                    e12 = AverageOf(builder.FirstY, builder.SecondY, builder.ThirdY);
                    break;
                case InputParameterType.AnalisysDate:
                    builder.FirstZ = SurfaceValue(surfaceArea1.DataPointIndex1);
                    builder.SecondZ = SurfaceValue(surfaceArea1.DataPointIndex2);
                    builder.ThirdZ = SurfaceValue(surfaceArea1.DataPointIndex3);
                    e12 = AverageOf(builder.FirstZ, builder.SecondZ, builder.ThirdZ);
                    break;
                case InputParameterType.RiskFreeRate:
                    builder.FirstW = SurfaceValue(surfaceArea1.DataPointIndex1);
                    builder.SecondW = SurfaceValue(surfaceArea1.DataPointIndex2);
                    builder.ThirdW = SurfaceValue(surfaceArea1.DataPointIndex3);
                    e12 = AverageOf(builder.FirstW, builder.SecondW, builder.ThirdW);
                    break;
            }

            // If both inputs have the same parameter type, this switch overwrites the axis the
            // first switch set. e13 then reflects Z values, and e12 keeps the earlier average.
            switch (ctlStrategyEvaluator.GetInputParameterType<OptionEvaluatorInput>(SecondEvaluatorInput, 332, 'ũ'))
            {
                case InputParameterType.UnderlyingPrice:
                    builder.FirstX = ZValue(surfaceArea1.DataPointIndex1);
                    builder.SecondX = ZValue(surfaceArea1.DataPointIndex2);
                    builder.ThirdX = ZValue(surfaceArea1.DataPointIndex3);
                    e13 = AverageOf(builder.FirstX, builder.SecondX, builder.ThirdX);
                    break;
                case InputParameterType.Volatility:
                    builder.FirstY = ZValue(surfaceArea1.DataPointIndex1);
                    builder.SecondY = ZValue(surfaceArea1.DataPointIndex2);
                    builder.ThirdY = ZValue(surfaceArea1.DataPointIndex3);
                    e13 = AverageOf(builder.FirstY, builder.SecondY, builder.ThirdY);
                    break;
                case InputParameterType.AnalisysDate:
                    builder.FirstZ = ZValue(surfaceArea1.DataPointIndex1);
                    builder.SecondZ = ZValue(surfaceArea1.DataPointIndex2);
                    builder.ThirdZ = ZValue(surfaceArea1.DataPointIndex3);
                    e13 = AverageOf(builder.FirstZ, builder.SecondZ, builder.ThirdZ);
                    break;
                case InputParameterType.RiskFreeRate:
                    builder.FirstW = ZValue(surfaceArea1.DataPointIndex1);
                    builder.SecondW = ZValue(surfaceArea1.DataPointIndex2);
                    builder.ThirdW = ZValue(surfaceArea1.DataPointIndex3);
                    e13 = AverageOf(builder.FirstW, builder.SecondW, builder.ThirdW);
                    break;
            }

            // The points are cleared so that no result from an earlier call can be returned.
            builder.FirstPoint = null;
            builder.SecondPoint = null;
            builder.ThirdPoint = null;

            // ComputeSeriesPoint runs for indices 0, 1 and 2 concurrently. Parallel.For returns
            // only after all three finish, so the reads below follow that work.
            Parallel.For(0, 3, new Action<int>(builder.ComputeSeriesPoint));

            // Whatever the builder left in its three point properties, null included, becomes the
            // results.
            p1 = builder.FirstPoint;
            p2 = builder.SecondPoint;
            p3 = builder.ThirdPoint;
        }

        /// <summary>
        /// Returns null unless all three points exist. Otherwise it builds a new point in which
        /// every measure is the plain mean of the three inputs.
        /// </summary>
        private static AnalysisPointData AverageAnalysisPoints(AnalysisPointData p1, AnalysisPointData p2, AnalysisPointData p3)
        {
            if (p1 == null) return null;
            if (p2 == null) return null;
            if (p3 == null) return null;

            var p = new AnalysisPointData();
            // The loop runs over every AnalysisMeasureType value, so a new measure added to the
            // enum is averaged too.
            foreach (AnalysisMeasureType t in Enum.GetValues(typeof(AnalysisMeasureType)))
            {
                var v1 = p1[t];
                var v2 = p2[t];
                var v3 = p3[t];
                // Unlike AverageOf, there is no de-duplication: 3, 3 and 9 give 5.
                var v = (v1 + v2 + v3) / 3;
                p[t] = v;
            }

            return p;
        }
    }
}
