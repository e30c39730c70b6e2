/*
 * Supports the payoff analysis chart by turning option evaluator input into a stepped min/max span
 * and by finding the analysis point that matches chosen axis values. The step computation runs for
 * either the selected option or OptionInput. A point lookup starts from default values taken from
 * the chart host's payoff ranges. Two axis values overwrite some of those defaults, each
 * coordinate is snapped to the values present in the point list, and the first point matching all
 * four is returned. A scaled copy of a payoff range can also be made. A day count derived from the
 * secondary range can be pushed onto the portfolio and onto qualifying strategies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using calneVo;
using galdaLio;

namespace PortfolioCharts
{
    internal sealed partial class PayoffAnalysisControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// On success, min and max are ordered and max has been pushed up to a whole number of
        /// steps from min. For example, min 10, max 25 and step 4 give 15 / 4 = 3.75, which rounds
        /// up to 4 steps, so max becomes 10 + 4 * 4 = 26.
        /// </summary>
        private static bool TryComputeSteps(galdaLio.OptionEvaluatorInput input, out double min, out double max, out int steps)
        {
            double step;

            // The out values are set before any early return, so a caller that gets false still
            // reads min 0, max 0 and steps 1.
            max = min = 0d;
            steps = 1;

            if (input == null)
                return false;

            min = IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.Ⴈ<galdaLio.OptionEvaluatorInput>(input, 857, 855);
            max = IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.Ⴈ<galdaLio.OptionEvaluatorInput>(input, 997, 1002);
            step = PortfolioColorSettingsControl.GetStep<galdaLio.OptionEvaluatorInput>(input, 538, 637);

            if (double.IsNaN(min) || double.IsNaN(max))
                return false;

            // Either bound makes the method fail when the helper returns true for it, even when
            // neither bound is NaN.
            if (ComparisonHelper.Ⴀ(min, 'ǉ', 'ǀ') || ComparisonHelper.Ⴀ(max, 'ϭ', 'Ϥ'))
                return false;

            if (!AxisAccess.ႰႰ(step, 1003, 975))
                return false;

            // The bounds are reversed in place and the corrected order is passed back to input
            // through the two following calls, so later reads of input see min below max.
            if (max < min)
            {
                double swap = max;
                max = min;
                min = swap;
                BloombergSecurityImporter.ApplyMinimum<galdaLio.OptionEvaluatorInput>(input, min, 175, 'Á');
                HedgeSettingsForm.SetMaximum<galdaLio.OptionEvaluatorInput>(input, max, 725, 698);
            }

            // Equal bounds give zero steps and a false result. Ceiling rounds any partial step up
            // to a whole one.
            steps = (int)System.Math.Ceiling((max - min) / step);
            if (steps <= 0)
                return false;

            // Widens max so the span is an exact multiple of step and the last grid point lands on
            // max.
            max = min + steps * step;
            return steps > 0;
        }

        private bool TryGetCurrentSteps(out double min, out double max, out int steps)
        {
            return PayoffAnalysisControl.TryComputeSteps(this.SelectedOption, out min, out max, out steps);
        }

        private bool TryGetAlternateSteps(out double min, out double max, out int steps)
        {
            return PayoffAnalysisControl.TryComputeSteps(this.OptionInput, out min, out max, out steps);
        }

        /// <summary>
        /// Returns null when either axis value is NaN, when the helper rejects either axis value,
        /// or when any of the four host ranges is missing. Otherwise it builds a full query for
        /// FindNearestPoint.
        /// </summary>
        private galdaLio.AnalysisPointData BuildAnalysisPoint(System.Collections.Generic.List<galdaLio.AnalysisPointData> points, galdaLio.InputParameterType xParameter, galdaLio.InputParameterType yParameter, double xValue, double yValue)
        {
            double price, time, volatility, rate;

            if (double.IsNaN(xValue) || double.IsNaN(yValue))
                return null;

            if (ComparisonHelper.Ⴀ(xValue, 'ς', 'ϋ') || ComparisonHelper.Ⴀ(yValue, 'Ď', 'ć'))
                return null;

            if (this.chartHost.PrimaryPayoffRange == null ||
                this.chartHost.SecondaryPayoffRange == null ||
                this.currentPayoff == null ||
                this.chartHost.TertiaryPayoffRange == null)
                return null;

            // Every coordinate starts from its range's default, so a parameter not chosen for
            // either axis keeps that value.
            price = StrategyGridForm.GetDefaultPayoff<galdaLio.PayoffRange>(this.chartHost.PrimaryPayoffRange, 509, 395);
            time = StrategyGridForm.GetDefaultPayoff<galdaLio.PayoffRange>(this.chartHost.SecondaryPayoffRange, 377, 271);
            volatility = StrategyGridForm.GetDefaultPayoff<galdaLio.PayoffRange>(this.currentPayoff, 800, 854);
            rate = StrategyGridForm.GetDefaultPayoff<galdaLio.PayoffRange>(this.chartHost.TertiaryPayoffRange, 586, 572);

            // Parameter types without a case leave all four coordinates unchanged.
            switch (xParameter)
            {
                case galdaLio.InputParameterType.UnderlyingPrice:
                    price = xValue;
                    break;
                case galdaLio.InputParameterType.OptionPrice:
                    time = xValue;
                    break;
                case galdaLio.InputParameterType.Volatility:
                    volatility = xValue;
                    break;
                case galdaLio.InputParameterType.RiskFreeRate:
                    rate = xValue;
                    break;
            }

            // This switch runs after the x switch, so when both axes name the same parameter,
            // yValue wins.
            switch (yParameter)
            {
                case galdaLio.InputParameterType.UnderlyingPrice:
                    price = yValue;
                    break;
                case galdaLio.InputParameterType.OptionPrice:
                    time = yValue;
                    break;
                case galdaLio.InputParameterType.Volatility:
                    volatility = yValue;
                    break;
                case galdaLio.InputParameterType.RiskFreeRate:
                    rate = yValue;
                    break;
            }

            return FindNearestPoint(points, ref price, ref time, ref volatility, ref rate);
        }

        /// <summary>
        /// Each coordinate is replaced by the value FindNearest returns for the list of that
        /// coordinate's values across all points. The ref parameters hand the snapped values back,
        /// and the exact-match search then uses them.
        /// </summary>
        private static galdaLio.AnalysisPointData FindNearestPoint(System.Collections.Generic.List<galdaLio.AnalysisPointData> points, ref double price, ref double time, ref double volatility, ref double rate)
        {
            if (points == null || points.Count < 1)
                return null;

            price = calneVo.Extensions.FindNearest(points.Select(t => CorrelationSettingsControl.GetUnderlyingPriceValue<galdaLio.AnalysisPointData>(t, 513, 'ȓ')).ToList(), price);
            time = calneVo.Extensions.FindNearest(points.Select(t => SimulationAnalysisView.GetAnalysisDate<galdaLio.AnalysisPointData>(t, '\u0016', 120)).ToList(), time);
            volatility = calneVo.Extensions.FindNearest(points.Select(t => PortfolioSettingsPanel4.GetVolatility<galdaLio.AnalysisPointData>(t, 'Ů', 314)).ToList(), volatility);
            rate = calneVo.Extensions.FindNearest(points.Select(t => t.RiskFreeRate).ToList(), rate);

            return FindFirstMatchingPoint(points, price, time, volatility, rate);
        }

        /// <summary>
        /// Returns the first non-null point, in list order, whose four coordinates each lie within
        /// 1e-10 of the requested values. It returns null when no point matches or the list is null
        /// or empty.
        /// </summary>
        private static galdaLio.AnalysisPointData FindFirstMatchingPoint(System.Collections.Generic.List<galdaLio.AnalysisPointData> points, double price, double time, double volatility, double rate)
        {
            if (points == null || points.Count < 1)
                return null;

            foreach (galdaLio.AnalysisPointData point in points)
            {
                if (point == null)
                    continue;

                // A NaN coordinate is skipped and acts as a wildcard that any point satisfies.
                if (!double.IsNaN(price) &&
                    System.Math.Abs(CorrelationSettingsControl.GetUnderlyingPriceValue<galdaLio.AnalysisPointData>(point, 513, 'ȓ') - price) > 1e-10)
                    continue;

                if (!double.IsNaN(time) &&
                    System.Math.Abs(SimulationAnalysisView.GetAnalysisDate<galdaLio.AnalysisPointData>(point, '\u0016', 120) - time) > 1e-10)
                    continue;

                if (!double.IsNaN(volatility) &&
                    System.Math.Abs(PortfolioSettingsPanel4.GetVolatility<galdaLio.AnalysisPointData>(point, 'Ů', 314) - volatility) > 1e-10)
                    continue;

                if (!double.IsNaN(rate) &&
                    System.Math.Abs(point.RiskFreeRate - rate) > 1e-10)
                    continue;

                return point;
            }

            return null;
        }

        /// <summary>
        /// Returns a new range, or null for a null input. The source range is left untouched.
        /// </summary>
        private static galdaLio.PayoffRange PayoffHelpers(double factor, galdaLio.PayoffRange range)
        {
            double min;
            double max;

            if (range == null)
                return null;

            // Only the two bounds are multiplied by factor. For example, bounds of 20 and 80 with
            // factor 0.01 become 0.2 and 0.8.
            min = PayoffSettingsPanel.GetRangeMinimum<galdaLio.PayoffRange>(range, 'Q', 'F') * factor;
            max = ChartPartControl2.ComputePayoffValue<galdaLio.PayoffRange>(range, 377, 'ŝ') * factor;

            galdaLio.PayoffRange payoffRange = new galdaLio.PayoffRange();
            // This value is copied through unscaled, unlike the bounds.
            AxisAccess.ႰႥ<galdaLio.PayoffRange>(payoffRange, StrategyGridForm.GetDefaultPayoff<galdaLio.PayoffRange>(range, 726, 672), 'ǲ', 397);
            payoffRange.IsPercentage = range.IsPercentage;
            BloombergImportForm.SetMaxValue<galdaLio.PayoffRange>(payoffRange, max, 874, 783);
            payoffRange.MinValue = min;
            payoffRange.NumSteps = range.NumSteps;
            payoffRange.RoundedValues = range.RoundedValues;
            return payoffRange;
        }

        /// <summary>
        /// Does nothing when the secondary range or the portfolio is missing.
        /// </summary>
        private void ApplyMonteCarloDays()
        {
            int days;

            if (this.chartHost.SecondaryPayoffRange == null)
                return;

            if (this.chartHost.Portfolio == null)
                return;

            // The day count comes from the difference between two values read from the secondary
            // range, passed through the helper and then truncated by the int cast.
            days = (int)IxroLio.Portfolio.Properties.Resources.Ⴜ(ChartPartControl2.ComputePayoffValue<galdaLio.PayoffRange>(this.chartHost.SecondaryPayoffRange, 236, 'È') - PayoffSettingsPanel.GetRangeMinimum<galdaLio.PayoffRange>(this.chartHost.SecondaryPayoffRange, 'Ũ', 'ſ'), 119, 'm');

            // The portfolio-level call happens before the strategy check, so it still runs when
            // Strategies is null.
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႳ<galdaLio.Portfolio.PortfolioData>(this.chartHost.Portfolio, days, '©', '\u0099');
            if (this.chartHost.Portfolio.Strategies == null)
                return;

            // A strategy is updated only if it is non-null, the first helper returns false for it,
            // and the second helper returns a non-null result.
            foreach (System.Collections.Generic.KeyValuePair<string, galdaLio.Strategies.StrategyContext> entry in this.chartHost.Portfolio.Strategies)
            {
                if (entry.Value == null)
                    continue;

                if (StrategyHelpers.ႳႳ<galdaLio.Strategies.StrategyContext>(entry.Value, '̬', 796))
                    continue;

                if (IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.Ⴃ<galdaLio.Strategies.StrategyContext>(entry.Value, 149, 204) == null)
                    continue;

                entry.Value.Settings.MontecarloDays = days;
                // Flags the strategy as modified after its MontecarloDays setting is overwritten.
                entry.Value.Changed = true;
            }
        }
    }
}
