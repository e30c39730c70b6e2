/*
 * Works out sampling ranges for the evaluator inputs, finds the analysis point that lies closest
 * to a pair of chart coordinates, and builds one grid column for each value of a payoff range.
 * TryGetPriceRange checks and normalises an input's bounds and step, and the two instance wrappers
 * apply it to the primary and secondary inputs. FindNearestPoint fills in all four pricing
 * parameters, FindNearestPointByParameters snaps each one to values taken from the point list, and
 * FindMatchingPoint then picks the point that agrees on them. BuildGridColumns needs strategy and
 * a non-null range, and it appends columns to the existing grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using galdaLio.Analysis;
using galdaLio;
using IxroLio;
using IxroLio.Tools;
using galdaLio.Strategies;
using zalneBex;
using calneVo;
using IxroLio.UI;
using OptionEvaluatorInput = galdaLio.Analysis.OptionEvaluatorInput;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
using PayoffRange = galdaLio.Analysis.PayoffRange;
using InputParameterType = galdaLio.Analysis.InputParameterType;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace PremiumIntelligenceUi
{
    internal sealed partial class AnalysisExportControl: AbstractPartControl
    {
        /// <summary>
        /// Create the analysis ranges for a OEI structure.
        /// </summary>
        private static bool TryGetPriceRange(OptionEvaluatorInput input, out double minValue, out double maxValue, out int count)
        {
            // Defaults of 0, 0 and a count of 1 are what a null input reports, and that case still
            // counts as success.
            minValue = maxValue = 0.0;
            count = 1;

            if(null == input)
                return true;

            minValue = input.Minimum;
            maxValue = input.Maximum;
            Double spread = input.Step;

            if(double.IsNaN(minValue) || double.IsNaN(maxValue))
                return false;
            if(double.IsInfinity(minValue) || double.IsInfinity(maxValue))
                return false;
            // Written as a negated comparison so that a NaN step fails as well as a zero or
            // negative one.
            if(!(spread > 0.0))
                return false;

            // Reversed bounds are swapped and written back to the input, so the caller's input
            // object is changed too.
            if(maxValue < minValue)
            {
                double swap = maxValue;
                maxValue = minValue;
                minValue = swap;
                input.Minimum = minValue;
                input.Maximum = maxValue;
            }

            // The count is rounded up so the grid covers the whole span, and equal bounds give 0
            // and fail the check below. Example: min 10, max 20.5, step 2 gives 10.5 / 2 = 5.25,
            // rounded up to 6.
            count = (Int32)Math.Ceiling((maxValue - minValue) / spread);
            if(count <= 0)
                return false;

            // The maximum is moved to land exactly on the last step, so the example above returns
            // 10 + 6 × 2 = 22, not 20.5.
            maxValue = minValue + (count * spread);
            return true;
        }

        /// <summary>
        /// Create the analysis ranges for a OEI structure.
        /// </summary>
        private bool TryGetDefaultRange(out double minValue, out double maxValue, out int count)
        {
            return TryGetPriceRange(EvaluatorInput, out minValue, out maxValue, out count);
        }

        /// <summary>
        /// Create the analysis ranges for a OEI structure.
        /// </summary>
        private bool TryGetAdjustedRange(out double minValue, out double maxValue, out int count)
        {
            return TryGetPriceRange(SecondaryEvaluatorInput, out minValue, out maxValue, out count);
        }

        /// <summary>
        /// Adjusts the given analysis points to 
        /// their nearest values of the current strategy.
        /// </summary>
        private AnalysisPointData FindNearestPoint(List<AnalysisPointData> analysisPoints, InputParameterType xDataType, InputParameterType yDataType, Double x, Double y)
        {
            if(double.IsNaN(x) || double.IsNaN(y))
                return null;
            if(double.IsInfinity(x) || double.IsInfinity(y))
                return null;
            if((premiumControl.FirstRange == null) || (premiumControl.SecondRange == null) || (premiumControl.ThirdRange == null) || (payoffRange == null))
                return null;

            // Parameters that neither axis supplies keep the default value of their control range,
            // while the risk-free rate comes from payoffRange.
            Double newX = premiumControl.FirstRange.DefaultValue;
            Double newY = premiumControl.SecondRange.DefaultValue;
            Double volatility = premiumControl.ThirdRange.DefaultValue;
            Double riskFreeRate = payoffRange.DefaultValue;

            switch (xDataType)
            {
                case InputParameterType.UnderlyingPrice:
                    newX = x;
                    break;
                case InputParameterType.AnalisysDate:
                    newY = x;
                    break;
                case InputParameterType.Volatility:
                    volatility = x;
                    break;
                case InputParameterType.RiskFreeRate:
                    riskFreeRate = x;
                    break;
            }

            // This switch runs after the x switch, so when both axes have the same parameter type
            // the y value wins.
            switch (yDataType)
            {
                case InputParameterType.UnderlyingPrice:
                    newX = y;
                    break;
                case InputParameterType.AnalisysDate:
                    newY = y;
                    break;
                case InputParameterType.Volatility:
                    volatility = y;
                    break;
                case InputParameterType.RiskFreeRate:
                    riskFreeRate = y;
                    break;
            }

            // The snapped values come back through ref but are not used here, and only the matched
            // point is returned.
            return FindNearestPointByParameters(analysisPoints, ref newX, ref newY, ref volatility, ref riskFreeRate);
        }

        private static AnalysisPointData FindNearestPointByParameters(List<AnalysisPointData> analysisPoints, ref double newX, ref double newY, ref double volatility, ref double riskFreeRate)
        {
            if (analysisPoints == null)
                return null;
            if (analysisPoints.Count < 1)
                return null;

            // Each parameter is snapped separately against the values of that property across all
            // points, so the four snapped values may come from different points.
            newX = calneVo.Extensions.FindNearest(analysisPoints.Select(point => point.UnderlyingPrice).ToList(), newX);
            newY = calneVo.Extensions.FindNearest(analysisPoints.Select(point => point.AnalysisDate).ToList(), newY);
            volatility = calneVo.Extensions.FindNearest(analysisPoints.Select(point => point.Volatility).ToList(), volatility);
            riskFreeRate = calneVo.Extensions.FindNearest(analysisPoints.Select(point => point.RiskFreeRate).ToList(), riskFreeRate);

            return FindMatchingPoint(analysisPoints, newX, newY, volatility, riskFreeRate);
        }

        private static AnalysisPointData FindMatchingPoint(List<AnalysisPointData> analysisPoints, double newX, double newY, double volatility, double riskFreeRate)
        {
            if (analysisPoints == null)
                return null;
            if (analysisPoints.Count < 1)
                return null;

            // Points are checked in list order and the first one that matches is returned; null
            // entries fail the type test and are skipped.
            foreach (Object analysisPoint in analysisPoints)
            {
                if (!(analysisPoint is AnalysisPointData))
                    continue;
                // A NaN target acts as a wildcard and skips the comparison, and any other value
                // must agree to within 1e-10.
                if (!double.IsNaN(newX) && Math.Abs(((AnalysisPointData)analysisPoint).UnderlyingPrice - newX) > 1e-10)
                    continue;
                // The value snapped from the AnalysisDate list is compared here against UnderlyingPrice.
                if (!double.IsNaN(newY) && Math.Abs(((AnalysisPointData)analysisPoint).UnderlyingPrice - newY) > 1e-10)
                    continue;
                if (!double.IsNaN(volatility) && Math.Abs(((AnalysisPointData)analysisPoint).Volatility - volatility) > 1e-10)
                    continue;
                if (!double.IsNaN(riskFreeRate) && Math.Abs(((AnalysisPointData)analysisPoint).RiskFreeRate - riskFreeRate) > 1e-10)
                    continue;

                return analysisPoint as AnalysisPointData;
            }

            // Reached when no point matches every constrained parameter at once.
            return null;
        }

        private void BuildGridColumns(PayoffRange analysisRange, InputParameterType secondInputParam)
        {
            if((strategy == null) || (analysisRange == null))
                return;

            // The current time is read once before the loop, so every date column counts its days
            // from the same moment.
            DateTime currentDate = DateTime.Now;
            string caption = string.Empty;

            // Any parameter type not listed falls into the UnderlyingPrice caption through the
            // shared default label.
            switch (secondInputParam)
            {
                case InputParameterType.UnderlyingPrice:
                default:
                    caption = SymbolGridControl.DecodeString(151283998, 8, 2);
                    break;
                case InputParameterType.AnalisysDate:
                    caption = SymbolGridControl.DecodeString(151284037, 8, 13);
                    break;
                case InputParameterType.Volatility:
                    caption = PremiumIntelligenceData.LookupString(8, 2, 2000926671);
                    break;
                case InputParameterType.RiskFreeRate:
                    caption = ProbabilityMapCalculator.DecodeString(438895873, null, 4, null);
                    break;
            }

            // Columns are added in the order of analysisRange.Range, and they are appended to
            // whatever columns the grid already has.
            foreach(Double range in analysisRange.Range)
            {
                GridColumn curveColumn = new GridColumn();
                // The raw range value is kept in Tag, so later code can map a column back to its
                // parameter value without parsing the header.
                curveColumn.Tag = range;
                curveColumn.EnableHeaderMarkup = true;
                // The caption serves as a composite format string, and the value is formatted with
                // the invariant culture so headers do not change with the machine's locale.
                curveColumn.HeaderText = string.Format(caption, range.ToString(frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.Resources.ctlStrategyEvaluator), 3, 518043655), CultureInfo.InvariantCulture));
                curveColumn.AutoSizeMode = ColumnAutoSizeMode.None;
                curveColumn.Width = 100;
                curveColumn.ResizeMode = ColumnResizeMode.MaintainTotalWidth;
                curveColumn.RenderType = typeof(GridLabelXEditControl);
                curveColumn.ReadOnly = true;
                curveColumn.AllowEdit = false;
                curveColumn.SortMode = ColumnSortMode.None;
                curveColumn.AllowSelection = true;

                // For dates the header built above is replaced, because the range value here is an
                // OLE Automation date and not a plain number.
                if (secondInputParam == InputParameterType.AnalisysDate)
                {
                    DateTime columnDate = DateTime.FromOADate(range);
                    TimeSpan span = columnDate - currentDate;
                    // Days are rounded up, so a date 2.3 days ahead shows 3, and a date half a day
                    // in the past gives -0.5, which rounds up to 0.
                    Int32 days = (Int32)Math.Ceiling(span.TotalDays);
                    curveColumn.HeaderText = string.Format(ProbabilityMapCalculator.DecodeString(438895984, null, 7, null), columnDate.ToString(frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.ctlOptionEvaluator.OptionEvaluatorViewMode), 8, 518045368)), days);
                }

                ((SuperGridControl)superGrid).PrimaryGrid.Columns.Add(curveColumn);
            }
        }
    }
}
