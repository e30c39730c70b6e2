/*
 * Computes one limit for the secondary Y axis of the chart's second chart area from the points of
 * four series, then sets that axis to run from minus that limit to plus it. RefreshAxisLimits
 * opens an empty range and lets AccumulateRange widen it one series at a time. When no usable
 * range results, the axis is handed back to automatic scaling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class ChartPointRangeForm : IxroLio.UI.AbstractPartControl
    {
        private void RefreshAxisLimits()
        {
            // Starting at positive and negative infinity lets the first real point replace both
            // ends. If no series adds a point, the range stays inverted and the check below
            // catches it.
            double min, max;
            min = double.PositiveInfinity;
            max = double.NegativeInfinity;
            AccumulateRange(deltaSeries, ref min, ref max);
            AccumulateRange(thetaSeries, ref min, ref max);
            AccumulateRange(model.ThetaSeries, ref min, ref max);
            AccumulateRange(model.PriceSeries, ref min, ref max);
            // The max > min test rejects a flat range, such as every point at 5, and also the
            // untouched infinities left when no points were found.
            if (IxroLio.Portfolio.Import.CsvImport.IsInvalid(max, 'Ȉ', 586)
                || IxroLio.Portfolio.Import.CsvImport.IsInvalid(min, 'Ȧ', 612)
                || !(max > min))
            {
                // NaN limits let the chart scale this axis automatically.
                model.Chart.ChartAreas[1].AxisY2.Minimum = double.NaN;
                model.Chart.ChartAreas[1].AxisY2.Maximum = double.NaN;
                model.Chart.ChartAreas[1].AxisY2.LabelStyle.Format = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(26, 692729907, null, 1);
                return;
            }
            // The limit is taken from both ends of the range so that the axis set below is
            // symmetric about zero, from -max to max.
            max = PortfolioSettingsControl.MaxValue(PortfolioPanel.ApplyMathFunction(max, '̝', 890), PortfolioPanel.ApplyMathFunction(min, 'χ', 928), 'ſ', 'Ũ');
            // Both axis limits and the label format use this rounded value, not the raw extreme.
            max = JsonNetSerializer.ComputeNiceNumber(max, true, 'ȹ', 'Ƀ');
            PortfolioWorkspace.SetAxisMinimum<Axis>(SimulationOptions.GetSecondaryYAxis<ChartArea>(SuspendedStrategyPair.GetChartAreas<Chart>(model.Chart, 'Δ', 'π')[1], 491, 'Ƣ'), -max, 544, 600);
            OptionLegModel.SetAxisMaximum<Axis>(SimulationOptions.GetSecondaryYAxis<ChartArea>(SuspendedStrategyPair.GetChartAreas<Chart>(model.Chart, '\u009A', 'Î')[1], 705, 'ʈ'), max, 482, 447);
            IxroLio.Portfolio.Properties.Resources.GetLabelStyle<Axis>(SimulationOptions.GetSecondaryYAxis<ChartArea>(SuspendedStrategyPair.GetChartAreas<Chart>(model.Chart, '̔', '̀')[1], 121, '0'), 412, 'Ǫ').Format = calneVo.Extensions.ScaleString(max, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(24, 692729905, null, 3), 1);
        }

        private static void AccumulateRange(Series series, ref double min, ref double max)
        {
            // A null series, one that fails IsUsable, or one with no points leaves min and max
            // unchanged.
            if (series != null)
            {
                List<double> values;
                if (!IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.IsUsable<Series>(series, 793, 893))
                    return;
                values = ((IEnumerable<DataPoint>)PortfolioWorkspaceControl.GetDataPoints<Series>(series, 869, 881)).Select<DataPoint, double>(SortKeyCache.Instance.GetPointValue).ToList<double>();
                if (values.Count <= 0)
                    return;
                min = IxroLio.Portfolio.Resources.Import.MinValue(min, values.Min(), 555, 'Ȟ');
                // min and max are passed by ref, so the running range carries from one call to the
                // next and only ever widens.
                max = Math.Max(max, values.Max());
            }
        }
    }
}
