/*
 * Works out stepped value ranges for two option inputs, finds the stored analysis point that
 * matches a pair of chosen parameter values, scales payoff ranges and pushes a Monte Carlo day
 * count to the portfolio. TryEvaluateSteps validates a range, puts its bounds in order and snaps
 * the upper bound to a whole number of steps; the two TryEvaluate*Range wrappers apply it to
 * SelectedOption and OptionInput. BuildAnalysisPoint starts from the current values of the chart
 * host's ranges and currentPayoff, overrides up to two of them, and hands off to
 * SelectNearestPoint and then FindMatchingPoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using galdaLio.Analysis;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class PayoffAnalysisControl : UserControl
	{
		private static bool TryEvaluateSteps(OptionEvaluatorInput input, out double minimum, out double maximum, out int steps)
		{
			// The outputs are set before any check, so a false result still leaves zero bounds and
			// one step.
			minimum = maximum = 0;
			steps = 1;
			if (input == null)
			{
				return false;
			}

			minimum = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetMinimumValue(input, 'đ', 264);
			maximum = PayoffChartForm.GetMaximumValue(input, 555, 543);
			double step = MarkerAttribute.ReadStep(input, 96, '-');

			// NaN, out-of-range bounds and a step that fails CheckPrice each give false before any
			// change is made to the input.
			if (double.IsNaN(minimum) || double.IsNaN(maximum))
			{
				return false;
			}
			if (IxroLio.Portfolio.Import.CsvImport.IsOutOfRange(minimum, '˹', 699) ||
				IxroLio.Portfolio.Import.CsvImport.IsOutOfRange(maximum, 'ƣ', 481))
			{
				return false;
			}
			if (!JsonNetSerializer.CheckPrice(step, 302, 262))
			{
				return false;
			}

			// When the bounds arrive reversed, the swapped values are written back into the input,
			// and the local minimum and maximum are swapped too for the step count
			// below.
			if (maximum < minimum)
			{
				PayoffSettingsPanel.SetMaximum(input, minimum, 873, '̕');
				PortfolioPanel.SetMinimum(input, maximum, 'ϱ', 926);
				double swapped = minimum;
				minimum = maximum;
				maximum = swapped;
			}

			// Ceiling rounds a partial last step up, so with minimum 10, maximum 25 and step 4 the
			// span 15 / 4 = 3.75 gives 4 steps.
			steps = (int)Math.Ceiling((maximum - minimum) / step);
			// The maximum is snapped only for a positive count; 10 + 4 * 4 moves it from 25 to 26,
			// while equal bounds give 0 steps and a false result with the maximum unchanged.
			if (steps > 0)
			{
				maximum = minimum + steps * step;
			}
			return steps > 0;
		}

		private bool TryEvaluateFirstRange(out double minimum, out double maximum, out int steps)
		{
			return TryEvaluateSteps(SelectedOption, out minimum, out maximum, out steps);
		}

		private bool TryEvaluateSecondRange(out double minimum, out double maximum, out int steps)
		{
			return TryEvaluateSteps(OptionInput, out minimum, out maximum, out steps);
		}

		private AnalysisPointData BuildAnalysisPoint(List<AnalysisPointData> points, InputParameterType firstType, InputParameterType secondType, double firstValue, double secondValue)
		{
			// Any of these early checks returns null instead of a point.
			if (double.IsNaN(firstValue) || double.IsNaN(secondValue))
			{
				return null;
			}
			if (IxroLio.Portfolio.Import.CsvImport.IsOutOfRange(firstValue, '6', 116) ||
				IxroLio.Portfolio.Import.CsvImport.IsOutOfRange(secondValue, 'ʥ', 743))
			{
				return null;
			}
			if (chartHost.PrimaryPayoffRange == null || chartHost.SecondaryPayoffRange == null || currentPayoff == null || chartHost.TertiaryPayoffRange == null)
			{
				return null;
			}

			// The four parameters start from the current values of the chart host's ranges and
			// currentPayoff, and the two supplied values then replace the ones their types name.
			double underlyingPrice = ItemPickerForm.GetDefaultValue(chartHost.PrimaryPayoffRange, 'Ş', 'Ŷ');
			double days = ItemPickerForm.GetDefaultValue(chartHost.SecondaryPayoffRange, 'ȝ', 'ȵ');
			double volatility = ItemPickerForm.GetDefaultValue(currentPayoff, '\u0087', '¯');
			double interestRate = ItemPickerForm.GetDefaultValue(chartHost.TertiaryPayoffRange, 'š', 'ŉ');

			switch (firstType)
			{
				case InputParameterType.UnderlyingPrice:
					underlyingPrice = firstValue;
					break;
				case InputParameterType.AnalisysDate:
					days = firstValue;
					break;
				case InputParameterType.Volatility:
					volatility = firstValue;
					break;
				case InputParameterType.RiskFreeRate:
					interestRate = firstValue;
					break;
			}

			// This switch runs after the first one, so when both types are the same the second
			// value wins; a type not listed leaves every default in place.
			switch (secondType)
			{
				case InputParameterType.UnderlyingPrice:
					underlyingPrice = secondValue;
					break;
				case InputParameterType.AnalisysDate:
					days = secondValue;
					break;
				case InputParameterType.Volatility:
					volatility = secondValue;
					break;
				case InputParameterType.RiskFreeRate:
					interestRate = secondValue;
					break;
			}

			return SelectNearestPoint(points, ref underlyingPrice, ref days, ref volatility, ref interestRate);
		}

		private static AnalysisPointData SelectNearestPoint(List<AnalysisPointData> points, ref double underlyingPrice, ref double days, ref double volatility, ref double interestRate)
		{
			if (points == null || points.Count < 1)
			{
				return null;
			}

			// Each parameter is replaced through its ref argument by the result of FindNearest
			// over one projection of the points, so only values present in the list are passed to
			// the exact match.
			underlyingPrice = points.Select(DelegateCache.Instance.ComputeTheta).ToList().FindNearest(underlyingPrice);
			days = points.Select(DelegateCache.Instance.ComputeRho).ToList().FindNearest(days);
			volatility = points.Select(DelegateCache.Instance.ComputeIntrinsic).ToList().FindNearest(volatility);
			interestRate = points.Select(DelegateCache.Instance.ComputeTimeValue).ToList().FindNearest(interestRate);
			return FindMatchingPoint(points, underlyingPrice, days, volatility, interestRate);
		}

		private static AnalysisPointData FindMatchingPoint(List<AnalysisPointData> points, double underlyingPrice, double days, double volatility, double interestRate)
		{
			if (points == null || points.Count < 1)
			{
				return null;
			}

			// The first non-null point whose four values all lie within 1e-10 of the targets is
			// returned; a NaN target skips that comparison, so it matches any value.
			foreach (AnalysisPointData point in points)
			{
				if (point == null)
				{
					continue;
				}
				if (!double.IsNaN(underlyingPrice) &&
					Math.Abs(CorrelationPartControl.GetAnalysisValue(point, 54, 123) - underlyingPrice) > 1e-10)
				{
					continue;
				}
				if (!double.IsNaN(days) &&
					Math.Abs(CorrelationPartControl.GetAnalysisValue(point, 686, 736) - days) > 1e-10)
				{
					continue;
				}
				if (!double.IsNaN(volatility) &&
					Math.Abs(PortfolioChartControl3.GetVolatility(point, 234, 219) - volatility) > 1e-10)
				{
					continue;
				}
				if (!double.IsNaN(interestRate) &&
					Math.Abs(point.RiskFreeRate - interestRate) > 1e-10)
				{
					continue;
				}
				return point;
			}
			return null;
		}

		private static PayoffRange ScaleRange(double factor, PayoffRange range)
		{
			if (range == null)
			{
				return null;
			}

			// Both ends are multiplied by the same factor, so 50..150 scaled by 0.01 becomes
			// 0.5..1.5; the other settings are copied to a new PayoffRange and the source range is
			// not assigned to.
			double minValue = range.MinValue * factor;
			double maxValue = range.MaxValue * factor;

			PayoffRange result = new PayoffRange();
			ItemPickerForm.SetDefaultValue(result, ItemPickerForm.GetDefaultValue(range, 'β', 'Κ'), 'ģ', 'ħ');
			result.IsPercentage = range.IsPercentage;
			result.MaxValue = maxValue;
			result.MinValue = minValue;
			result.NumSteps = range.NumSteps;
			result.RoundedValues = range.RoundedValues;
			return result;
		}

		private void ApplyMontecarloDays()
		{
			if (chartHost.SecondaryPayoffRange == null || Portfolio == null)
			{
				return;
			}

			// The day count is the absolute span of the secondary range truncated to an int, so
			// 0..30.7 gives 30.
			int days = (int)Math.Abs(chartHost.SecondaryPayoffRange.MaxValue - chartHost.SecondaryPayoffRange.MinValue);
			// The portfolio receives the count before the strategies are checked, so it is set
			// even when Strategies is null.
			PortfolioWorkspaceControl.SetMonteCarloDays(Portfolio, days, 285, 274);

			if (Portfolio.Strategies == null)
			{
				return;
			}

			foreach (KeyValuePair<string, StrategyContext> pair in Portfolio.Strategies)
			{
				if (pair.Value == null)
				{
					continue;
				}
				if (!IxroLio.Portfolio.Resources.Controls.Simulation.IsStrategyActive(pair.Value, 1006, 929))
				{
					continue;
				}
				if (pair.Value.Settings == null)
				{
					continue;
				}
				// Only active strategies with settings get the new count, and Changed is set on
				// each of them.
				pair.Value.Settings.MontecarloDays = days;
				pair.Value.Changed = true;
			}
		}
	}
}
