/*
 * Builds the analysis data shown in the results grid. A pair of axis values becomes a matching
 * analysis point: the four base values come from the price, time, volatility and rate ranges, the
 * values of the two chosen axis parameters are overwritten, each of the four is snapped to the
 * nearest value present in the point list, and the first point agreeing on all of them is
 * returned. Other helpers scale a payoff range, pass the time range's length in days to the
 * portfolio and its strategies as Montecarlo days, and add one results-grid column per range
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
using PayoffRange = galdaLio.Analysis.PayoffRange;
using PinType = galdaLio.Analysis.InputParameterType;

namespace PortfolioCharts
{
    internal sealed partial class AnalysisChartControl : UserControl
    {
        /// <summary>
        /// Forwards to TryComputeSteps using the current EvaluatorInput, so the bounds always
        /// reflect whatever input is set at call time.
        /// </summary>
        private bool TryGetAnalysisBounds(out double start, out double end, out int steps) =>
            TryComputeSteps(EvaluatorInput, out start, out end, out steps);

        private AnalysisPointData BuildAnalysisPoint(List<AnalysisPointData> points, PinType xParameter, PinType yParameter,
            double xValue, double yValue)
        {
            // NaN on either axis means there is no coordinate to look up, so no point is returned.
            if (double.IsNaN(xValue) || double.IsNaN(yValue))
                return null;
            if (PayoffSettingsPanel.IsInvalidNumber(xValue, 960, 918) || PayoffSettingsPanel.IsInvalidNumber(yValue, 264, 350))
                return null;
            // All four ranges must exist, because each one supplies the base value for a
            // coordinate that neither axis overrides.
            if (primaryPayoffRange == null || secondaryPayoffRange == null || tertiaryPayoffRange == null ||
                gridContext.RiskFreeRange == null)
                return null;

            // These resolved values are the defaults; only the coordinates named by xParameter and
            // yParameter are replaced below.
            double spot = PortfolioPartControl.ResolveRangeValue(primaryPayoffRange, 'ś', 282);
            double time = PortfolioPartControl.ResolveRangeValue(secondaryPayoffRange, 'ƈ', 457);
            double volatility = PortfolioPartControl.ResolveRangeValue(tertiaryPayoffRange, 'ȷ', 630);
            double rate = PortfolioPartControl.ResolveRangeValue(gridContext.RiskFreeRange, '˹', 696);

            // Enum values not listed here leave every default untouched.
            switch (xParameter)
            {
                case PinType.UnderlyingPrice:
                    spot = xValue;
                    break;
                case PinType.AnalisysDate:
                    time = xValue;
                    break;
                case PinType.Volatility:
                    volatility = xValue;
                    break;
                case PinType.RiskFreeRate:
                    rate = xValue;
                    break;
            }

            // The y switch runs after the x switch, so if both axes name the same parameter,
            // yValue wins.
            switch (yParameter)
            {
                case PinType.UnderlyingPrice:
                    spot = yValue;
                    break;
                case PinType.AnalisysDate:
                    time = yValue;
                    break;
                case PinType.Volatility:
                    volatility = yValue;
                    break;
                case PinType.RiskFreeRate:
                    rate = yValue;
                    break;
            }

            // The ref arguments come back snapped, so the point search compares against values
            // that actually occur in the list.
            return SnapToNearestValues(points, ref spot, ref time, ref volatility, ref rate);
        }

        /// <summary>
        /// Requires a non-empty list; a null or empty list returns null before any selector is
        /// used.
        /// </summary>
        private static AnalysisPointData SnapToNearestValues(List<AnalysisPointData> points, ref double spot, ref double time,
            ref double volatility, ref double rate)
        {
            if (points == null || points.Count < 1)
                return null;

            // Each selector delegate is created on first use and cached in DelegateCache, then
            // reused on later calls. Each coordinate is replaced by FindNearest over the values it
            // reads from every point.
            spot = points.Select(DelegateCache.GammaSelector ?? (DelegateCache.GammaSelector = DelegateCache.Instance.ReadGamma)).ToList().FindNearest(spot);
            time = points.Select(DelegateCache.ThetaSelector ?? (DelegateCache.ThetaSelector = DelegateCache.Instance.ReadTheta)).ToList().FindNearest(time);
            volatility = points.Select(DelegateCache.VegaSelector ?? (DelegateCache.VegaSelector = DelegateCache.Instance.ReadVega)).ToList().FindNearest(volatility);
            rate = points.Select(DelegateCache.RhoSelector ?? (DelegateCache.RhoSelector = DelegateCache.Instance.ReadRho)).ToList().FindNearest(rate);
            // Matching uses the snapped values, so small rounding differences in the axis values
            // still land on an existing point.
            return FindMatchingPoint(points, spot, time, volatility, rate);
        }

        private static AnalysisPointData FindMatchingPoint(List<AnalysisPointData> points, double spot, double time,
            double volatility, double rate)
        {
            if (points == null || points.Count < 1)
                return null;

            // The scan is in list order and stops at the first match, so with duplicate
            // coordinates the earliest point wins.
            foreach (AnalysisPointData point in points)
            {
                if (point == null)
                    continue;
                // A NaN coordinate acts as a wildcard and skips its comparison. Otherwise values
                // within 1e-10 count as equal, which absorbs floating-point error left after
                // snapping.
                if (!double.IsNaN(spot) &&
                    Math.Abs(PortfolioChartControl4.ComputeUnderlyingValue(point, 'Ǐ', 'ǽ') - spot) > 1e-10)
                    continue;
                if (!double.IsNaN(time) &&
                    Math.Abs(SecurityBuilder.GetAnalysisValue(point, 'Ŭ', 258) - time) > 1e-10)
                    continue;
                if (!double.IsNaN(volatility) &&
                    Math.Abs(PortfolioAnalysisControl.GetVolatility(point, 413, 481) - volatility) > 1e-10)
                    continue;
                if (!double.IsNaN(rate) && Math.Abs(point.RiskFreeRate - rate) > 1e-10)
                    continue;
                return point;
            }

            // Reached when no point agrees on every non-NaN coordinate.
            return null;
        }

        /// <summary>
        /// Only MinValue and MaxValue are multiplied; percentage flag, step count and rounding are
        /// copied as they are. For example, factor 0.01 turns min 10 and max 50 into 0.1 and 0.5.
        /// </summary>
        private static PayoffRange ScalePayoffRange(double factor, PayoffRange range)
        {
            if (range == null)
                return null;

            double min = range.MinValue * factor;
            double max = range.MaxValue * factor;

            PayoffRange scaled = new PayoffRange();
            // The default value is resolved from the original range and passed on unscaled.
            ItemPickerForm.SetDefaultValue(scaled, PortfolioPartControl.ResolveRangeValue(range, 'ɡ', 544), 392, 418);
            scaled.IsPercentage = range.IsPercentage;
            scaled.MaxValue = max;
            scaled.MinValue = min;
            scaled.NumSteps = range.NumSteps;
            scaled.RoundedValues = range.RoundedValues;
            return scaled;
        }

        private void ApplyMontecarloDays()
        {
            // Both the time range and a portfolio are required, since the day count comes from the
            // range and is written into the portfolio.
            if (secondaryPayoffRange == null || gridContext.Portfolio == null)
                return;

            // The day count is the width of the time range, MaxValue minus MinValue, passed
            // through RoundValue and then truncated to int by the cast.
            int days = (int)GridAccessor.RoundValue(secondaryPayoffRange.MaxValue - secondaryPayoffRange.MinValue, 252, 152);
            IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.SetMontecarloDays(gridContext.Portfolio, days, 620, 'Ƚ');
            if (gridContext.Portfolio.Strategies == null)
                return;

            // Only strategies that are non-null, not excluded and that have settings receive the
            // day count. Each is marked Changed so the new value is picked up.
            foreach (KeyValuePair<string, StrategyContext> strategy in gridContext.Portfolio.Strategies)
            {
                if (strategy.Value == null)
                    continue;
                if (IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.IsStrategyExcluded(strategy.Value, 429, 423))
                    continue;
                if (PayoffSettingsPanel.GetStrategySettings(strategy.Value, 758, 'ʡ') == null)
                    continue;
                strategy.Value.Settings.MontecarloDays = days;
                strategy.Value.Changed = true;
            }
        }

        /// <summary>
        /// Adds one read-only, non-sortable column per value in range.Range to the results grid.
        /// Nothing is cleared here, so repeated calls append more columns.
        /// </summary>
        private void BuildResultColumns(PayoffRange range, PinType parameter)
        {
            if (gridContext.Portfolio == null)
                return;
            if (range == null)
                return;

            DateTime today = PortfolioTabsControl.GetTimestamp('ϭ', 925);
            string prefix = string.Empty;
            // Parameter types not listed keep an empty prefix.
            switch (parameter)
            {
                case PinType.UnderlyingPrice:
                    prefix = ImportHelper.DecodeText(typeof(PortfolioChartControl.SortKeys), 5L, 8, 785070910);
                    break;
                case PinType.AnalisysDate:
                    prefix = PortfolioView2.DecodeString(2, 15, 7, 499294091);
                    break;
                case PinType.Volatility:
                    prefix = ResourceLookup.DecodeText('~', 4,
                        typeof(IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.StringKeys), 1188599028);
                    break;
                case PinType.RiskFreeRate:
                    prefix = ColorReader.DecodeText(typeof(AnalysisWorker), 14, 0, 1164518670);
                    break;
            }

            foreach (double value in range.Range)
            {
                GridColumn column = new GridColumn();
                // The column's tag holds the raw range value, so the numeric value stays reachable
                // apart from its formatted header.
                HistogramSettingsControl.SetGridElementTag<GridElement, object>(column, value, 6, 91);
                AlignmentHelper.SetColumnFlag(column, true, 878, 813);
                column.HeaderText = ExecutionHelper.FormatText<object, string>(prefix,
                    value.ToString(PortfolioChartControl2.DecodeString(1773931829, 3, '¼', null),
                        IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetFormatProvider(830, '̠')),
                    'Ȣ', 'ȉ');
                column.AutoSizeMode = ColumnAutoSizeMode.None;
                IxroLio.Portfolio.Properties.Resources.SetColumnWidth(column, 100, 93, ' ');
                ExposureSettingsControl.SetColumnResizeMode(column, ColumnResizeMode.MaintainTotalWidth, 'Ĭ', 'Ċ');
                column.EditorType = typeof(GridLabelXEditControl);
                IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.SetColumnOption(column, true, 'ƃ', 429);
                PortfolioPartControl.SetColumnAllowEdit(column, false, 'Σ', 955);
                PortfolioChartControl3.SetColumnSortMode(column, ColumnSortMode.None, 258, 'Ģ');
                VarSettingsControl.SetElementFlag<GridElement>(column, true, 'Ȧ', 519);

                // For the date parameter the header built above is replaced by one showing the
                // date and its remaining days.
                if (parameter == PinType.AnalisysDate)
                {
                    // The range value is read as an OLE Automation date; FromOADate throws
                    // ArgumentException for values outside its supported range.
                    DateTime expiry = DateTime.FromOADate(value);
                    TimeSpan remaining = expiry - today;
                    // Ceiling rounds partial days up. For example, 2.25 days remaining gives 3,
                    // and a date 1.5 days in the past gives -1.
                    int days = (int)Math.Ceiling(remaining.TotalDays);
                    column.HeaderText = string.Format(ColorReader.DecodeFormat(512694653, 12L, 14, 5),
                        expiry.ToString(BloombergRateRow.DecodeString(1526011328, null, 8,
                            typeof(IxroLio.Portfolio.Views.ctlViewHistoryMesh.StringKeys))),
                        days);
                }

                ((SuperGridControl)gridContext.ResultsGrid).PrimaryGrid.Columns.Add(column);
            }
        }
    }
}
